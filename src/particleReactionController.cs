/*
 * Caches its own GameObject in a private field during Awake.
 */
using System;
using UnityEngine;

[Serializable]
public class particleReactionController : MonoBehaviour
{
	GameObject thisObj;

	public void Awake()
	{
		thisObj = gameObject;
	}
}
