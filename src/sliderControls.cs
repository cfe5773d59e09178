using UnityEngine;

/// <summary>
/// Finger-dragged bar clamped between minMove and maxMove; after release it fades from green to red
/// over maxTimeAway seconds, then slides back to where it started.
/// </summary>
public class sliderControls : MonoBehaviour {

	//the position of the slider at the time of release. The slider goes back to its starting position
	//based on how many seconds it ahs been from the last release
	public Vector3 slideCurPos;
	
	//the direction this slider moves in: x or y
	public bool moveOnX;
	public bool moveOnY;
	
	/// <summary>
	/// World-space bounds on the chosen axis, not offsets from the start point.
	/// </summary>
	public float minMove;
	public float maxMove;
	/// <summary>
	/// Seconds after release before the bar starts back.
	/// </summary>
	public float maxTimeAway;
	//amount of time away this has been from the last release position
	public float slideBackSpeed;
	
	
	public GameObject sliderHitBox;
	//cage that keeps non-gray weasels from passing through
	public GameObject dottedLine;
	//relflects currentSliderPos
	
	public bool isBarSliding;
	//bool to see if the slider is currently being dragged
	
	
	private Color endColor = Color.green;
	/// <summary>
	/// Red is the rest colour; release shows green, fading back to red before the return begins.
	/// </summary>
	private Color startColor = Color.red;
	//out and back color
	
	private float slideBackCounter;
	//counter used when returning to start pos
	
	private Vector3 sliderStartPoint;
	//where the spring will return to 
	private Vector3 slideStartPos;
	//offset between the slider and the touched point
	private Vector3 touchOffset;
	
	// Use this for initialization
	public void Start () {
		// Each slider has its own: only the bar whose hit box was touched follows the finger.
		isBarSliding = false;
		
		// The return target is captured once, at start.
		sliderStartPoint = transform.position;
		renderer.material.color = startColor;
		
		//set the collider to match rotation of this
		sliderHitBox.transform.eulerAngles = transform.eulerAngles;
		
		//set the cosmetic dottedLine to above ths
		dottedLine.transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z + 0.5f);
		//rotate cosmetic dotted line to match that
		dottedLine.transform.eulerAngles = transform.eulerAngles;
	}
	
	// Update is called once per frame
	public void Update () {
		//make sure the hit box always follows this bar's x and y
		MakeSwipeCageFollow();
		
		//recoils back to starting position
		if(moveOnX){
			//return to start position
			if(transform.position.x != sliderStartPoint.x && !isBarSliding){
				// Runs every frame the bar is off its start point and not being dragged; the
				// counter clears when the bar is back exactly on the start point or a new grab begins.
				SlideBack();		
					
			}
			//if the slider is pulled back during the countdown to start it over
			if(transform.position.x == sliderStartPoint.x)
				if(slideBackCounter != 0)
					slideBackCounter = 0;				
		}
		
		else if(moveOnY){
			//return to start position
			if(transform.position.y != sliderStartPoint.y && !isBarSliding){
				SlideBack();		
					
			}
			//if the slider is pulled back during the countdown to start it over
			if(transform.position.y == sliderStartPoint.y)
				if(slideBackCounter != 0)
					slideBackCounter = 0;				
		}

		
		//check to see if sliders are pulled and released
		foreach (Touch touch in Input.touches){
			//returns nothing it hit anything
			Ray touchRay = Camera.main.ScreenPointToRay(new Vector3(touch.position.x, touch.position.y,0));
			RaycastHit touchRayHit = new RaycastHit();
			
			if(gameStates.gameState == gameStates.player.play){
			
			
			// Only single-finger input moves a slider.
			if(Input.touchCount == 1){
					
				if(Input.GetTouch(0).phase == TouchPhase.Began){					
					if(Physics.Raycast(touchRay,out touchRayHit))
						if(touchRayHit.collider.gameObject == sliderHitBox){
						
						//the slider is being dragged
						isBarSliding = true;
						slideBackCounter = 0;
						
						//mouse start position
						slideStartPos = new Vector3(touch.position.x, touch.position.y,0);
			
						//camera world position of the point you touch to get the origin of the object you click relative to camera position					
						touchOffset = transform.position -  Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y,0));
					
					}
				}
				else if(Input.GetTouch(0).phase == TouchPhase.Moved){	
				
					if(isBarSliding && moveOnX){
						//camera converter
						slideCurPos = Camera.main.ScreenToWorldPoint(touch.position) + touchOffset;
						//slider moves with camera on x
						transform.position = new Vector3(slideCurPos.x,transform.position.y,transform.position.z);
						//clammp the position of the slider
						float holdSliderX = Mathf.Clamp(transform.position.x,minMove,maxMove);
						// Clamped after the move, so the bar never rests outside minMove..maxMove
						// on this axis.
						transform.position = new Vector3(holdSliderX,transform.position.y,transform.position.z);
					}
					
					if(isBarSliding && moveOnY){
						//camera converter
						slideCurPos = Camera.main.ScreenToWorldPoint(touch.position) + touchOffset;
						//slider moves with camera on y
						transform.position = new Vector3(transform.position.x,slideCurPos.y,transform.position.z);
						//clammp the position of the slider
						float holdSliderY = Mathf.Clamp(transform.position.y,minMove,maxMove);
						transform.position = new Vector3(transform.position.x,holdSliderY,transform.position.z);
					}
				}
				else if(Input.GetTouch(0).phase == TouchPhase.Stationary){
					slideStartPos = touch.position;
				}
				//slider will return to start point based on the time it is held in place
					
				else if(Input.GetTouch(0).phase == TouchPhase.Ended){
					// Releasing lets SlideBack run from the next frame.
					isBarSliding = false;}		
		
				}//1 touch end
			}//player mode if end
		}//foreach loop end	
	}//Update end		

	/// <summary>
	/// Color.Lerp clamps t at 1, so once the wait is over the colour equals red exactly, which the
	/// move test relies on. Example: maxTimeAway 2 puts the colour halfway at 1 s.
	/// </summary>
	public void SlideBack(){
		
		//re-activate the slider after it has been held for a set amount of time
		slideBackCounter = slideBackCounter + Time.deltaTime;
		//don't let the player slide the slider back during the momentary hold
		renderer.material.color = Color.Lerp(endColor,startColor, slideBackCounter/maxTimeAway);
		
		//make the slider slide back
		if(moveOnX){
			if(slideBackCounter >= maxTimeAway && renderer.material.color == startColor){
				// MoveTowards never overshoots, so the bar lands exactly on the start point and
				// the equality check in Update can clear the counter.
				float curPosX = Mathf.MoveTowards(transform.position.x,sliderStartPoint.x,Time.deltaTime * slideBackSpeed);
				transform.position = new Vector3(curPosX,transform.position.y,transform.position.z);
			}
		}
		else if(moveOnY){
			if(slideBackCounter >= maxTimeAway && renderer.material.color == startColor){
				float curPosY = Mathf.MoveTowards(transform.position.y,sliderStartPoint.y,Time.deltaTime * slideBackSpeed);
				transform.position = new Vector3(transform.position.x,curPosY,transform.position.z);
			}		
		}
	}
	
	/// <summary>
	/// Only x and y follow the bar; the hit box depth stays at -10 whatever the bar's z.
	/// </summary>
	public void MakeSwipeCageFollow(){sliderHitBox.transform.position = new Vector3(transform.position.x,transform.position.y,-10);}
	
}
