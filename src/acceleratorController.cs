/*
 * Pushes any entering object that has a rigidbody along that object's own local x axis, with force
 * set by acceleratorSpeed.
 */
using UnityEngine;
using System;
using Boo.Lang;

[Serializable]
public class acceleratorController : MonoBehaviour {
    public float acceleratorSpeed;

    public void  OnTriggerEnter ( Collider other  ){
        if((other.gameObject.rigidbody != null)) 
           other.gameObject.rigidbody.AddRelativeForce(Vector3.right * acceleratorSpeed);
           
    }
}
