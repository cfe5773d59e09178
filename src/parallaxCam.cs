/*
 * Each late frame, places this camera at the target's position divided by camVelocity plus a
 * height offset, and copies the target camera's orthographic zoom.
 */
using System;
using UnityEngine;

[Serializable]
public class parallaxCam : MonoBehaviour
{
	public Transform target;
	public float camVelocity;
	public float heightOffset;

	public void LateUpdate()
	{
		transform.position = (target.position / camVelocity) + (Vector3.up * heightOffset);
		camera.orthographicSize = target.camera.orthographicSize;
	}
}
