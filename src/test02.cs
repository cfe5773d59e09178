/*
 * Logs the assigned test component reference every frame.
 */
using UnityEngine;
using System;

[Serializable]
public class test02 : MonoBehaviour {
	public test t1;
	
	void Update () {		
		Debug.Log("t1 is " + t1);
	}

}
