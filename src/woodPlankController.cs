/*
 * Prints the plank's name on Awake, and turns off its collider when a joint on it breaks.
 */
using UnityEngine;
using System;

[Serializable]
public class woodPlankController : MonoBehaviour {  
	
	private GameObject thisPlank;
		
	void Awake () { 			
		thisPlank = gameObject;	
		print(thisPlank.name);			
	}
	
	public void OnJointBreak (float breakForce) {
		thisPlank.collider.enabled = false;
	}
}
