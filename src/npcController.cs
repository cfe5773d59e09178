/*
 * Bobs the object up and down on a sine wave around its starting height while playing a flap
 * animation; x and z stay as they are.
 */
using System;
using UnityEngine;

[Serializable]
public class npcController : MonoBehaviour
{
	public float moveSpeed;
	public float amp;
	public float freq;

	Vector2 curTargetPos;

	public void Start()
	{
		curTargetPos.y = transform.position.y;
	}

	public void Update()
	{
		animation.Play("chickenFlyingFlap");
		Vector3 position = transform.position;
		position.y = curTargetPos.y + (amp * Mathf.Sin(2 * Mathf.PI * freq * (Time.time * moveSpeed)));
		transform.position = position;
	}
}
