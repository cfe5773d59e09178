/*
 * Keeps an anvil pinned while it is held and drops it on release, following the static
 * clawController.held flag. Start snaps a held anvil to anvilHolder and makes it kinematic.
 * FixedUpdate hands a claw-held anvil back to physics once the claw lets go.
 */
using UnityEngine;
using System;
using Boo.Lang;

[Serializable]
public class anvilController : MonoBehaviour {
    public bool  heldByRope;
    public bool  heldByClaw;
    public bool  anvilIsHeld;
    public Transform  anvilHolder;

    public void  Start (){
        if (anvilIsHeld)
        {
            clawController.held = anvilIsHeld;
            rigidbody.isKinematic = true;
        }
        if (anvilIsHeld)
           transform.position = anvilHolder.position;

    }

    public void  Update (){
        if (anvilIsHeld!=clawController.held)
           anvilIsHeld = clawController.held;

    }

    public void  FixedUpdate (){
        if (heldByRope)
        {
            gameObject.rigidbody.isKinematic = true;
        }else{
            // Runs on every physics step while the claw is open and forces z to -1.
            if (((heldByClaw) && !(clawController.held)))
            {
                rigidbody.isKinematic = false;
                transform.position = new Vector3(transform.position.x,transform.position.y,- 1);
            }
        }
    }

    public void  OnCollisionEnter ( Collision collider  ){
        // A hit on the seesaw plank lets the egg move on, and resting on grass during play loses
        // the level.
        if (collider.gameObject.name=="seeSawPlank")
        {
            //allow egg to proceed to next link
            characterController.passedToNextLink = true;
        }
    }

    public void  OnCollisionStay ( Collision collider  ){
        if (((collider.gameObject.name == "grass") && (gameStates.gameState == gameStates.player.play))) {
            gameStates.gameState = gameStates.player.lose;
        }
    }
}
