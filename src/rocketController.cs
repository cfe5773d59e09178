using UnityEngine;

[System.Serializable]
public class rocketController : MonoBehaviour
{
	public Transform rocketParticle;
	
	private GameObject[] rocketHolder;
	private GameObject[] particleHolder;
	
	private Ray paraRay;
	private RaycastHit paraHit;
	
	private float paraGUIGuardX;
	private float paraGUIGuardY;

	//Testing
	string parachuteTestString;

	//rocket parameters
	public static int heldRocketIndex;
	
	public static Transform startRocketParticle;
	
	public static Color[] curRocketColors;
	
	private ParticleAnimator curRocketAnimator;
	
	public static bool isTouchingTrigger;
	
	public void  Awake()
	{
		// Awake publishes the flame anchor statically so other scripts can read it before any
		// Start runs.
		startRocketParticle = rocketParticle;
	}
	
	// Use this for initialization
	public  void Start ()
	{
		//Set up rocket settings
		SetRocketSettings();
		
		//Set up rocket ability (Ability = parachute, v-force, h-force)
		SetRocketAbility();
		
		//Set up rocket strength (Strength = amount of power relative to other rockets)
		SetRocketStrength();
		
		//Make sure rocket particles are off
		RocketsFireStop();
		
		// The current rocket must define at least one particle prefab. The first one's colour
		// animation is shared statically.
		curRocketAnimator = particleHolder[0].GetComponent<ParticleAnimator>();
		
		curRocketColors = curRocketAnimator.colorAnimation;
	}
	
	// Update is called once per frame
	public  void Update ()
	{
		//character animator determines whether to turn particles on or off
		if(characterController.rocketsOn == true)
		{
			RocketsFireStart();
		}
		else
		{
			RocketsFireStop();
		}
		
		//new test code to activate rocket abilities in game, implement every frame.
		//checks whether a new rocket has been selected to update rocketSettings
		if(gameStates.gameState == gameStates.player.play)
		{
			// heldRocketIndex is recorded at the end of SetRocketSettings, so a mismatch means the
			// menu selection changed. In that case the old instances are destroyed before the new
			// ones are built, so they don't pile up as children.
			if(heldRocketIndex != rocketSelectionMenu.curRocketIndex)
			{
				EmptyOutRocketSettings();
				SetRocketSettings();
				
				curRocketAnimator = particleHolder[0].GetComponent<ParticleAnimator>();
				
				curRocketColors = curRocketAnimator.colorAnimation;
			}
			
			//checks what ability the rocket has to update rocketAbility
			SetRocketAbility();
			//checks what the rocket power is to update rocketStrength
			SetRocketStrength();
		}
		else if(gameStates.gameState == gameStates.player.win || gameStates.gameState == gameStates.player.lose)
		{
			// On win or lose only the grounded reset and preflight hiding can run, because
			// deploying requires the play state.
			SetRocketAbility();
		}
		
		//Give particles variation as character flies through air
		if(characterController.curAction == characterController.action.flying && particleHolder.Length > 0)
		{
			for(int thisInt = 0; thisInt < particleHolder.Length; thisInt++)
			{
				// Flames shrink toward size 0.2 at 0.5 per second, e.g. from 1.0 this takes 1.6
				// seconds.
				particleHolder[thisInt].particleEmitter.minSize = Mathf.MoveTowards(particleHolder[thisInt].particleEmitter.minSize, 0.2f, Time.deltaTime / 2);
				particleHolder[thisInt].particleEmitter.maxSize = Mathf.MoveTowards(particleHolder[thisInt].particleEmitter.maxSize, 0.2f, Time.deltaTime / 2);
			}
		}
		
	}
	
	public void HoldPosition()
	{
		for(int thisInt = 0; thisInt < rocketHolder.Length; thisInt++)
		{
			rocketHolder[thisInt].transform.position = transform.position;
			
			if(characterController.isFlipped == false)
			{
				rocketHolder[thisInt].transform.eulerAngles = new Vector3(rocketHolder[thisInt].transform.eulerAngles.x, rocketHolder[thisInt].transform.eulerAngles.y, transform.eulerAngles.z);
			}
			else
			{
				// When flipped, the models are turned 180 degrees about z to face the other way.
				rocketHolder[thisInt].transform.eulerAngles = new Vector3(rocketHolder[thisInt].transform.eulerAngles.x, rocketHolder[thisInt].transform.eulerAngles.y, transform.eulerAngles.z - 180);
			}
		}
		
		// The bound comes from the menu selection, so it matches particleHolder only while
		// heldRocketIndex equals curRocketIndex.
		for(int thisInt = 0; thisInt < rocketSelectionMenu.rocketCollection[rocketSelectionMenu.curRocketIndex].particle.Length; thisInt++)
		{
				particleHolder[thisInt].transform.position = rocketParticle.position;
		}
	}
	
	public void RocketsFireStart()
	{
		if(particleHolder.Length > 0)
		{
			for(int thisInt = 0; thisInt < particleHolder.Length; thisInt++)
			{
				particleHolder[thisInt].particleEmitter.emit = true;
			}
		}
	}
	
	public void RocketsFireStop()
	{
		if(particleHolder.Length > 0)
		{
			for(int thisInt = 0; thisInt < particleHolder.Length; thisInt++)
			{
				particleHolder[thisInt].particleEmitter.emit = false;
			}
		}
	}
	
	public  void SetRocketSettings ()
	{
		//makes two holders, one for the rocket and one for the particle, set size to that of the arrays from each rocket of rocketCollection
		rocketHolder = new GameObject[rocketSelectionMenu.rocketCollection[rocketSelectionMenu.curRocketIndex].rocket.Length];
		particleHolder = new GameObject[rocketSelectionMenu.rocketCollection[rocketSelectionMenu.curRocketIndex].particle.Length];
		
		for(int thisRocketIndex = 0; thisRocketIndex < rocketHolder.Length; thisRocketIndex++)
		{
			rocketHolder[thisRocketIndex] = (GameObject)Instantiate(rocketSelectionMenu.rocketCollection[rocketSelectionMenu.curRocketIndex].rocket[thisRocketIndex],transform.position, new Quaternion(0, 180, 0, 0));
			// Parenting to this transform makes the models follow the character. The flames are
			// parented to rocketParticle instead.
			rocketHolder[thisRocketIndex].transform.parent = transform;
		}
		
		for(int thisParticleIndex = 0; thisParticleIndex < particleHolder.Length; thisParticleIndex++)
		{
			particleHolder[thisParticleIndex] = (GameObject)Instantiate(rocketSelectionMenu.rocketCollection[rocketSelectionMenu.curRocketIndex].particle[thisParticleIndex], rocketParticle.position, new Quaternion(0, 180, 0, 0));
			particleHolder[thisParticleIndex].transform.parent = rocketParticle.transform;
		}
		
		heldRocketIndex = rocketSelectionMenu.curRocketIndex;
	}
	
	//function to get rid of old rocket settings
	public void EmptyOutRocketSettings()
	{
		//clears out rocket and rocket particles images in the array that they are held in
		for(int thisParticleIndex = 0; thisParticleIndex < particleHolder.Length; thisParticleIndex++)
		{
			if(particleHolder[thisParticleIndex] != null)
			{
				Destroy(particleHolder[thisParticleIndex]);
			}
		}
		
		//clears the array that the images are held in
		System.Array.Clear(particleHolder, 0, particleHolder.Length);
		
		for(int thisRocketIndex = 0; thisRocketIndex < rocketHolder.Length; thisRocketIndex++)
		{
			if(rocketHolder[thisRocketIndex] != null)
			{
				Destroy(rocketHolder[thisRocketIndex]);
			}
		}
	}
	
	public void SetRocketAbility()
	{
		if(rocketSelectionMenu.rocketCollection[rocketSelectionMenu.curRocketIndex].ability == Rocket.rocketAbility.none)
		{
			return;
		}
		
		if(rocketSelectionMenu.rocketCollection[rocketSelectionMenu.curRocketIndex].ability == Rocket.rocketAbility.parachute)
		{
			// Parachute rockets need at least two rocket models: index 0 is the flying rocket and
			// index 1 the parachute.
			if(characterController.curAction == characterController.action.preflight && rocketHolder[1] != null)
			{
				rocketHolder[1].active = false;
			}
			else if(characterController.curAction == characterController.action.flying && gameStates.gameState == gameStates.player.play)
			{
				foreach(Touch thisTouch in Input.touches)
				{
					paraRay = Camera.main.ScreenPointToRay(new Vector3(thisTouch.position.x, thisTouch.position.y, 0));
					
					if(Input.touchCount == 1)
					{
						
						if(Input.GetTouch(0).phase == TouchPhase.Began && characterController.curAction == characterController.action.flying)
						{
							if(Physics.Raycast(paraRay, out paraHit))
							{
								//Just a tool I wanted to use to check what is happening with a raycast when player taps screen at specified point
								parachuteTestString = paraHit.collider.gameObject.name;
							}
							
							// A true result means the tap hit one of the tappable animals or
							// props. The tap is then left to that object and no parachute opens.
							if(IsTapOnTappableObject(paraRay , paraHit))
							{
								continue;
							}
							else if(thisTouch.position.x <= gameStates.inGameGUISizeX && thisTouch.position.y >= Screen.height - gameStates.inGameGUISizeY)
							{
								continue;
							}
							else
							{
								// Switching curAction off flying stops any further deploy in later
								// frames. Zeroing the parent's velocity starts the descent from
								// rest, and the parent must have a rigidbody.
								characterController.rocketsOn = false;
								
								transform.parent.gameObject.rigidbody.velocity = Vector3.zero;
								
								rocketHolder[0].active = false;
								rocketHolder[1].active = true;
								
								characterController.curAction = characterController.action.parachuteDeployed;
								
								soundController.PlaySound ((int)soundController.soundsD["parachuteDeploy"],new Vector3(transform.position.x, transform.position.y, transform.position.z));
							}
						}
					}
				}
			}
			else if(characterController.curAction == characterController.action.grounded)
			{
				//Exception to making sure parachute is reset after tap action complete, dumb fix, should not be dealt with here. (Fixed already in particleSettings.cs)
				rocketHolder[0].active = true;
				rocketHolder[1].active = false;
			}
		}
	}
	
	//takes ray calculation from SetRocketAbility to determine if the tap hit a tappable animal or prop (then no parachute opens)
	public bool IsTapOnTappableObject(Ray ray, RaycastHit hit)
	{
		bool isTappableObject;
		
		// The hit passed in is overwritten by this method's own raycast.
		if(Physics.Raycast(ray, out hit))
		{
			if(hit.collider.gameObject.name == "sheep")
			{
				isTappableObject = true;
			}
			else if(hit.collider.gameObject.name == "sheepSmall")
			{
				isTappableObject = true;
			}
			else if(hit.collider.gameObject.name == "sheepAngular")
			{
				isTappableObject = true;
			}
			else if(hit.collider.gameObject.name == "pig")
			{
				isTappableObject = true;
			}
			else if(hit.collider.gameObject.name == "squirrelScaleSpot")
			{
				isTappableObject = true;
			}
			else if(hit.collider.gameObject.name == "cannon")
			{
				isTappableObject = true;
			}
			else if(hit.collider.gameObject.name == "frog")
			{
				isTappableObject = true;
			}
			else if(hit.collider.gameObject.name == "horseScaler")
			{
				isTappableObject = true;
			}
			else
			{
				isTappableObject = false;
			}
		}
		else
		{
			isTappableObject = false;
		}

		return isTappableObject;		
	}
	
	public void SetRocketStrength()
	{
		// Power is copied every frame during play, so a new selection takes effect at once.
		characterController.baseDistanceAmount = rocketSelectionMenu.rocketCollection[rocketSelectionMenu.curRocketIndex].power;	
	}
}
