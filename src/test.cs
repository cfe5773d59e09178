/*
 * Sets the object's height to 20 on start and keeps its x and z.
 */
using UnityEngine;
using System;

[Serializable]
public class test : MonoBehaviour {
	
	void Start () {
		transform.position = new Vector3(transform.position.x, 20, transform.position.z);
	}

}
