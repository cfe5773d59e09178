/*
 * Reports the wheel's activity to objectActivityController by message. At start it reads that
 * controller's current state and sends it back. After that, each frame sets the state to active
 * while the rigidbody is awake and to lose once it sleeps. In play, a collision on an object named
 * wheelRubber plays the tireBoing sound at the rocketWeasel position.
 */
using UnityEngine;
using System;

[Serializable]
public class wagonWheelController : MonoBehaviour {  	
	
	private GameObject thisWheel;					//this Wheel
	private objectActivityController.objState thisObjState;
	
	void Start () {
		GetThisObjState();
		SetThisObjState();	
		
		thisWheel = gameObject;			
	}
	
	void Update () {
		ConvertThisObjState();
	}
	
	public void OnCollisionEnter (Collision other) {

		if(gameStates.gameState == gameStates.player.play){
			
			if(thisWheel.name == "wheelRubber"){
				soundController.PlaySound(((int)soundController.soundsD["tireBoing"]), characterController.rocketWeasel.transform.position);  //the sound clip being played
			}
		}
	}
			
	//============== || Get and convert THIS object status || =============
	void GetThisObjState(){thisObjState = GetComponent<objectActivityController>().curObjState;}
		
	void ConvertThisObjState(){
		// The state guard sends a message only when the state changes, not every frame.
		if(!thisWheel.rigidbody.IsSleeping() && thisObjState != objectActivityController.objState.active){
			thisObjState = objectActivityController.objState.active;
			SetThisObjState();	
		}
		
		if(thisWheel.rigidbody.IsSleeping() && thisObjState != objectActivityController.objState.lose){
			thisObjState = objectActivityController.objState.lose;
			SetThisObjState();
		}
	}
	
	void SetThisObjState(){gameObject.SendMessage("SetCurrenObjectState", thisObjState);}
}
