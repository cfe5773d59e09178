using UnityEngine;
using System.Collections;

public class siloController : MonoBehaviour {

	//the type of prefab(s) the silo releases when pulling the lever
	public GameObject siloParticle;
	
	//the object that dictates the parameters of the silo prefab
	public Transform particleLocator;
	
	//an animation dispacher to refect that the tractor lever is invoking a pour of minerals
	public GameObject leverAnim;
	
	//used to set, the level has run out of resources
	public static bool particleOff;
	
	//object under the animationController, which is on the opbject of_this_silo 
	private GameObject thislever;
	
	//if the coin spawner shuold run: "if lever is down, spawn coins"
	private bool leverIsDown;
	
	//the clone of the particle
	private GameObject mineralPoof;
	
	//checks to see the state of the object silo: active, win or lose
	private objectActivityController.objState thisObjState;
	
	// Use this for initialization
	public void Start () {
		// Static and shared by every silo; reset here so a newly loaded level starts with pouring
		// allowed.
		particleOff = false;
		//get the state of this object
		GetThisObjState();		
		//tells children they are active, ect, based on this activity
		SetThisObjState();
		leverIsDown = false;	
	}
	
	// Update is called once per frame
	public void Update () {
		
		ConvertThisObjState();
		
		// The pour sound stops only after emission is off and every live particle has gone, so the
		// audio lasts until the last visible corn.
		if(particleOff == true){
			//turns the particle emiter off if the emiter is running
			if(mineralPoof.particleEmitter.emit == true)
				mineralPoof.particleEmitter.emit = false;
			//if the emitter is also done the corn sound effect should be killed 
			if(soundController.sounds[(int)soundController.soundsD["siloCornPour"]].audio.isPlaying && mineralPoof.particleEmitter.particles.Length == 0)
				soundController.StopSound((int)soundController.soundsD["siloCornPour"]);
		}
	}
	
	public void OnTriggerEnter(Collider other){
		
		//if the weasel is on the lever, and the lever is not already activated by another weasel, then toggle the particle
		if(other.gameObject.name == "rocketWeasel" && !leverAnim.animation.isPlaying){			
			StartCoroutine(GetCornGoing());
			soundController.PlaySound((int)soundController.soundsD["siloCornPour"],this.transform.position);
			leverAnim.animation.Play("leverPush");	
			
		}		
	}
	
	/// <summary>
	/// Each call clones a fresh emitter in place of the last one; 3 seconds later it sets the
	/// static flag that starts the corn pile growing.
	/// </summary>
	public IEnumerator GetCornGoing(){
		
		if(mineralPoof != null)
			Destroy(mineralPoof);
		//clone the desired prefab and immediately get the particle source visible
		mineralPoof = Instantiate(siloParticle,particleLocator.position,Quaternion.Euler(0,0,0)) as GameObject;
		mineralPoof.particleEmitter.emit = true;
		
		//pause for 3 sec. before the corn pile starts
		yield return new WaitForSeconds(3);
		
		//make the corn pile grow
		cornPileController.startGrowing = true;	
		
		
	}
	
	//setteing or getting this objectState values
	private void GetThisObjState(){thisObjState = GetComponent<objectActivityController>().curObjState;}	
	
	/// <summary>
	/// Before any pour the silo reports lose, sent once; while the clone emits it reports active
	/// every frame; a clone that stopped emitting keeps the last state.
	/// </summary>
	private void ConvertThisObjState(){
		
		if(mineralPoof != null){
			if(mineralPoof.particleEmitter.emit == true){
				thisObjState = objectActivityController.objState.active;			SetThisObjState();			
			}
		}
		
		else if(thisObjState != objectActivityController.objState.lose){
			thisObjState = objectActivityController.objState.lose;
			SetThisObjState();
		}			
	}
	
	//set the children of this object to correctly respond to its activity
	private void SetThisObjState(){ gameObject.SendMessage("SetCurrenObjectState",thisObjState);}	
	
}
