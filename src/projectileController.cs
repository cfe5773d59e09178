/*
 * Counts seconds while the root object's name equals this object's, as when it has no parent, and
 * destroys it once lifeTime is reached; under a differently named root the count resets to zero.
 */
using System;
using UnityEngine;

[Serializable]
public class projectileController : MonoBehaviour
{
	public float lifeTime;

	float timeOutside;

	GameObject thisBall;

	public void Start()
	{
		timeOutside = 0;
		thisBall = gameObject;
	}

	public void Update()
	{
		if (thisBall.transform.root.name == thisBall.name)
		{
			if (timeOutside < lifeTime)
				timeOutside += 1.0f * Time.deltaTime;
			else
				Destroy(thisBall);
		}
		else
		{
			if (timeOutside != 0)
				timeOutside = 0;
		}
	}
}
