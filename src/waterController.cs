/*
 * Pushes any collider that stays in this trigger upward each frame, at waterBouyancy units per
 * second.
 */
using UnityEngine;
using System;

[Serializable]
public class waterController : MonoBehaviour {
	public float waterBouyancy;
	
	void Start () {}
	void Update () {}
		
	void OnTriggerStay(Collider other) {
		other.gameObject.transform.Translate(Vector3.up * (Time.deltaTime * waterBouyancy));
	}
}
