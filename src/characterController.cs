using UnityEngine;
using System.Collections;

[System.Serializable]
public class characterController : MonoBehaviour 
{
	
	//on screen variables
	public Vector2 translateDist;

	public Vector3 curPos;
	public GameObject dirtSkid;
	
	public Transform rocketBlastLocator;
	Vector3 rocketBlastSpot;
	public Vector3 respawnPoint;
	
	public Transform camPos;
	[SerializeField]
	Vector3 startEuler;
	Vector3 curEuler;
	
	Vector2 flickStartPos;
	public Vector3 curTouch;
	float flickStartTime;
	float flickMoveTime;
	float flickEndTime;
	Vector2 tapStartPos;
	Vector2 curTapPos;
	float travelAngle;
	float turnDeg;
	Vector3 rotOffset;
	Vector3 rotCurPos;
	Vector3 startRotAngle;
	Vector3 startPos;
	public static effect 			swipe;
	public static objectHit			collidedWith;
	public static string			propertyTag;

	public static bool			passedToNextLink;			//is true when the weasel goes through a Link enter trigger
	public static bool			isFlipped;

	public static float			baseChargeAmount;
	public static float 		baseDistanceAmount;

	/// <summary>
	/// Launch magnitude cap in force units: 3000 * 0.142 = 426. A full-length flick maps to this
	/// value.
	/// </summary>
	float maxLaunchValue = 3000*0.142f;
	
	public static bool			rocketsOn;
	public static Vector3		staticCamPos;
	
	public static GameObject rocketWeasel;
	public GameObject rocketStartBlast;
	public GameObject flightArrow;
	public GameObject flightArrowObj;
	public GameObject lastFlightArrowObj;
	GameObject lastFlightArrow;
	Transform lastFrameSprite;
	Transform lastScaleSpot;
	Transform lastSprite;
	GameObject touchMarker;
	
	public static float			finalRot;
	public static Vector3		finalPos;
	Vector3						lineArc;
	Vector3						lineCenter;
	Vector3						lineAim;

	public static action		curAction;
	public static animate		curAnim;

	public static float 		chargeAmount;
	public static string		chargeAmountStr;
	public static bool			chargeMeterOn;
	public static float 		chargeBarMax;

	public static bool			isFlicking;
	public static Vector3		flightArrowAngle;
	public static float			flightArrowDelta;
	public static Vector3		lastTouchPos;
	float						swipeDirX;
	float						swipeDirY;
	Vector3 					swipeEndPos;
	float						curMag;
	/// <summary>
	/// Measured in screen pixels, the same as magLaunchLimiter.
	/// </summary>
	private float				minFlickMag = 90.00f;
	float						maxFlickTime = 0.7f;			//not in use
	public static int			lastLevelLoaded;

	bool						fuseIsLit;
	GameObject					startBlast;
	ParticleAnimator			startingParticleColors;

	public static float			magLaunchLimiter;

	//For GameState Manager

	objectActivityController.objState thisObjState = new objectActivityController.objState();
	/// <summary>
	/// Static, so it survives level reloads. It is set when the launch force is applied.
	/// </summary>
	public static bool weaselHasFlown = false;

	public static float parachuteDescentSpeed = 5.0f;

	bool gyroIsOn = false;
	GameObject startingPointPos;
	
	float distFromStart = 0.0f;
	bool hasLeftStartPoint = false;

	void Start () 
	{
		//setting GameState object state
		GetThisObjState();
		SetThisObjState();
		
		rocketWeasel = this.gameObject;
		isFlipped = false;
		curAction = action.preflight;
		collidedWith = objectHit.none;
		finalPos = Vector3.zero;
		finalRot = 0;
		curAnim = animate.idle;
		rocketsOn = false;
		curPos = transform.position;
		
		isFlicking = false;
		chargeMeterOn = false;
		gyroIsOn = false;
		
		//creates the arrow render over the weasel, and defaults it to be off
		flightArrow = (GameObject)Object.Instantiate(flightArrowObj, rocketWeasel.transform.position, Quaternion.identity);
		Vector3 arrowPos = flightArrow.transform.position;
		// The live arrow sits 0.1 off the weasel in depth, and the ghost arrow 0.2, so the three
		// never share a depth.
		arrowPos.z = flightArrow.transform.position.z + 0.1f;
		flightArrow.transform.position = arrowPos;
		
		flightArrow.SetActiveRecursively(false);
		
		//checks whether the same level was loaded again
		//if so, and the weasel has flown, creates a ghost arrow render
		//sets the values for the ghost arrow based on the previous flight
		
		if (lastLevelLoaded == Application.loadedLevel)
		{
			if (weaselHasFlown)
			{
				lastFlightArrow = (GameObject)Object.Instantiate(lastFlightArrowObj, rocketWeasel.transform.position, Quaternion.identity);
				
				Vector3 lastArrowPos = lastFlightArrow.transform.position;
				lastArrowPos.z = lastFlightArrow.transform.position.z + 0.2f;
				lastFlightArrow.transform.position = lastArrowPos;
				
				lastScaleSpot = lastFlightArrow.transform.Find("lastFlightArrowFillScaleSpot");
				lastSprite = lastScaleSpot.Find("lastFlightArrowFill");
				
				lastFrameSprite = lastFlightArrow.transform.Find("lastFlightArrowFrame");
				
				lastFlightArrow.transform.eulerAngles = flightArrowController.arrowAnglePassBack;
				// Angle, scale and fill are restored from what flightArrowController kept from the
				// last flight.
				lastScaleSpot.transform.localScale = flightArrowController.arrowScalePassBack;
				
				lastSprite.gameObject.renderer.material.SetTextureScale("_MainTex", new Vector2(flightArrowController.arrowDeltaPassBack, 1));
				
				int stageDigits;
				// Expects the scene name to have a number between its first character and "lvl".
				// For "s3lvl", IndexOf gives 2, the length is 1 and the parsed number is 3. A name
				// without "lvl" makes Substring throw, and non-digits make int.Parse throw.
				stageDigits = Application.loadedLevelName.IndexOf("lvl") - 1;
				int stage = int.Parse(Application.loadedLevelName.Substring(1,stageDigits));
				
				if (stage == 3 || stage == 4)
				{
					lastSprite.gameObject.renderer.material.SetColor("_TintColor", new Color(0.1f, 0.2f, 0.7f, 0.3f));
					lastFrameSprite.gameObject.renderer.material.SetColor("_TintColor", new Color(0.1f, 0.2f, 0.7f, 0.3f));
				}
			}
		}
		
		respawnPoint = transform.position;
		passedToNextLink = false;
		
		dirtSkid.particleEmitter.emit = false;
		
		staticCamPos = camPos.position;
		
		//start off the game with a rocket start effect!
		if (startBlast == null)
		{
			startBlast = (GameObject)Object.Instantiate(rocketStartBlast, rocketWeasel.transform.position, Quaternion.Euler(0, 180, 0));
			startBlast.transform.parent = rocketController.startRocketParticle;
			startBlast.particleEmitter.emit = false;
		}
		
		fuseIsLit = false;
		startingParticleColors = startBlast.GetComponent<ParticleAnimator>();
		// Flick length cap in screen pixels, one third of the screen diagonal. On 1024x768 the
		// diagonal is 1280, so the cap is about 426.7 px.
		magLaunchLimiter = Mathf.Sqrt((Screen.width*Screen.width) + (Screen.height*Screen.height))/3;
		// Must come after the comparison above, or a fresh level would always look like a reload.
		lastLevelLoaded = Application.loadedLevel;
		
		//initial values for physics!!! MUST BE SET IN START!!!
		rocketWeasel.rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezePositionX;				//freezing x and z until launch
	}

	// Update is called once per frame
	void Update () 
	{
		//only necesary for the StartPosition bug to set the distance from the start
		if (curAction == action.preflight)
		{
			// Captured once, while still zero and after a collision with the starting point has
			// supplied startingPointPos.
			if ((distFromStart == 0)&& (startingPointPos != null))
				distFromStart = Vector3.Distance(rocketWeasel.transform.position, startingPointPos.transform.position);

			//only set the values for the rocket colors if they are different
			//this check prevents mutliple gets and sets
			if (startingParticleColors.colorAnimation != rocketController.curRocketColors)
			{
				startingParticleColors.colorAnimation = rocketController.curRocketColors;
			}
		}
		
		//collect the camera position for use outside gameObject contex
		staticCamPos = camPos.position;

		//force the weasel to not rotate in the 2 main animations
		//this prevents it from turning due to external forces
		if (curAnim == animate.fly && !gyroIsOn)
			SetZRotation();
		else if (curAnim == animate.parachuteFall)
			SetZRotation();
		else if (curAnim == animate.fly && gyroIsOn)
		{
			//the gyro spin controls the rotation here
		}
		else
			rocketWeasel.transform.eulerAngles = new Vector3( rocketWeasel.transform.eulerAngles.x, rocketWeasel.transform.eulerAngles.y, 0);

		//checks to see player has passed initial start point, if they have
		//no longer detect the start touch again!
		if (curAction != action.preflight)
		{
			if (!hasLeftStartPoint)
			{
				// Counts as having left the start once the weasel is 2.5 times its resting
				// distance away. Resting 1 unit away means 2.5 units. This needs startingPointPos
				// set before leaving preflight.
				if (Vector3.Distance(rocketWeasel.transform.position, startingPointPos.transform.position) > (distFromStart * 2.5f))
				{
					hasLeftStartPoint = true;
					collidedWith = objectHit.none;
				}
			}
		}

		//if player moves, set the correct angle and x direction
		if (curAction != action.preflight)
		{
			// Both x and y must change. Purely horizontal or vertical motion keeps the previous
			// turnDeg.
			if (curPos.x != transform.position.x && curPos.y != transform.position.y)
				FindPlayersRotation();

			// Must follow FindPlayersRotation, which needs the previous frame's position still in
			// curPos.
			GetCurPosition();
			SetXDirection();
		}

		//rocket plume turn off cases
		if (curAnim == animate.hurt)
			rocketsOn = false;
		else if (curAnim == animate.fall)
			rocketsOn = false;
		else if (curAnim == animate.idle)
			rocketsOn = false;

		//sets the GameState management variables
		ConvertThisObjState();

		//overall cases to check actions (not animations!!)
		if (curAction == action.parachuteDeployed)
			ParachuteDeployed();
		else
		{
			// Gravity is turned off only while the parachute is out, and restored here once the
			// action changes.
			if (!rocketWeasel.rigidbody.useGravity)
				rocketWeasel.rigidbody.useGravity = true;
		}

		//Clean up of sounds if no longer used!!!
		if (soundController.sounds[(int)soundController.soundsD["rocketFireLoop"]].audio.isPlaying)
		{
			if (gameStates.gameState == gameStates.player.win || gameStates.gameState == gameStates.player.lose)
				soundController.StopSound((int)soundController.soundsD["rocketFireLoop"]);

			if (curAction == action.landed || curAction == action.grounded)
				soundController.StopSound((int)soundController.soundsD["rocketFireLoop"]);
		}
		
		if (gyroIsOn)
			GyroSpin(rotCurPos);
		
		// Input is ignored outside play, during the parachute, once grounded, or while the rocket
		// tutorial shows.
		if (gameStates.gameState == gameStates.player.play && curAction != action.parachuteDeployed && curAction != action.grounded &&
		    messageController.showingRocketTutorial == false)
		{
			//flight and flick mechanic controller
			RaycastHit hit = new RaycastHit();
			
			if (Input.touchCount == 0)
			{
				// The mouse path runs only on editor and desktop builds, and only when there are
				// no touches.
				if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor
				    || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXPlayer)
				{
					Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
					
					if (Input.GetMouseButtonDown(0) && isFlicking == false)
					{
						if (Physics.Raycast(ray, out hit) && hit.collider.tag == ("flightCircle"))
						{
							if (curAction == action.preflight)
							{
								isFlicking = true;
								curAnim = animate.windUp;
								
								//starting variables for flick, applied in FlickOnceBegan
								flickStartPos = Camera.main.WorldToScreenPoint(rocketWeasel.transform.position);
								
								FlickOnceBegan(flickStartPos, Time.time);
							}
						}
						else
						{
							if (curAction == action.flying)
							{
								startPos = Input.mousePosition;
								startRotAngle = rocketWeasel.transform.eulerAngles;
								
								rotCurPos = transform.eulerAngles;
							}
						}
					}
					else if (Input.GetMouseButton(0) && isFlicking == false)
					{
						if (curAnim == animate.fly)
						{
							if (rocketSelectionMenu.rocketCollection[rocketSelectionMenu.curRocketIndex].ability == Rocket.rocketAbility.gyro)
							{
								print ("startPos: " + startPos + " | pos: " + Input.mousePosition);
								FlickOnceMoved(startPos, Input.mousePosition, Time.time);
							}
						}
					}
					else if (Input.GetMouseButtonUp(0) && isFlicking == false)
					{
						if (curAnim == animate.fly)
						{
							if (rocketSelectionMenu.rocketCollection[rocketSelectionMenu.curRocketIndex].ability == Rocket.rocketAbility.gyro)
								FlickOnceStationary(startPos, Input.mousePosition, rotCurPos);
						}
					}
					else if (Input.GetMouseButtonUp(0) && isFlicking == true)
					{
						if (isFlicking == true && curAction == action.preflight)
						{
							FlickOnceEnded(Input.mousePosition, Time.time);
						}
					}
				}
			}
			
			//below is a touch test with or without an ipad emulator
			
			for (int i = 0; i < Input.touches.Length; i++)
			{
				Ray ray = Camera.main.ScreenPointToRay(new Vector3(Input.touches[i].position.x, Input.touches[i].position.y, 0));
				
				if (Input.touchCount == 1)
				{
					if (Input.GetTouch (0).phase == TouchPhase.Began)
					{
						if (Physics.Raycast(ray, out hit) && hit.collider.tag == ("flightCircle"))
						{
							// Only in preflight: a touch below the top GUI strip, or in it right of
							// the GUI width, starts a flick.
							if (curAction == action.preflight && (Input.touches[i].position.x > gameStates.inGameGUISizeX || Input.touches[i].position.y < (Screen.height - gameStates.inGameGUISizeY)))
							{
								isFlicking = true;
								curAnim = animate.windUp;
								
								//starting variables for flick, applied in FlickOnceBegan
								flickStartPos = Camera.main.WorldToScreenPoint(rocketWeasel.transform.position);
								flightArrow.SetActiveRecursively(true);
								
								FlickOnceBegan(flickStartPos, Time.time);
							}
						}
						else
						{
							if (curAction == action.flying)
							{
								startPos = Input.touches[i].position;
								// A touch off the circle while flying also sets isFlicking. The
								// Ended phase clears it again.
								isFlicking = true;
								
								startRotAngle = rocketWeasel.transform.eulerAngles;
								
								rotCurPos = transform.eulerAngles;
								
								if (rocketSelectionMenu.rocketCollection[rocketSelectionMenu.curRocketIndex].ability == Rocket.rocketAbility.gyro && !gyroIsOn)
								{
									rotCurPos = rocketWeasel.transform.eulerAngles;
									gyroIsOn = true;
								}
							}
						}
					}
					else if (Input.GetTouch (0).phase == TouchPhase.Moved)
					{
						if (isFlicking == true)
							flightArrowAngle.z = CalculateLineRender(flickStartPos, Input.touches[i].position);
						
						if (curAction == action.flying)
						{
							if (rocketSelectionMenu.rocketCollection[rocketSelectionMenu.curRocketIndex].ability == Rocket.rocketAbility.gyro && !gyroIsOn)
							{
								rotCurPos = rocketWeasel.transform.eulerAngles;
								gyroIsOn = true;
							}
						}
					}
					else if (Input.GetTouch (0).phase == TouchPhase.Stationary)
					{
						if (curAction == action.flying)
						{
							if (rocketSelectionMenu.rocketCollection[rocketSelectionMenu.curRocketIndex].ability == Rocket.rocketAbility.gyro)
							{
								if (!gyroIsOn)
								{
									rotCurPos = rocketWeasel.transform.eulerAngles;
									gyroIsOn = true;
								}
							}
						}
					}
					else if (Input.GetTouch (0).phase == TouchPhase.Ended)
					{
						if (isFlicking == true)
						{
							if (curAction == action.preflight)
								FlickOnceEnded(Input.touches[i].position, Time.time);
							
							if (curAction == action.flying)
								isFlicking = false;
						}
					}
				}
				else
				{
					// Any multi-touch cancels a flick, hides the arrow and returns to idle.
					flightArrow.SetActiveRecursively(false);
					isFlicking = false;
					
					curAnim = animate.idle;
				}
			}
		}
	}
	
	
	
	//MATH
	public float CalculateLineRender(Vector3 startPos, Vector3 curPos)
	{
		float y = curPos.y - startPos.y;
		float x = curPos.x - startPos.x;
		float angle = Mathf.Atan2(y, x);
		float flightArrowMagnitude = Mathf.Sqrt(((x*x) +(y*y)));
		// flightArrowDelta is kept between 0 and magLaunchLimiter. A drag of (300, 400) px is 500
		// px long at 53.13 degrees, and on 1024x768 it is clamped to about 426.7.
		flightArrowMagnitude = Mathf.Clamp(flightArrowMagnitude, 0, magLaunchLimiter);
		flightArrowDelta = flightArrowMagnitude;
		
		//returns the angle of the flick arrow in degrees
		return (angle*Mathf.Rad2Deg);
	}
	
	///FLICK
	//Callbacks for the flick mechanic
	public void FlickOnceBegan(Vector3 pos, float time)
	{
		flickEndTime = 0;
		flickStartPos = pos;
		flickStartTime = time;
	}
	
	public void FlickOnceMoved(Vector3 startPos, Vector3 pos, float time)
	{
		rotCurPos = transform.eulerAngles - startRotAngle;
		
		Vector3 startEnd = pos-startPos;
		
		flickMoveTime = time;
		
		// One pixel of vertical drag turns the weasel one degree, a drag down the other way. The
		// branch compares against the launch start point, and an equal y leaves the angle unchanged.
		if (pos.y > flickStartPos.y)
			transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, startRotAngle.z + (startEnd.y));
		else if (pos.y < flickStartPos.y)
			transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, startRotAngle.z + (startEnd.y));
		
		rotCurPos = transform.eulerAngles;
	}
	
	public void FlickOnceStationary(Vector3 startPos, Vector3 pos, Vector3 rot)
	{
		startPos = pos;
		transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, rot.z);
	}
	
	public void FlickOnceEnded(Vector3 flickEndPos, float time)
	{
		swipeEndPos = Camera.main.ScreenToWorldPoint(flickEndPos);
		lastTouchPos = Camera.main.ScreenToWorldPoint(flickEndPos);
		swipeEndPos.z = 0;
		
		//evaluates the in game data based on the start point and the end point of the flick gesture
		flickEndTime = time - flickStartTime;
		
		float y = flickEndPos.y - flickStartPos.y;
		float x = flickEndPos.x - flickStartPos.x;
		float angle = Mathf.Atan2(y, x);
		float flightArrowMagnitude = Mathf.Sqrt((x*x) +(y*y));
		flightArrowMagnitude = Mathf.Clamp(flightArrowMagnitude, 0, magLaunchLimiter);
		
		// The clamp runs first, so flicks of 90 px or less give no launch and only reset the
		// animation.
		if (flightArrowMagnitude <= minFlickMag)
		{
			curAnim = animate.idle;
		}
		else
		{
			//calculates the new flight direction based on the input swipe
			flightArrowMagnitude = flightArrowMagnitude/magLaunchLimiter*maxLaunchValue;
			swipeDirX = Mathf.Cos(angle)*flightArrowMagnitude;
			swipeDirY = Mathf.Sin(angle)*flightArrowMagnitude;
			
			StartCoroutine(UpUpAndAway());
			
			curMag = flightArrowMagnitude;
		}
			
		flightArrow.SetActiveRecursively(false);
		isFlicking = false;
	}
	
	//throws the rocket into the air based on touch gesture
	IEnumerator UpUpAndAway()
	{
		// X is unfrozen so the force can act. Z stays frozen to keep the flight in the 2D plane.
		rocketWeasel.rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionZ;
		startBlast.particleEmitter.emit = true;
		soundController.PlaySound((int)soundController.soundsD["weaselRocketLaunch"], transform.position);
		
		// The start blast plays for 0.3 s before any force. curAction stays preflight during this
		// wait.
		yield return new WaitForSeconds(0.3f);
		
		collidedWith = objectHit.none;
		weaselHasFlown = true;
		// Scaled by baseDistanceAmount, so a zero value launches with no movement.
		rigidbody.AddForce(swipeDirX * baseDistanceAmount, swipeDirY * baseDistanceAmount, 0);
		
		curAction = action.flying;
		curAnim = animate.fly;
		rocketsOn = true;
		soundController.PlaySound((int)soundController.soundsD["rocketFireLoop"], new Vector3(transform.position.x, transform.position.y, camPos.position.z));
		startBlast.particleEmitter.emit = false;
	}

	public void GyroSpin(Vector3 curRot)
	{
		// Target is the starting z plus 359 degrees.
		Vector3 rotTargetDir = new Vector3(0, 0, curRot.z + 359);
		Vector3 slerpAmt = new Vector3(0, 0, 0);

		// The turn step equals the starting z when it is above zero. 30 gives a target of 389 and
		// a step of 30, while 0 gives 359 and 359.
		if (rotTargetDir .z > 359)
			slerpAmt.z = rotTargetDir.z - 359 ;
		else
			slerpAmt.z = rotTargetDir.z;

		rocketWeasel.transform.eulerAngles = Vector3.RotateTowards(rocketWeasel.transform.eulerAngles, rotTargetDir, slerpAmt.z, Time.deltaTime * 500);

		// The gyro turns off once z is within 20 degrees of the starting angle. A start of 90
		// stops inside 70 to 110. eulerAngles wrap to 0 to 360, so a start of 350 uses 330 to 370.
		if (!(rocketWeasel.transform.eulerAngles.z <= curRot.z - 20))
		{
			if (!(rocketWeasel.transform.eulerAngles.z >= curRot.z + 20))
			{
				gyroIsOn = false;
			}
		}
	}

	//FREEZE
	static public void GroundPlayer()
	{
		soundController.StopSound((int)soundController.soundsD["rocketFireLoop"]);
	}

	public void GetCurPosition()
	{
		curPos = transform.position;
	}


	//ROTATION
	//subtracts the previous position from the current position
	//intended to rotate the weasel in the direction he flies
	public void FindPlayersRotation()
	{
		//differance between points returns the distance travelled
		translateDist.y = transform.position.y-curPos.y;
		translateDist.x = transform.position.x-curPos.x;
		
		//uses the travel distance to calculate at what angle the player is travelling
		travelAngle = Mathf.Atan2(translateDist.y, translateDist.x);

		GameObject[] tmpSounds = soundController.sounds;
		
		//the rocket loop follows the player; its pitch comes from the travel angle
		if (tmpSounds[(int)soundController.soundsD["rocketFireLoop"]].audio.isPlaying)
		{
			tmpSounds[(int)soundController.soundsD["rocketFireLoop"]].transform.position = new Vector3(transform.position.x, transform.position.y,camPos.position.z);
			// Pitch follows the travel angle in radians, not the speed. Straight up gives 3.14,
			// clamped to 3. Level or downward travel gives at most 0, clamped to 0.8.
			tmpSounds[(int)soundController.soundsD["rocketFireLoop"]].audio.pitch = Mathf.Clamp(travelAngle*2, 0.8f, 3);
		}
		
		//turns atan2 results to degrees for in game rotation utilization
		turnDeg = (travelAngle * Mathf.Rad2Deg);
	}

	//sets fix rotation case
	public void SetZRotation()
	{
		//left and right fix. 180 degrees needed to turn weasel
		//rotation back towards positive z after inital negative force

		//if the player is colliding with nothing special, or the player has not landed
		//rotate the player normally
		if (collidedWith == objectHit.none && curAction != action.grounded)
		{
			// No horizontal movement leaves both rotation and flip unchanged.
			if (translateDist.x < 0)
			{
				isFlipped = true;
				// Moving left subtracts 180 so the sprite is not upside down once mirrored by
				// SetXDirection. Moving up-left at 135 degrees gives -45.
				transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, turnDeg-180);
			}
			//same operation as above, opposite direction.
			else if (translateDist.x > 0)
			{
				isFlipped = false;
				transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, turnDeg);
			}
		}
	}

	public void SetXDirection()
	{
		//checks to see if the flip variable is used, and properly flips either way.
		if (isFlipped)
		{
			// Scale is negated only when its sign disagrees with isFlipped, so it never toggles
			// every frame.
			if (transform.localScale.x > 0)
				transform.localScale = new Vector3((transform.localScale.x)*-1, transform.localScale.y, transform.localScale.z);
		}

		if (!isFlipped)
		{
			if (transform.localScale.x < 0)
				transform.localScale = new Vector3((transform.localScale.x)*-1, transform.localScale.y, transform.localScale.z);
		}
	}
	
	static public void ResetZRotation()
	{
		rocketWeasel.transform.eulerAngles = new Vector3(rocketWeasel.transform.eulerAngles.x, rocketWeasel.transform.eulerAngles.y, 0);
	}
	
	//CASES
	//break void into all 4 animations
	
	//intended to leave dart and rocket stuck to objects after impact
	static public void DartStuck(Transform curTrans)
	{
		curAnim = animate.fly;
		
		if (collidedWith == objectHit.wall)
			rocketWeasel.transform.position = curTrans.position;
		
		soundController.PlaySound((int)soundController.soundsD["weaselHitTarget"], rocketWeasel.transform.position);
		
		rocketWeasel.rigidbody.isKinematic = true;
		curAction = action.grounded;
		rocketsOn = false;
	}
	
	//for the rocket case, as the rocket hits a ground object and has high up trajectory
	static public void HoverTime()
	{
		curAnim = animate.hover;
		
		rocketWeasel.transform.eulerAngles = new Vector3(rocketWeasel.transform.eulerAngles.x, rocketWeasel.transform.eulerAngles.y, 0);
		
		if (collidedWith == objectHit.wall)
			rocketWeasel.transform.position = finalPos;
		
		rocketWeasel.rigidbody.isKinematic = true;
		curAction = action.grounded;

		// Each call reverses the facing.
		if (isFlipped)
			isFlipped = false;
		else
			isFlipped = true;

		if (!rocketsOn)
			rocketsOn = true;
	}
	
	static public void ParachuteDeployed()
	{
		// Reset first, because Translate moves along the object's own up axis.
		ResetZRotation();
		
		rocketWeasel.rigidbody.useGravity = false;
		rocketsOn = false;

		soundController.StopSound((int)soundController.soundsD["rocketFireLoop"]);

		// Descends at parachuteDescentSpeed units per second, 5 by default.
		rocketWeasel.transform.Translate(Vector3.up * -(Time.deltaTime * parachuteDescentSpeed));
	}
	
	//platform type cases, intended to have the weasel bounce back after impacting with an object and smoothly fall on a platform
	static public void HitTree()
	{
		if (!passedToNextLink)
		{
			curAnim = animate.treeSlide;
			
			ResetZRotation();
			// Keeps the current height and snaps only x and z to the stored wall contact.
			rocketWeasel.transform.position = new Vector3(finalPos.x, rocketWeasel.transform.position.y, finalPos.z);
			
			rocketsOn = false;
			rocketWeasel.rigidbody.isKinematic = true;
			
			GroundPlayer();
		}
	}
	
	static public void HitGround()
	{
		if (passedToNextLink)
		{
			print ("stay");
			ResetZRotation();
			curAnim = animate.idle;
			rocketWeasel.rigidbody.useGravity = true;
			rocketsOn = false;
			soundController.StopSound((int)soundController.soundsD["rocketFireLoop"]);
		}
		else
		{
			ResetZRotation();
			curAnim = animate.groundStuck;
			
			rocketWeasel.rigidbody.isKinematic = false;
			// Clears the leftover flight velocity so the weasel drops straight onto the ground.
			rocketWeasel.rigidbody.velocity = Vector3.zero;
			
			GroundPlayer();
			
			rocketsOn = false;
		}
	}

	void OnCollisionEnter(Collision collider)
	{
		if (collider.gameObject.tag == ("ground"))
		{
			soundController.PlaySound((int)soundController.soundsD["weaselSmush"], rocketWeasel.transform.position);

			if (gyroIsOn)
				gyroIsOn = false;

			finalRot = turnDeg;
			collidedWith = objectHit.ground;
		}
		else if (collider.gameObject.tag == "blocker")
		{
			if (gyroIsOn)
				gyroIsOn = false;

			if (collider.gameObject.name == "balloon")
				soundController.PlaySound((int)soundController.soundsD["hitBalloonNoPop"], rocketWeasel.transform.position);
			
			if (collider.gameObject.name == "crateMetal")
				soundController.PlaySound((int)soundController.soundsD["hitMetalCageNoBreak"], rocketWeasel.transform.position);

			if (collider.gameObject.name == "paddles")
				soundController.PlaySound((int)soundController.soundsD["hitMetalCageNoBreak"], rocketWeasel.transform.position);
			
			collidedWith = objectHit.blocker;
		}
		else if (collider.gameObject.CompareTag("startingPoint"))
		{
			if (gyroIsOn)
				gyroIsOn = false;

			collidedWith = objectHit.startingPoint;

			if (startingPointPos == null)
				startingPointPos = collider.gameObject;
		}
		else if (collider.gameObject.CompareTag("wall") && curAnim != animate.idle)
		{
			if (gyroIsOn)
				gyroIsOn = false;
			
			if (collidedWith != objectHit.startingPoint && collidedWith != objectHit.ground)
			{
				if (!passedToNextLink)
				soundController.PlaySound((int)soundController.soundsD["cageWoodSmash"], new Vector3(transform.position.x, transform.position.y, staticCamPos.z));
				
				collidedWith = objectHit.wall;
				
				if (collider.gameObject.name == "wall" || collider.gameObject.name == "wallS03")
				{
					if (isFlipped == true)
					{
						// Places the weasel a third of the wall's x scale away from the contact,
						// on the side it is facing. A wall scale of 3 gives 1 unit.
						finalPos = new Vector3(collider.contacts[0].point.x + collider.gameObject.transform.localScale.x/3,
							collider.contacts[0].point.y, collider.contacts[0].point.z);
					}
					else
					{
						finalPos = new Vector3(collider.contacts[0].point.x - collider.gameObject.transform.localScale.x/3,
							collider.contacts[0].point.y, collider.contacts[0].point.z);
					}
				}
			}
		}
		else if (collider.gameObject.CompareTag("harmful"))
		{
			soundController.PlaySound((int)soundController.soundsD["weasel_hurt"], new Vector3(transform.position.x, transform.position.y, staticCamPos.z));
			collidedWith = objectHit.harmful;
			
			// Only a game not yet won or lost switches to lose.
			if (gameStates.gameState != gameStates.player.lose && gameStates.gameState != gameStates.player.win)
				gameStates.gameState = gameStates.player.lose;
		}
		else if (collider.gameObject.CompareTag("platform"))
		{
			if (gyroIsOn)
				gyroIsOn = false;

			if (!soundController.sounds[(int)soundController.soundsD["weaselFall"]].audio.isPlaying)
			{
				// No fall sound while a dart is stuck.
				if (!dartCollisionController.dartStuck)
					soundController.PlaySound((int)soundController.soundsD["weaselFall"], rocketWeasel.transform.position);
			}
			
			collidedWith = objectHit.platform;
		}
		else if (collider.gameObject.CompareTag("killVolume"))
		{
			if (gyroIsOn)
				gyroIsOn = false;

			if (!soundController.sounds[(int)soundController.soundsD["weaselFall"]].audio.isPlaying)
				soundController.PlaySound((int)soundController.soundsD["weaselFall"], rocketWeasel.transform.position);
			
			collidedWith = objectHit.killVolume;
		}
	}
	
	//sets the character controller script with the appropriate enviroment state
	void GetThisObjState()
	{
		// Needs an objectActivityController on the same object, or GetComponent returns null and
		// this throws.
		thisObjState = GetComponent<objectActivityController>().curObjState;
	}
	
	//converts the current in game data to a variable from the GameStates
	public void ConvertThisObjState()
	{
		// Preflight, flying and landed map to active, and grounded to lose. parachuteDeployed
		// keeps the last state. A message goes out only on a change, not every frame.
		if (curAction == action.preflight && thisObjState != objectActivityController.objState.active)
		{
			//sets the Game State object state to active from activated in the object activity controller
			
			thisObjState = objectActivityController.objState.active;
			SetThisObjState();
			
		}
		else if (curAction == action.flying && thisObjState != objectActivityController.objState.active)
		{
			thisObjState = objectActivityController.objState.active;
			SetThisObjState();
			
		}
		else if (curAction == action.landed && thisObjState != objectActivityController.objState.active)
		{
			//sets the Game State object state to active from activated in the object activity controller
			
			thisObjState = objectActivityController.objState.active;
			SetThisObjState();
		}
		else if (curAction == action.grounded && thisObjState != objectActivityController.objState.lose)
		{
			thisObjState = objectActivityController.objState.lose;
			SetThisObjState();
		}
	}
	
	//sends the new current object state to the object activity controller to the object this script is applied to
	public void SetThisObjState()
	{
		// SendMessage logs an error when no component on this object has SetCurrenObjectState.
		gameObject.SendMessage("SetCurrenObjectState", thisObjState);
	}
	
	//State Machine impulmentation for rocketController
	[System.Serializable]
	public enum action
	{
		preflight,
		flying,
		parachuteDeployed,
		landed,
		grounded
	};

	[System.Serializable]
	public enum animate
	{
		idle,
		fly,
		wall,
		cage,
		eat,
		treeHit,
		treeSlide,
		groundStuck,
		groundSlide,
		parachuteFall,
		hover,
		windUp,
		hurt,
		fall
	};
	
	[System.Serializable]
	public enum effect
	{
		flightArrow,
		touchSpot,
		both,
		none
	};
	
	[System.Serializable]
	public enum objectHit
	{
		none,
		startingPoint,
		wall,
		blocker,
		harmful,
		platform,
		ground,
		killVolume
	};
}
