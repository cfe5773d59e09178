using UnityEngine;

/// <summary>
/// Moves a swipe sprite to the aimed point while the character is in preflight and flicking, and
/// eases it back once flicking stops.
/// </summary>
public class targetCam : MonoBehaviour {

	//particles for swipe fx 
	public GameObject swipeSprite;
	
	private GameObject thisSprite;

	//this all disappears when the weasel does, only place the swipe position when
	//the targetCamera is focused and positioned
	
	private Vector3 trailStartPos;
	private Vector3 trailEndPos;
	
	private Camera thisCam;
	
	/// <summary>
	/// True between a mouse press and its release.
	/// </summary>
	private bool targetMove;
	
	private Vector3 lastMousePos;
	
	// Use this for initialization
	public void Start () {
		// This camera's own Camera component converts the swipe points.
		thisCam = camera;	
		//set the initial position of the target cam to the inital position of the regular camera
		transform.position = Camera.main.transform.position;
		
		//put this camera on the sprite plane
		transform.position = new Vector3(transform.position.x,transform.position.y,0);
		
		//make the sprite that marks the aimed point when aiming via input
		thisSprite = Instantiate(swipeSprite,
		new Vector3(transform.position.x,transform.position.y,0),
		Quaternion.Euler(0,180,0)) as GameObject;
		thisSprite.active = false;
	}
	
	// Update is called once per frame
	public void Update () {
		
		// Easing back runs only while the sprite is active and flicking has stopped.
		if(characterController.isFlicking == true && thisSprite.active == false){
			//gets called once
			//trail has begun
			thisSprite.active = true;
		}
		else if(characterController.isFlicking == false && thisSprite.active == true)
			SwipeTrailEnded();
		
		
		//set the main camera position so it doesnt have to be a coroutine
		transform.position = Camera.main.transform.position;
		
		if(gameStates.gameState == gameStates.player.play){
		
			if(characterController.curAction == characterController.action.preflight){
				
				if(Input.touchCount == 0 && characterController.isFlicking == true){					
					// Mouse aiming is used only when no finger is down.
					if(Input.GetMouseButtonDown(0) && targetMove == false){
						//begin the swipe
						thisSprite.transform.position = SwipeTrailBegin(Input.mousePosition);
						targetMove = true;
						lastMousePos = Input.mousePosition;}
					
					
					else if(Input.GetMouseButton(0) && targetMove == true){
						// Skips the conversion when the pointer has not moved.
						if(lastMousePos != Input.mousePosition){
							thisSprite.transform.position = SwipeTrailMoved(Input.mousePosition);
							lastMousePos = Input.mousePosition;
						}
					}
					
					else if(Input.GetMouseButtonUp(0) && targetMove == true){
						//if events are done, the camera moves independently again
						targetMove = false;
					}
				}
			
			
				//if player has dragged something
				//"if actionState"
				foreach (Touch touch in Input.touches){
					// Only single-finger drags move the sprite; Began and Stationary leave it
					// where it is.
					if(Input.touchCount == 1 && characterController.isFlicking == true){
					
						if(Input.GetTouch(0).phase == TouchPhase.Began){	
							continue;
						}
						
						else if(Input.GetTouch(0).phase == TouchPhase.Moved){	
							//move the swipe sprite to the touch's point
							thisSprite.transform.position = SwipeTrailMoved(touch.position);
						}
							
						else if(Input.GetTouch(0).phase == TouchPhase.Stationary){
							continue;
						}
					
						else if(Input.GetTouch(0).phase == TouchPhase.Ended){
							//if events are done, the camera moves independently again
							}	
						}//1 touch end		
					}//foreach loop end	
				}//weaselState if end
			}//player mode if end
	}//Update end	
	

	
	public void BackToSource(){
	}
	
	//begin spot swipe
	public Vector2 SwipeTrailBegin(Vector2 pos){
		//return the mouse position at the moment the user touches something
		trailStartPos = thisCam.ScreenToWorldPoint(new Vector3(pos.x,pos.y,0));
		// A z of 0 asks for the point at zero distance from the camera; the Vector2 return drops
		// depth.
		return trailStartPos;
	}
	
	//swipe spot
	public Vector2 SwipeTrailMoved(Vector2 pos){
		//return the mouse position at the moment the user touches something
		return thisCam.ScreenToWorldPoint(new Vector3(pos.x,pos.y,0));
	}
	
	//release swipe colorTrail containment
	public void SwipeTrailEnded(){
		
		// Eases back at 80 world units per second on each axis separately; at 60 fps that is about
		// 1.33 units per frame.
		float backX = Mathf.MoveTowards(thisSprite.transform.position.x,trailStartPos.x,Time.deltaTime * 80);
		thisSprite.transform.position = new Vector3(backX,thisSprite.transform.position.y,thisSprite.transform.position.z);
		
		float backY = Mathf.MoveTowards(thisSprite.transform.position.y,trailStartPos.y,Time.deltaTime * 80);
		thisSprite.transform.position = new Vector3(thisSprite.transform.position.x,backY,thisSprite.transform.position.z);
		
	}
}
