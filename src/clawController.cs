using UnityEngine;

[System.Serializable]
public class clawController : MonoBehaviour {

	public GameObject clawOpen; 
	/// <summary>
	/// Static, so one value is shared by every claw; clearing it here clears it for all.
	/// </summary>
	public static bool held; //This defines the variable holding the state of the claw

	public void Update () { //This function is run once each frame
		// Presses are ignored while any animation on this claw is still running.
		if ( buttonController.isButtonHit && !animation.isPlaying ) { //This checks if the claw button has been pressed and the claw is not currently playing an animation
			animation.Play("clawOpen"); //If the claw button has been hit and the claw is currently not still playing an animation the claw will play the claw open animation
		} 
		
	}

	public void clawOpened () {
		clawOpen.audio.Play(); //This plays the sound associated with the clawOpen animation
		held = false; //This sets held state to false
		
	}
}
