/*
 * Each frame, swings the emitter's local x velocity along a sine of time and spins the emitter
 * about its up axis by a step that varies with the cosine of time.
 */
using System;
using UnityEngine;

[Serializable]
public class particleEffect01 : MonoBehaviour
{
	public float curveSpeed;
	public float rotateSpeed;
	public float particleAmp;
	public float particleFreq;

	public void Update()
	{
		Vector3 velocity = particleEmitter.localVelocity;
		velocity.x = particleAmp * Mathf.Sin(2 * particleFreq * (Time.time * curveSpeed) * -curveSpeed);
		particleEmitter.localVelocity = velocity;

		particleEmitter.transform.Rotate(Vector3.up * (Mathf.Cos(Time.time) * rotateSpeed));
	}
}
