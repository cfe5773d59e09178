using UnityEngine;

public class squirrelController : MonoBehaviour {

	private GameObject thisObj;
	
	//ray and rayHit
	private Ray pushRay;
	private RaycastHit pushRayHit;
	
	
	// Use this for initialization
	public void Start () {
		thisObj = gameObject;
		thisObj.animation.Play("squirrelHouseIdle");
	}
	
	//calls a staticSound for the hammer
	public void HammerSwingSound(){
		// Sound is placed at the squirrel's x and y but at the camera's stored depth.
		soundController.PlaySound((int)soundController.soundsD["squirrel"],new Vector3(transform.position.x,transform.position.y,characterController.staticCamPos.z));
	}

	// Update is called once per frame
	public void Update () {
		if(gameStates.gameState == gameStates.player.play){
				//check for push
		foreach (Touch touch in Input.touches){
			//returns nothing it hit anything
			pushRay = Camera.main.ScreenPointToRay(new Vector3(touch.position.x, touch.position.y,0));
			
			// Only a single touch, on the frame it begins, triggers the swing, and the ray must
			// hit a collider on this object itself.
			if(Input.touchCount == 1){					
				if(Input.GetTouch(0).phase == TouchPhase.Began){				
					if(Physics.Raycast(pushRay,out pushRayHit))
						if(pushRayHit.collider.gameObject == thisObj){
						//play the hammer swing		
						thisObj.animation.Play("squirrelHammerSwing");
					
					}
				}	
			}
		}
		}
	}
	
	public void ReturnToIdle(){
		//play return to idle stance
		thisObj.animation.Play("squirrelHouseIdle");
	}
}
