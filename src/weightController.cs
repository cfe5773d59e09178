/*
 * Ties a weight's physics and activity state to the rope that holds it. During play, a held weight
 * polls its holder's ropeMaker for burnNow and rope. Once rope reads false, the weight destroys
 * its hinge (if the holder is a rope) and turns from kinematic into a body driven by gravity.
 * Collision callbacks track whether it rests on something. For chained weights, that flag, the
 * burn flag and rigidbody sleep choose between the active and lose states, which are sent only
 * when they change.
 */
using UnityEngine;
using System;

[Serializable]
public class weightController : MonoBehaviour {  	

	public bool heldByRope;
	public bool heldByClaw;
	public bool weightIsHeld;
	public GameObject weightHolder;
	public bool inChain;
	
	private GameObject thisWeight;					//this weight
	private objectActivityController.objState thisObjState;
		
	//held by rope vars
	bool holderBurnState;
	/// <summary>
	/// Starts true, so a held weight stays kinematic until the holder's rope field first reads
	/// false.
	/// </summary>
	bool holderSnapState = true;
	
	//collision vars
	bool hasLanded;
	
	//claw hold vars
	HingeJoint holderHingeJoint;
	
	void Start () {

		if(inChain)
		{
			GetThisObjState();
			SetThisObjState();
		}

		thisWeight = gameObject;
		
		if(weightIsHeld){
			holderHingeJoint = (HingeJoint)thisWeight.GetComponent("HingeJoint");			
		}
	}
	
	void Update () {
		
		if(gameStates.gameState == gameStates.player.play)
		{
			if(weightIsHeld){
				// Once the burn flag is seen, the state goes to active. The else branch keeps
				// polling the holder at all other times.
				if(holderBurnState && thisObjState != objectActivityController.objState.active){
					thisObjState = objectActivityController.objState.active;
					SetThisObjState();
				} else {
					holderBurnState = ((ropeMaker)weightHolder.GetComponent("ropeMaker")).burnNow;
					holderSnapState = ((ropeMaker)weightHolder.GetComponent("ropeMaker")).rope;
				}
			}
			
			if(holderHingeJoint != null && !holderSnapState && ((ropeMaker)weightHolder.GetComponent("ropeMaker")).isRope){
				Destroy(holderHingeJoint);
				weightIsHeld = false;
			}
			
			if(!holderSnapState && thisWeight.rigidbody.isKinematic){
				thisWeight.rigidbody.isKinematic = false;
				thisWeight.rigidbody.useGravity = true;
			}
		}
		
		// Runs outside the play check, so a hinge is picked up again whenever weightIsHeld is set
		// and none is cached.
		if(weightIsHeld && holderHingeJoint == null){
			holderHingeJoint = (HingeJoint)thisWeight.GetComponent("HingeJoint");
		}
		
		if(inChain)
			ConvertThisObjState();
		
	}
	
	public void OnCollisionEnter (Collision other) {
		
		if(gameStates.gameState == gameStates.player.play){
			
			
			if(thisWeight.name == "weight"){
				// Skipped while the clip is still playing, so repeated contacts do not restart it.
				if(!soundController.sounds[((int)soundController.soundsD["hitMetalCageNoBreak"])].audio.isPlaying){
					soundController.PlaySound(((int)soundController.soundsD["hitMetalCageNoBreak"]), characterController.rocketWeasel.transform.position);  //the sound clip being played
				}
			}	
			if(thisWeight.name == "weight50"){
				if(!soundController.sounds[((int)soundController.soundsD["heavyMetalSound"])].audio.isPlaying){
					soundController.PlaySound(((int)soundController.soundsD["heavyMetalSound"]), characterController.rocketWeasel.transform.position);  //the sound clip being played
				}
			}	
		}
	}
	
	public void OnCollisionStay (Collision other) {hasLanded = true;}
	
	public void OnCollisionExit  (Collision other) {hasLanded = false;}
	
	//============== || Get and convert THIS object status || =============
	void GetThisObjState(){thisObjState = GetComponent<objectActivityController>().curObjState;}
		
	void ConvertThisObjState(){
		if(holderBurnState && !hasLanded && thisObjState != objectActivityController.objState.active){
			thisObjState = objectActivityController.objState.active;
			SetThisObjState();	
		}
		
		// Worked: a weight that has fallen and come to rest has hasLanded true and a sleeping
		// body, so it becomes lose. If it is knocked awake while not held, it returns to active.
		if(thisWeight.rigidbody.IsSleeping() && hasLanded && thisObjState != objectActivityController.objState.lose){
			thisObjState = objectActivityController.objState.lose;
			SetThisObjState();
		} 
		else if(!thisWeight.rigidbody.IsSleeping() && !weightIsHeld && thisObjState != objectActivityController.objState.active){
			thisObjState = objectActivityController.objState.active;
			SetThisObjState();	
		}
	}
	
	void SetThisObjState(){gameObject.SendMessage("SetCurrenObjectState", thisObjState);}
}
