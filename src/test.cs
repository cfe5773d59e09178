using UnityEngine;
using System;

[Serializable]
public class test : MonoBehaviour {
	
	void Start () {
		// Places the object at height 20 on start, keeping its x and z.
		float thisY = 20;
		transform.position = new Vector3(transform.position.x, thisY, transform.position.z);
	}

}
