/*
 * Only while the character is flying, sets the emitter's local x velocity to a cosine of time
 * scaled by curveSpeed and spins it about its up axis.
 */
using System;
using UnityEngine;

[Serializable]
public class particleEffect02 : MonoBehaviour
{
	public float curveSpeed;
	public float rotateSpeed;

	public void LateUpdate()
	{
		if (characterController.curAction == characterController.action.flying)
		{
			Vector3 velocity = particleEmitter.localVelocity;
			velocity.x = Mathf.Cos(Time.time * (curveSpeed)) * (curveSpeed);
			particleEmitter.localVelocity = velocity;

			particleEmitter.transform.Rotate(Vector3.up * (Mathf.Cos(Time.time) * rotateSpeed));
		}
	}
}
