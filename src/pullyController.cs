/*
 * Defines an empty FixedUpdate, so the component does nothing on each physics step.
 */
using System;
using UnityEngine;

[Serializable]
public class pullyController : MonoBehaviour
{
	public void FixedUpdate()
	{
	}
}
