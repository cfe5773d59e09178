using System;
using UnityEngine;

[Serializable]
public class pivotController : MonoBehaviour
{
	public GameObject pivotSpot;
	public bool doesThisRotate;
	public float pivotSpeed;
	public float minAngle;
	public float maxAngle;

	float targetAngle;
	public float timeBetweenRotations;
	float curTimeBetweenRotations;

	public void Awake()
	{
		targetAngle = minAngle;

		if (pivotSpot == null)
			pivotSpot = gameObject;
	}

	public void Update()
	{
		if (doesThisRotate)
		{
			if (curTimeBetweenRotations == 0)
			{
				Vector3 angles = pivotSpot.transform.eulerAngles;
				// Rotates only while the hold timer is zero. MoveTowardsAngle takes the shorter
				// way round.
				angles.z = Mathf.MoveTowardsAngle(pivotSpot.transform.eulerAngles.z, targetAngle, Time.deltaTime * pivotSpeed);
				pivotSpot.transform.eulerAngles = angles;
			}

			// eulerAngles.z reads back in 0–360, so minAngle and maxAngle must lie in that range
			// or this never matches. Only the end it is turning to holds it there.
			if (targetAngle == minAngle && pivotSpot.transform.eulerAngles.z > minAngle - 0.1f && pivotSpot.transform.eulerAngles.z < minAngle + 0.1f)
			{
				HoldTime();
				SwitchTarget();
			}
			else if (targetAngle == maxAngle && pivotSpot.transform.eulerAngles.z > maxAngle - 0.1f && pivotSpot.transform.eulerAngles.z < maxAngle + 0.1f)
			{
				HoldTime();
				SwitchTarget();
			}
		}
	}

	/// <summary>
	/// The timer grows only while within 0.1° of the end it turns to. Once nonzero, rotation stops until
	/// SwitchTarget resets it.
	/// </summary>
	public void HoldTime()
	{
		curTimeBetweenRotations += Time.deltaTime;
	}

	public void SwitchTarget()
	{
		if (curTimeBetweenRotations > timeBetweenRotations)
		{
			// targetAngle is only ever copied from minAngle or maxAngle, so exact equality holds.
			if (targetAngle == minAngle)
			{
				targetAngle = maxAngle;
				curTimeBetweenRotations = 0;
			}
			else if (targetAngle == maxAngle)
			{
				targetAngle = minAngle;
				curTimeBetweenRotations = 0;
			}
		}
	}
}
