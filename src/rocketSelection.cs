using UnityEngine;
using System.Collections;

/// <summary>
/// Rocket selection. Each of these properties are members passed to each element (or slot) in the arracy named rocketCollection which is the collection of rockets.
/// </summary>
[System.Serializable]
public class Rocket
{
        public string name;
        public GameObject[] rocket;
        public GameObject[] particle;
		public float power;
		/// <summary>
		/// Locked rockets are tinted dark and leave rayHitRocket false when the ray hits them.
		/// </summary>
		public bool isLocked;
		public string descriptionStr;
		public rocketAbility ability;
		public GameObject rocketMenuSprites;
		public int stageAquired;
		
		/// <summary>
		/// One rocketAbility is to be assigned per element in the rocketCollection array.
		/// <c>none</c> is the default, such as the traditional rocket.
		/// <c>parachute</c> is the rocket with a parachute ability.
		/// <c>gyro</c> is the gyro rocket.
		/// <c>dart</c> is the dart shaped rocket.
		/// </summary>
		[System.Serializable]
		public enum rocketAbility
		{
			none,
			parachute,
			gyro,
			dart
		}
}

/// <summary>
/// Rocket selection menu.
/// </summary>
[System.Serializable]
public class rocketSelectionMenu : MonoBehaviour 
{
		public Rocket[] rocketCollectionVisible;
		public GameObject rocketMenuSparkly;
		public GameObject rocketMenuBGGlow;
		/// <summary>
		/// Static, so the chosen rocket outlives this component and is used to re-align the wheel
		/// on menu entry.
		/// </summary>
		public static int curRocketIndex;
		public static string curRocketString;
		
		public float radius;
		public GameObject rocketSelectionSprite;
		private GameObject[] rocketSelectionSprites;
		private GameObject rocketWheel;
		private float circumference;
		private float wheelSplit;
		private int wheelSplitDeg;
		
		private Vector3[] circlePlots;
		
		private int curRotationAngle;
		private int targetRotation;
		
		/// <summary>
		/// Hashtable used to associate _name of gameobject (sprite_#) with the index used in rocketCollection (i) (See: PlotPlacesAroundCircle() )
		/// </summary>
		public static Hashtable rocketD= new Hashtable();
		/// <summary>
		/// The static array to be created from rocketCollectionVisible in Awake(). This array is the one used in all related functions and equations to get information from Rocket class.
		/// </summary>
		public static Rocket[] rocketCollection;
		
		private float rocketPanDuration;
		private float rocketStartTime;
		private Vector2 rocketStartPos; 
		private Vector3 rocketOffset;
		
		/// <summary>
		/// Static: one wheel state shared by all instances of this component.
		/// </summary>
		public static rockets wheelState;
		[System.Serializable]
		public enum rockets
		{
				stationary,
				turningLeft,
				turningRight,
				rotating
		}
		/// <summary>
		/// The amount of speed in which the the rocket wheel follows after a touch event.
		/// </summary>
		float rotateSpeed;
		GameObject menuSparkly01;
		GameObject menuSparkly02;
		/// <summary>
		/// The rocketMenu rotation amplitude.
		/// </summary>
		float rotAmp=40;
		/// <summary>
		/// The rocketMenu scale amplitude.
		/// </summary>
		float scaleAmp=3;
		/// <summary>
		/// The rocketMenu rotation frequency.
		/// </summary>
		float rotFreq=0.5f;
		/// <summary>
		/// The rocketMenu scale frequency.
		/// </summary>
		float scaleFreq=0.2f;
		/// <summary>
		/// The rocketMenu rotation speed.
		/// </summary>
		float rotSpeed=1;
		/// <summary>
		/// The rocketMenu scale speed.
		/// </summary>
		float scaleSpeed=0.5f;
		/// <summary>
		/// The x distance between the rocketMenu and the 3D menu camera.
		/// </summary>
		float xMag;
		/// <summary>
		/// The z distance between the rocketMenu and the 3D menu camera.
		/// </summary>
		float zMag;
		/// <summary>
		/// The rocketMenu ray distance.
		/// </summary>
		float rayDist;
		/// <summary>
		/// A boolean value storing whether or not the ray hit an unlocked rocket.
		/// </summary>
		public static bool rayHitRocket;
		/// <summary>
		/// A boolean value storing where or not the wheel is in a rotated state for current rocket.
		/// </summary>
		public static bool rocketCircleRotatedProperly;
		
		public static Vector3 rocketMenuStartRotation;
		Vector2 rocketPanDelta;
		Vector3 lastRotationAngle;
		/// <summary>
		/// Awake this instance;<br />
		/// <list type="number">
			/// <item>
			/// <description>
			/// Initializes static member <c>wheelState</c> to <c>rockets.stationary</c> state.
			/// </description>
			/// </item>
			/// <item>
			/// <description>
			/// Initializes static member <c>rocketCollection</c> to <c>rocketCollectionVisible</c> member (which is an array of Rocket).
			/// </description>
			/// </item>
			/// <item>
			/// <description>
			/// Initializes GameObject <c>menuSparkly01</c> here by creating it from rocketMenuSparkly prefab which is assigned in the editor.   
			/// </description>
			/// </item>
			/// <item>
			/// <description>
			/// Initializes GameObject <c>menuSparkly02</c> here by creating it from rocketMenuBGGlow prefab which is assigned in the editor.  
			/// </description>
			/// </item>
			/// <item>
			/// <description>
			/// Initializes GameObject[] <c>rocketSelectionSprites</c> to the length of array <c>rocketCollection</c> (which is derived from <c>rocketCollectionVisible</c>).   
			/// </description>
			/// </item>
			/// <item>
			/// <description>
			/// Keeps <c>menuSparkly01</c> and <c>menuSparkly02</c> alive across scene loads. The DontDestroyOnLoad() function is used for that.  
			/// </description>
			/// </item>
			/// <item>
			/// <description>
			/// Initializes Vector3[] <c>circlePlots</c> to the length of array <c>rocketCollection</c> (which is derived from <c>rocketCollectionVisible</c>).   
			/// </description>
			/// </item>
			/// <item>
			/// <description>
			/// Initializes circumference here by calling FindCircumference function.   
			/// </description>
			/// </item>
			/// <item>
			/// <description>
			/// Initializes wheelSplit here by calling DivideCircle function.   
			/// </description>
			/// </item>
			/// <item>
			/// <description>
			/// Clears Hashtable <c>rocketD</c>.   
			/// </description>
			/// </item>
			/// <item>
			/// <description>
			/// Initializes the Hashtable <c>rocketD</c> in this area by calling PlotPlacesAroundCircle function.   
			/// </description>
			/// </item>
			/// <item>
			/// <description>
			/// Sets <c>rocketCircleRotatedProperly</c> to false.
			/// </description>
			/// </item>
		/// </list>
		/// 
		/// </summary>
		public void Awake()
		{
				// wheelState in stationary state by default
				wheelState=rocketSelectionMenu.rockets.stationary;
				// Assigns the array reference, so both fields see the same Rocket objects and an
				// isLocked change shows through either.
				rocketCollection=rocketCollectionVisible;

				// menuSpakrly01 for fidget spinning sparkly
				if(menuSparkly01==null)
				{
						// Placed one unit along x from the wheel and turned 180 degrees about y;
						// the glow below also sits one unit further along z.
						menuSparkly01=Instantiate(rocketMenuSparkly,new Vector3(transform.position.x+1,transform.position.y,transform.position.z),Quaternion.Euler(0,180,0)) as GameObject;
				}
				// menuSpakrly02 for bg
				if(menuSparkly02==null)
				{
						menuSparkly02=Instantiate(rocketMenuBGGlow,new Vector3(transform.position.x+1,transform.position.y,transform.position.z+1),Quaternion.Euler(0,180,0)) as GameObject;
				}
				
				// initialize rocketSelectionSprites array
				rocketSelectionSprites=new GameObject[rocketCollection.Length];
				// don't destory menuSparkly01
				DontDestroyOnLoad(menuSparkly01);
				// don't destory menuSparkly02
				DontDestroyOnLoad(menuSparkly02);
				
				// create circlePlots array to the length of collection
				circlePlots=new Vector3[rocketCollection.Length];
				// call FindCircumference function
				FindCircumference();
				// call DivideCircle
				DivideCircle();
				// clear rocketD hashtable
				rocketD.Clear();
				// initialize rocketD
				PlotPlacesAroundCircle();
				// set to false
				rocketCircleRotatedProperly=false;
		}

		public void Start()
		{
				xMag=transform.position.x - gameStates.rocketMenu3DCam.transform.position.x;
				zMag=transform.position.z - gameStates.rocketMenu3DCam.transform.position.z;
				
				// Horizontal distance from the 3D menu camera to the wheel, ignoring y: an offset
				// of 3 in x and 4 in z gives 5.
				rayDist=Mathf.Sqrt(xMag*xMag + zMag*zMag);
		}

		/// <summary>
		/// Update this instance;<br />
		/// <list type="number">
			/// <item>
			/// <description>
			/// Casts a ray forward from the 3D menu camera. If it hits a collider tagged "rocket", the rocket name (<c>curRocketString</c>) and index (<c>curRocketIndex</c>) are stored, and <c>rayHitRocket</c> is set to whether that rocket is unlocked.
			/// </description>
			/// </item>
			/// <item>
			/// <description>
			/// With exactly one touch: when a touch begins while the wheel is placed and stationary, the pan start time and position are recorded; when it moves, a stationary wheel goes to the rotating state; when it ends, a pan wider than a tenth of the screen turns the wheel left or right with a speed taken from the pan, clamped between 50 and 130, otherwise the wheel is stopped.
			/// </description>
			/// </item>
			/// <item>
			/// <description>
			/// If the wheel has not been placed yet, the sprites are tinted (dark when locked, gray otherwise) and the wheel is rotated to the current rocket.
			/// </description>
			/// </item>
			/// <item>
			/// <description>
			/// While in the rocket menu, the menu cameras, sparklies and background sprites are shown, the sparkly swings, and a turning wheel moves one slot towards <c>targetRotation</c>, becoming stationary once it is within 0.1 degrees of it. Outside the rocket menu all of these are hidden.
			/// </description>
			/// </item>
			/// </list>
		/// </summary>
		public void Update()
		{
				// Leaving the menu clears the flag so the next entry re-tints the sprites and
				// re-aligns the wheel to curRocketIndex.
				if(gameStates.gameState!=gameStates.player.rocketMenu && rocketCircleRotatedProperly)
				{
						rocketCircleRotatedProperly=false;
				}
			
				if(gameStates.gameState==gameStates.player.rocketMenu)
				{    
						RaycastHit hit=new RaycastHit();

						// The ray goes along world +z, not the camera's facing, and only reaches
						// as far as the wheel's centre in the xz plane.
						if(Physics.Raycast(gameStates.rocketMenu3DCam.transform.position, Vector3.forward, out hit,rayDist))
						{
								if(hit.collider.tag=="rocket")
								{
										curRocketString=hit.collider.gameObject.name;
										// The sprite's name is looked up in rocketD; a
										// rocket-tagged collider whose object name is not a key
										// there returns null, and unboxing that null to int
										// throws.
										curRocketIndex=((int)rocketD[curRocketString]);
										// rayHitRocket changes only when a rocket-tagged collider
										// is hit; a miss leaves the last value.
										if( rocketCollection[curRocketIndex].isLocked==false)
										{
												rayHitRocket=true;
										}
										else
										{
												rayHitRocket=false;
										}
								}
						}
						
						foreach (Touch touch in Input.touches)
						{
								// Only single-touch input turns the wheel; with one touch,
								// GetTouch(0) and touch are the same finger.
								if (Input.touchCount == 1)
								{
										//Input.touchCount == 1 means there is exactly one touch
										switch (Input.GetTouch(0).phase)
										{
										case TouchPhase.Began:
												// A pan starts only from an aligned, stationary
												// wheel; otherwise rocketStartPos keeps its previous
												// value.
												if(rocketCircleRotatedProperly)
												{
														if( wheelState==rocketSelectionMenu.rockets.stationary)
														{
																rocketPanDuration=0;
																rocketStartTime=Time.time;
																rocketStartPos=touch.position;	
														}
												}
											break;

										case TouchPhase.Moved:
												if( wheelState==rocketSelectionMenu.rockets.stationary)
												{
														// rotating does nothing in the switch below; it only
														// marks a drag in progress so Ended can start a
														// turn.
														wheelState=rocketSelectionMenu.rockets.rotating;
												}
												break;
											
										case TouchPhase.Ended:
												if(rocketCircleRotatedProperly)
												{
														if( wheelState==rocketSelectionMenu.rockets.rotating)
														{
																rocketPanDelta=touch.position-rocketStartPos;
																rocketPanDuration=Time.time-rocketStartTime;
																
																// Integer division: on a 1080-pixel-wide screen a
																// swipe must cover more than 108 pixels.
																if(Mathf .Abs(rocketPanDelta.x)>Screen.width/10)
																{
																		
																		// Flooring the pan time at 0.1 s keeps a
																		// near-instant swipe from dividing by zero or
																		// producing a huge speed.
																		if(rocketPanDuration<0.1f)
																		{
																				rocketPanDuration=0.1f;
																		}
																		// A swipe to the right turns the wheel left, which
																		// lowers its y angle by one slot.
																		if(touch.position.x>rocketStartPos.x)
																		{
																				wheelState=rocketSelectionMenu.rockets.turningLeft;
																				rotateSpeed=Mathf.Abs(rocketPanDelta.x)/rocketPanDuration;
																		}
																		else if(touch.position.x<rocketStartPos.x)
																		{
																				wheelState=rocketSelectionMenu.rockets.turningRight;
																				rotateSpeed=Mathf.Abs(rocketPanDelta.x)/rocketPanDuration;
																		}
																}
																else
																{
																		wheelState=rocketSelectionMenu.rockets.stationary;
																		rocketStartPos=Vector2.zero;
																		rocketPanDelta=Vector2.zero;
																}
																// Pixels per second become degrees per second: 300
																// pixels in 0.5 s gives 600, clamped to 130. A short
																// swipe still clamps the speed left from the
																// previous turn.
																rotateSpeed=Mathf.Clamp(rotateSpeed,50,130);
														}
												}
												break;
										}
								}
						}

						
						if(rocketCircleRotatedProperly==false)
						{
								for(int i=0;i!=rocketCollection.Length;i++)
								{
										if(rocketCollection[i].isLocked)
										{
												// Same tints as in PlotPlacesAroundCircle, so lock
												// changes made since then show on the next menu
												// entry.
												rocketSelectionSprites[i].renderer.material.SetColor("_TintColor", new Color(0.1f,0.1f,0.1f,1));
										}
										else
										{
												rocketSelectionSprites[i].renderer.material.SetColor("_TintColor",Color.gray);
										}
								}
								
								// Aligns the wheel to the stored rocket: with 45 degrees per slot
								// and curRocketIndex 2, the wheel's y is set to 135.
								int wheelAngle=wheelSplitDeg*(curRocketIndex+1);
								Vector3 rAngle=transform.eulerAngles;
								rAngle.y=wheelAngle;
								transform.eulerAngles=rAngle;
								curRotationAngle=(int) transform.eulerAngles.y;
		
								rocketCircleRotatedProperly=true;
						}
				}
						
			if(gameStates.gameState==gameStates.player.rocketMenu)
			{
					if(gameStates.rocketMenu2DCam.active==false)
					{
							gameStates.rocketMenu2DCam.active=true;
					}
				
					if(gameStates.rocketMenu3DCam.active==false)
					{
							gameStates.rocketMenu3DCam.active=true;
					}
				
					if(menuSparkly01.active==false)
					{
							menuSparkly01.SetActiveRecursively(true);
					}
				
					if(menuSparkly02.active==false)
					{
							menuSparkly02.SetActiveRecursively(true);
					}
				
					if(rocketSelectionCamController.menuBGSprite.active==false)
					{
							rocketSelectionCamController.menuBGSprite.active=true;
					}
				
					if(rocketSelectionCamController.menuCloudSprite.active==false)
					{
							rocketSelectionCamController.menuCloudSprite.active=true;
					}
				

						KeepSpritesFrontFacing();
					
					if(gameStates.gameState==gameStates.player.rocketMenu)
					{
							// Swings the sparkly between -40 and 40 degrees about z, one full
							// swing every 2 seconds.
							float swingAngle=(rotAmp * Mathf.Sin(2*Mathf.PI*rotFreq*(Time.time*rotSpeed)));
							Vector3 sparklyTrans=menuSparkly01.transform.eulerAngles;
							sparklyTrans.z=swingAngle;
							menuSparkly01.transform.eulerAngles=sparklyTrans;
					}

			switch (wheelState)
			{
				case rockets.stationary:
					// curRotationAngle follows the wheel only while stationary, so during a turn
					// the target below stays one slot from where the turn began.
					curRotationAngle=(int) transform.eulerAngles.y;
					break;
					
				case rockets.turningLeft:
					// Example: from 30 degrees with 45 per slot the target is -15, wrapped to 345.
					targetRotation=curRotationAngle-wheelSplitDeg;
					if(targetRotation==360)
					{
							targetRotation=0;
					}
					else if(targetRotation < 0)
					{
                          WrapFromBelow0Deg();
					}

					RotateThatWheel();

					if(transform.eulerAngles.y>targetRotation-0.1f && transform.eulerAngles.y<targetRotation+0.1f)
					{
							if(wheelState!=rockets.stationary)
							{
									wheelState=rockets.stationary;
							}
						
					}
					break;
					
				case rockets.turningRight:
						// Example: 330 plus 45 gives 375, wrapped to 15; 315 plus 45 gives 360,
						// stored as 0.
						targetRotation=curRotationAngle+wheelSplitDeg;
						if(targetRotation==360)
						{
								targetRotation=0;
						}
						else if(targetRotation > 360)
						{
                           WrapFromAbove360Deg();
						}
					
					RotateThatWheel();
					if(transform.eulerAngles.y>targetRotation-0.1f && transform.eulerAngles.y<targetRotation+0.1f)
					{
							if(wheelState!=rockets.stationary)
							{
									wheelState=rockets.stationary;
							}
						
					}
					break;
					
				case rockets.rotating:
					break;
			}
					for(int i=0;i!=rocketSelectionSprites.Length;i++)
					{
							if(rocketSelectionSprites[i].active==false)
							{
									rocketSelectionSprites[i].active=true;
							}
					}
			}
			else if(gameStates.gameState!=gameStates.player.rocketMenu)
			{
					if(gameStates.rocketMenu2DCam.active==true)
					{
							gameStates.rocketMenu2DCam.active=false;
					}
				
					if(gameStates.rocketMenu3DCam.active==true)
					{
							gameStates.rocketMenu3DCam.active=false;
					}
				
					if(menuSparkly01.active==true)
					{
							menuSparkly01.SetActiveRecursively(false);
					}
				
					if(menuSparkly02.active==true)
					{
							menuSparkly02.SetActiveRecursively(false);
					}
				
					if(rocketSelectionCamController.menuBGSprite.active==true)
					{
							rocketSelectionCamController.menuBGSprite.active=false;
					}
				
					if(rocketSelectionCamController.menuCloudSprite.active==true)
					{
							rocketSelectionCamController.menuCloudSprite.active=false;
					}
				
					for(int i=0;i!=rocketSelectionSprites.Length;i++)
					{
							if(rocketSelectionSprites[i].active==true)
							{
									rocketSelectionSprites[i].active=false;
							}
					}
			}
		}
		
		/// <summary>
		/// Wraps from above 360 degrees. eg: rotation goes past 360 and is wrapped back towards zero. 
		/// (eg: 360-360= 0)
		/// </summary>
		public void WrapFromAbove360Deg()
		{
				// 375 gives 15; this holds for targets from 360 to 720.
				targetRotation=Mathf.Abs(360-targetRotation);
		}
		
		/// <summary>
		/// Wraps from below zero. 
		/// (eg: 360-|targetRotation|, where targetRotation=-30, gives 330)
		/// </summary>
		public void WrapFromBelow0Deg()
		{
				// -15 gives 345; this holds for targets from -360 to 0.
				targetRotation=360-Mathf.Abs(targetRotation);
		}
		
		/// <summary>
		/// Rotates the wheel about the y axis towards targetRotation at rotateSpeed degrees per second.
		/// </summary>
		public void RotateThatWheel()
		{		
				// MoveTowardsAngle takes the shorter way round across 0/360; at 130 degrees per
				// second and 60 frames per second a step is about 2.2 degrees. Building the
				// rotation from Vector3.up sets x and z to zero on every call.
				transform.eulerAngles=(Vector3.up * Mathf.MoveTowardsAngle(transform.eulerAngles.y,targetRotation,Time.deltaTime*rotateSpeed));
		}

		
		/// <summary>
		/// Finds the circumference.
		/// </summary>
		public void FindCircumference()
		{
				circumference=(2* Mathf.PI *radius);
		}
		
		/// <summary>
		/// Divides the circle, cuts up the rotation by wheelSplit (in radians) and wheelSplitDeg (in degrees).
		/// </summary>
		public void DivideCircle()
		{
				wheelSplit=2* Mathf.PI/ rocketCollection.Length;
				// Integer division: 8 rockets give 45 degrees per slot, 7 give 51 and the
				// remainder is dropped. An empty rocketCollection throws here.
				wheelSplitDeg=360/ rocketCollection.Length;
		}
		
		/// <summary>
		/// Plots the places around circle.<br>
		/// - Sets <c>circlePlots[i]</c> to this object's position offset by the radius times the cosine (x) and sine (z) of <c>wheelSplit</c> * i.<br>
		/// - Instantiates the rocket's <c>rocketMenuSprites</c> prefab at that position with a euler rotation of y=180, z=55 and parents it to this instance.<br>
		/// - Tints the sprite dark if <c>rocketCollection[i].isLocked</c> is true, and gray otherwise.<br>
		/// - Adds the sprite's name and index i to Hashtable <c>rocketD</c>.<br>
		/// - Lastly, sets the sprite inactive.
		/// </summary>
		public void PlotPlacesAroundCircle()
		{
				for(int i=0;i!=rocketSelectionSprites.Length;i+=1)
				{
						// Cos and Sin take radians: with 6 rockets, wheelSplit is 1.047, which is
						// 60 degrees per slot, whatever the radius.
						circlePlots[i].x=this.transform.position.x + radius*Mathf.Cos(wheelSplit*i) ;
						circlePlots[i].y=this.transform.position.y;
						circlePlots[i].z=this.transform.position.z + radius*Mathf.Sin(wheelSplit*i) ;
						rocketSelectionSprites[i]=Instantiate(rocketCollection[i].rocketMenuSprites, circlePlots[i],Quaternion.Euler(0,180, 55)) as GameObject;
						// Parenting makes the sprites turn with the wheel; setting
						// transform.parent keeps their world position.
						rocketSelectionSprites[i].transform.parent=this.gameObject.transform;

						if(rocketCollection[i].isLocked)
						{
								rocketSelectionSprites[i].renderer.material.SetColor("_TintColor", new Color(0.1f,0.1f,0.1f,1));
						}
						else
						{
								rocketSelectionSprites[i].renderer.material.SetColor("_TintColor",Color.gray);
						}
						// Keys are the instantiated sprite names, so every rocketMenuSprites
						// prefab must yield a distinct name; Hashtable.Add throws on a duplicate
						// key.
						rocketD.Add(rocketSelectionSprites[i].name,i);
						// Sprites start hidden; Update shows them only in the rocket menu.
						rocketSelectionSprites[i].active=false;
				}
		}
		
		/// <summary>
		/// Keeps the sprites front facing. Sets the y euler angle of every sprite to 180 degrees.
		/// </summary>
		public void KeepSpritesFrontFacing()
		{
				for(int i=0;i!=rocketSelectionSprites.Length;i+=1)
				{
						// The wheel's turning changes each child's world y, so it is reset to 180
						// every frame to keep the sprites' facing fixed while the wheel turns.
						Vector3 angle=rocketSelectionSprites[i].transform.eulerAngles;
						angle.y=180;
						rocketSelectionSprites[i].transform.eulerAngles=angle;
				}
		}
}
