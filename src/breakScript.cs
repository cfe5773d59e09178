/*
 * Makes an object shatter into copies of shrapnel on a hard enough impact. In editor mode the
 * joint cannot break.
 */
using UnityEngine;
using System;
using Boo.Lang;

[Serializable]
public class breakScript : MonoBehaviour {
    public GameObject  shrapnel;
    public float  shrapnelTotal;
    private bool  isBroken;

    public breakScript (){}

    public void  Awake (){
        hingeJoint.breakForce = Mathf.Infinity;
    }

    public void  Update (){
        if (gameStates.playMode == gameStates.playModes.editor)
           hingeJoint.breakForce = Mathf.Infinity;
        else
           hingeJoint.breakForce = 2;
    }

    public void  OnJointBreak ( float breakForce  ){
        isBroken = true;

        Debug.Log("a joint has just been broken! the force was " + breakForce);
    }

    public void  OnCollisionEnter ( Collision collision  ){
        // Shatters only if the joint has broken and x velocity exceeds 0.4, or if y velocity
        // exceeds 0.4 outside editor mode.
        if(
          (!(isBroken) || !(rigidbody.velocity.x > 0.4)) && 
          ((rigidbody.velocity.y <= 0.4) || (gameStates.playMode == gameStates.playModes.editor))
        ){
            return;
        }
        // Spawns the truncated shrapnelTotal count and steps down for negative values, so 3.7
        // gives 3 pieces and -2 gives 2.
        for (var i = 0; i != ((int)(shrapnelTotal)); i += (((int)(shrapnelTotal)) < 0 ? -1 : 1))
        {
            
           GameObject.Instantiate(shrapnel, transform.position, Quaternion.identity);
        }
        Destroy(gameObject);
    }
}
