/*
 * While the fan on this object's root is on, a wheelRubber that hits it is pushed up with force
 * 80, and a crateMetal with 125.
 */
using UnityEngine;
using System;
using Boo.Lang;

[Serializable]
public class bounceController : MonoBehaviour {
    public void  OnCollisionEnter ( Collision other  ){
        if (((other.gameObject.name=="wheelRubber")) && transform.root.gameObject.GetComponent<pushDirectionController>().isFanOn)
           other.gameObject.rigidbody.AddForce(Vector3.up * 80);
        else
           if (((other.gameObject.name=="crateMetal")) && transform.root.gameObject.GetComponent<pushDirectionController>().isFanOn)
              other.gameObject.rigidbody.AddForce(Vector3.up * 125);
    }
}
