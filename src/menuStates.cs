/*
 * Runs the title, stage-select and level-select menus through Unity's immediate-mode OnGUI,
 * switching on the static curMenu. Awake creates the helper objects that persist across scenes
 * (once per process) and picks one of three layout sets from the camera aspect. It then loads
 * saved progress into scoreSubController's static arrays and sets the free/full flags. Start
 * handles first-launch setup and refreshes unlocks, and Update scrolls the cloud background and
 * drives touch dragging and snap-back of the stage carousel. OnGUI scales every authored layout
 * value to the screen through the Set*Buttons helpers, which write shared cur* fields, and level
 * buttons hand off to PlayCutscene or LoadThatLevel, which set loadScreen state and load the
 * "loadScreen" scene.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang;

[System.Serializable]
public class menuStates : MonoBehaviour {
	
	//Arrays for the Main Menu
	public screenRatio[] mainMenuSettings;
	public screenRatio[] stageMenuSettings;
	public screenRatio[] levelMenuSettings;
	public screenRatio[] loadScreenSettings;
	public screenRatio[] chickenCounterSettings;
	public GUISkin splashScreeniPhoneGUISkin;
	public GUISkin splashScreeniPadGUISkin;
	public GUISkin menuIphoneGUISkin;
	/// <summary>
	/// menuIpadGUISkin's box background is the cloud texture that OnGUI scrolls behind all three
	/// menus, and Update uses its width to wrap cloudU.
	/// </summary>
	public GUISkin menuIpadGUISkin;
	public GUISkin stageIphoneGUISkin;
	public GUISkin stageIpadGUISkin;
	public GUISkin levelIphoneGUISkin;
	public GUISkin levelIpadGUISkin;
	public GUISkin playGUISkin;
	public GUISkin noGUI;
	
	public GameObject buttonClick;
	public GameObject scoreCleared;
	
	/// <summary>
	/// Textures for the three per-level meta slots: fullSlot marks a slot whose metaScores entry is
	/// true and is also drawn as the chicken counter art.
	/// </summary>
	public Texture emptySlot;
	public Texture fullSlot;
	
	public enum res {small, medium, large};
	/// <summary>
	/// Set in Awake from the camera aspect; when the aspect is not positive it keeps its previous
	/// static value (small on a fresh process).
	/// </summary>
	public static res screen;
	
	//Menus
	public enum menu {main, stageSelect, levelSelect, cutscene};
	/// <summary>
	/// Starts as cutscene so nothing is drawn until Start's first-run call to SwitchToMain; being
	/// static, the current menu survives reloading this scene.
	/// </summary>
	public static menu curMenu = menu.cutscene;
	
	public enum subMenuEnum {main, options, online, share, plus, buy, credits, tutorial, rate, openFeintPrompt, exitWindow};
	public static subMenuEnum curSubMenu = subMenuEnum.main;
	
	public enum levelSelect {stage01, stage02, stage03, stage04};
	public static levelSelect levelSet;
	
	public enum openFeintStartEnum {none, askUser, login, noLogin};
	/// <summary>
	/// none means the stored OpenFeint choice has not yet been read this process; Start replaces it
	/// from PlayerPrefs exactly once.
	/// </summary>
	public static openFeintStartEnum openFeintSetting = openFeintStartEnum.none;
	
	public enum payStates {free, paid, lite};
	/// <summary>
	/// Inspector choice that Awake turns into freeGame and fullGame; lite leaves both flags
	/// untouched.
	/// </summary>
	public payStates purchase;
	
	public static Vector3 dir = Vector3.zero;
	/// <summary>
	/// Start clears this, and PlayCutscene sets it once the movie step has passed.
	/// </summary>
	public static bool cutsceneHasPlayed;
	
	//Items from the persistent object
	public static GameObject thisSoundBox;
	public static GameObject thisMessageBox;
	public static GameObject thisFontConverter;
	public static GameObject thisEtceteraAndroidManager;
	
	//My squirmish with paid vs. free versions
	public static bool fullGame;
	public static bool freeGame;

	public AsyncOperation asyncMain;
	
	//The Array that keeps track of what levels are unlocked
	public static buttonOptions[] levelUnlockStates;
	
	public static messageController messageScript;
	public static OpenFeintController openFeintController;
	/// <summary>
	/// When true as this scene starts, Start plays the "win" movie and PlayCutscene then returns to
	/// stage select instead of loading a level.
	/// </summary>
	public static bool playWinMovie;
	/// <summary>
	/// Sets the scroll content width in OnGUI as Screen.width/2 * (stageAmount + 1); with
	/// Screen.width 1000 that is 3500 pixels.
	/// </summary>
	private int stageAmount = 6;
	/// <summary>
	/// Horizontal offset in pixels of the stage carousel; static, so the last scrolled position is
	/// kept when this scene is loaded again.
	/// </summary>
	public static Vector2 scrollPosition = Vector2.zero;
	private Vector2 stageStartPos;
	private bool isScrolling = false;
	/// <summary>
	/// Stage button width in screen pixels; a drag of more than half of it from the press point
	/// makes OnGUI ignore the stage button release.
	/// </summary>
	private int stageButtonWidth;
	private bool stageIgnoreButton;
	private int stageStartPressX;
	/// <summary>
	/// Shown as "cur/total" in the chicken counter overlay and recomputed by
	/// CalculateChickenCounter for whichever menu is current.
	/// </summary>
	private float chickenCounterTotal;
	private float chickenCounterCur;
	
	public float scrollBackSpeed;
	public float scrollSpeed;
	public Texture2D stageSelectChickens;
	public Texture2D levelWeaselArt;
	public Texture2D backgroundClouds;
	/// <summary>
	/// Horizontal texture-coordinate offset of the cloud background, advanced in Update and used as
	/// the source rect x in DrawTexture.
	/// </summary>
	private float cloudU = 0.0f;
	
	public GameObject soundBox;
	public GameObject messageBox;
	public GameObject openFeintBox;
	public GameObject fontConverter;
	public GameObject etceteraAndroidManager;
	
	/// <summary>
	/// Static so the analytics session start and the switch to the main menu happen only on the
	/// first Start of the process.
	/// </summary>
	private static bool didFirstRun;
	private static int unlockCheatCounter;
	private gameLock gameLockObject;
	
	//Layout values for the current menu
	private float curButtonSizeX;
	private float curButtonSizeY;
	private float curButtonOffsetX;
	private float curButtonOffsetY;
	private float buttonPosX;
	private float buttonPosY;
	private float buttonOffsetX;
	private float buttonOffsetY;
	private float curMetaSizeX;
	private float curMetaSizeY;
	private float curButtonPosBufferX;
	private float curButtonPosBufferY;
	private float curGUIGroupPosX;
	private float curGUIGroupPosY;
	private float curGUIGroupSizeX;
	private float curGUIGroupSizeY;
	private float curMetaScorePosBufferX;
	private float curMetaScorePosBufferY;
	private float curMetaScoreSpacing;
	private int curLayoutIndex;
	private float columnTotal;
	private float rowTotal;
	private int curColumn;
	private int curRow = 1;
	/// <summary>
	/// Reference resolution the authored layout numbers were made for; every value is scaled by
	/// Screen.width/curScreenMaxX or Screen.height/curScreenMaxY.
	/// </summary>
	private float curScreenMaxX;
	private float curScreenMaxY;
	private float curScreenRatio;
	
	/// <summary>
	/// Keys are level actionToRun strings (form "s&lt;stage&gt;lvl&lt;level&gt;") that play an
	/// intro movie before loading; "win" is played from Start when playWinMovie is set.
	/// </summary>
	private Hash movieHash = new Hash() {	
		{"s1lvl1", "RW_Intro.mp4"},
		{"s2lvl1", "Stage2_intro.mp4"},
		{"s3lvl1", "Stage3_intro.mp4"},
		{"s4lvl1", "Stage4_intro.mp4"},
		{"win", "Stage4_gamewin.mp4"},
	};
	
	/// <summary>
	/// Title shown in the level-select story box for the selected stage.
	/// </summary>
	private Hash stageNameHash = new Hash() {
		{menuStates.levelSelect.stage01, "Moonlighting"},
		{menuStates.levelSelect.stage02, "Over Easy"},
		{menuStates.levelSelect.stage03, "Breaking Dawn"},
		{menuStates.levelSelect.stage04, "Sunny Side Up"}
	};
	
	/// <summary>
	/// UI strings looked up by key and converted with ToString; a key missing from the table yields
	/// null, and calling ToString on it throws.
	/// </summary>
	public static Hash stringTable = new Hash() {
		{"rateGameName", "Love Rocket Weasel?"},
		{"ratePrompt", "Give us a 5-star rating to help Weasel save more friends!"},
		{"emailSubject", "Buy this great game!"},
		{"iosEmailText", "I'm playing a great new game called Rocket Weasel. You should download it now!  " + "<a href=\"http://redirect.gamestudio.example/rocketweaselemail2friend.html\">Click here to find Rocket Weasel on the App Store.</a> <p><a href=\"http://www.gamesite.example\"><img src=\"http://www.gamestudio.example/~domains/linkedimages/rocketweasel/RedLogo.jpg\" alt=\"Cool Rocket Weasel Logo\"/></a>"},
		{"androidEmailText", "I'm playing a great new game called Rocket Weasel. You should download it now!  " + "<a href=\"http://redirect.gamestudio.example/rocketweaselrateapp_amazonappstore.html\">Click here to find Rocket Weasel on the Amazon Appstore.</a>"},
		{"newsletterText", "News"},
		{"buyText", "Unlock"},
		{"voteText", "Vote"},
		{"notConnected", "You are not connected to the internet"},
		{"emailNotSetup", "Unable to email.  Check your email settings."},
		{"okText", "OK"},
		{"moreGamesText", "More Games"},
		{"useOpenFeintText", "Do you want to sign into OpenFeint?"},
		{"yes", "Yes"},
		{"no", "No"}
	};
	
	
	/// <summary>
	/// Order matters here: helpers must exist before messageScript is read, the layout set must be
	/// chosen before stageButtonWidth and CalculateChickenCounter index the settings arrays, and
	/// save data must load before the chicken count is made.
	/// </summary>
	public void Awake(){		
		
		// Spawned only when the static handle is empty, and DontDestroyOnLoad keeps each one alive
		// across scene loads, so returning to the menu never stacks copies.
		if(thisSoundBox == null)
			thisSoundBox = (GameObject)Instantiate(soundBox, transform.position, Quaternion.identity);
		
		DontDestroyOnLoad(thisSoundBox);
		
		if(thisMessageBox == null)
			thisMessageBox = (GameObject)Instantiate(messageBox, transform.position, Quaternion.identity);
		
		DontDestroyOnLoad(thisMessageBox);
		
		if(thisFontConverter == null)
			thisFontConverter = (GameObject)Instantiate(fontConverter, transform.position, Quaternion.identity);
		
		DontDestroyOnLoad(thisFontConverter);
		
		if(thisEtceteraAndroidManager == null)
			thisEtceteraAndroidManager = (GameObject)Instantiate(etceteraAndroidManager, transform.position, Quaternion.identity);
		
		DontDestroyOnLoad(thisEtceteraAndroidManager);
		
		// messageScript is needed below to copy the saved friend lock states into its message
		// settings.
		messageScript= thisMessageBox.GetComponent<messageController>();
		if(messageScript == null){print("messageScript is null");}
		
		if(openFeintController == null){
			// Requires a scene object named "OpenFeint" carrying an OpenFeintController; the
			// static reference is looked up only while it is still null.
			GameObject thisOF = GameObject.Find("OpenFeint");
			openFeintController =  thisOF.GetComponent<OpenFeintController>();
			if(openFeintController == null){print("openFeintController is null");} 
		}
	
		
		//Check for screen resolution.  Main menu has custom backgorund imagery for each
		//Check for 3:2. x / y = 1.5
		if(Camera.main.aspect > 0 && Camera.main.aspect <= 1.4){
			screen = res.small;
			curScreenMaxX = 1024;
			curScreenMaxY = 768;
		} else if(Camera.main.aspect > 1.4 && Camera.main.aspect <= 1.6){
			screen = res.medium;
			curScreenMaxX = 960;
			curScreenMaxY = 640;
		} else if(Camera.main.aspect > 1.6){
			screen = res.large;
			curScreenMaxX = 1024;
			curScreenMaxY = 600;
		} else {
			curScreenMaxX = 1024;
			curScreenMaxY = 768;
		}
		
		// Scales the first stage button width to pixels and truncates; for example 300 authored on
		// medium at Screen.width 1920 gives 300*1920/960 = 600, so a drag of more than 300 pixels
		// cancels a press.
		stageButtonWidth = (int)(stageMenuSettings[(int)screen].buttonLayout[0].buttonWidth*Screen.width/curScreenMaxX);
		
		//Load Game Score 
		saveLoad myLoader = new saveLoad();
		savedGameData myData = myLoader.LoadFromFile(myLoader.defaultFilename);
		
		// Saved values replace the static score arrays only when data comes back; otherwise the
		// current values are kept. The friend loop expects friendLock to have at least as many
		// entries as friendMessageSettings.
		if(myData != null){
			scoreSubController.metaScores = myData.metaScores;
			scoreSubController.totalScores = myData.totalScores;
			scoreSubController.levelsComplete = myData.levelsComplete;
			for(int i = 0; i<messageScript.friendMessageSettings.Length; i++){
				messageScript.friendMessageSettings[i].messageLayout[0].secondaryState = myData.friendLock[i];
			}
		}
		//End of Load Game Score
		
		//Check for the full/free game settings
		if(purchase == payStates.free){
			freeGame = true;
		} else if(purchase == payStates.paid){

			//For the free game update, we must make sure that the freegame switch is flipped
			
			freeGame = false;
			if(!fullGame){
				fullGame = true;
			}
		}
		//Check the fake number that says we have bought the game
		if(PlayerPrefs.GetString("PurchasedGame", "nopurchase") == SystemInfo.deviceUniqueIdentifier){
			fullGame = true;
		}
		
		Screen.orientation = ScreenOrientation.AutoRotation;
		
		// On the first run curMenu is still cutscene here, so this takes the stage-select branch
		// and counts across all stages.
		CalculateChickenCounter();
		
		// curLayoutIndex is still 0 at this point on a fresh instance, so this captures the stage
		// 1 level buttons.
		if(levelUnlockStates == null){levelUnlockStates = levelMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings;}
		
		//Prepare the buttons
		isScrolling = false;
		curLayoutIndex = 0;
		
		//Prep the load setup
		loadingScene = false;
		
		// WaitForSeconds in LoadThatLevel runs on scaled time, so a timeScale left at 0 by another
		// scene would stall the load; resetting to 1 avoids that.
		if(Time.timeScale != 1){
			Time.timeScale = 1;
		}
	}

	public void Start(){
		print("isFirstPan: "+cameraMain.isFirstPan + " | hasShownTarget: "+cameraMain.hasShownTarget);
		
		// First launch in this process only: start the analytics session and leave the initial
		// cutscene state for the main menu.
		if(didFirstRun == false){
			didFirstRun = true;
			FlurryAndroid.onStartSession("YOUR_FLURRY_API_KEY");
			SwitchToMain();
		}
		
		if(curMenu == menu.main){
			FlurryAndroid.logEvent("MainMenu", false);
		}
		
		// Run on every load of this scene so levels finished since the last visit show as
		// unlocked.
		UpdateUnlocks();
		
		if(playWinMovie){
			StartCoroutine(PlayCutscene("win"));
		}
		
		//If OpenFeint is set to ask the player what they want to do, bring up the dialog box
		if(openFeintSetting == openFeintStartEnum.none){
			openFeintSetting = (openFeintStartEnum)PlayerPrefs.GetInt("OpenFeint", (int)openFeintStartEnum.askUser);
			if(openFeintSetting == openFeintStartEnum.askUser){
				curMenu = menu.main;
				curSubMenu = subMenuEnum.openFeintPrompt;
			} else if(openFeintSetting == openFeintStartEnum.login){
				OpenFeintController.Init();
			}
		}
		
		// PlayCutscene sets this back to true only after its first yield, so clearing it here does
		// not undo a win movie started just above.
		cutsceneHasPlayed = false;
	}
	
	public void Update(){
		
		if(curMenu == menu.main || curMenu == menu.levelSelect || curMenu == menu.stageSelect){
			// Advances 0.02 texture widths per second on the three menus; the offset is frozen
			// during a cutscene.
			cloudU += Time.deltaTime * 0.02f;
			if (cloudU >= menuIpadGUISkin.box.normal.background.width) {cloudU -= menuIpadGUISkin.box.normal.background.width;}
		}
		
		if(curMenu == menu.stageSelect){
			//Bounce back to a spot, if needed
			if(!isScrolling){
				if(scrollPosition.x > 0 && scrollPosition.x < Screen.width/4){
					scrollPosition.x = Mathf.MoveTowards(scrollPosition.x, Screen.width*0, Time.deltaTime * scrollBackSpeed);
				} else if (scrollPosition.x > Screen.width/4 && scrollPosition.x < Screen.width/4*3){
					scrollPosition.x = Mathf.MoveTowards(scrollPosition.x, Screen.width/2, Time.deltaTime * scrollBackSpeed);
				} else if (scrollPosition.x > Screen.width/4*3 && scrollPosition.x < Screen.width/4*5){
					scrollPosition.x = Mathf.MoveTowards(scrollPosition.x, Screen.width/2*2, Time.deltaTime * scrollBackSpeed);
				} else if (scrollPosition.x > Screen.width/4*5 && scrollPosition.x < Screen.width/4*7){
					scrollPosition.x = Mathf.MoveTowards(scrollPosition.x, Screen.width/2*3, Time.deltaTime * scrollBackSpeed);
				} else if (scrollPosition.x > Screen.width/4*7 && scrollPosition.x < Screen.width/4*9){
					scrollPosition.x = Mathf.MoveTowards(scrollPosition.x, Screen.width/2*4, Time.deltaTime * scrollBackSpeed);
				} else if (scrollPosition.x > Screen.width/4*9 && scrollPosition.x < Screen.width/4*11){
					scrollPosition.x = Mathf.MoveTowards(scrollPosition.x, Screen.width/2*5, Time.deltaTime * scrollBackSpeed);
				} else if (scrollPosition.x > Screen.width/2*11 && scrollPosition.x < Screen.width/2*13){
					scrollPosition.x = Mathf.MoveTowards(scrollPosition.x, Screen.width/2*6, Time.deltaTime * scrollBackSpeed);
				}
			}
			//Touch Stuff
			foreach(var touch in Input.touches){
				// Dragging responds only to a single finger; the phase is read from GetTouch(0)
				// while the position comes from the loop variable, which is the same touch when
				// the count is 1.
				if (Input.touchCount == 1 ){
					//Start Touch
					if(Input.GetTouch(0).phase == TouchPhase.Began){
						isScrolling = true;
						stageStartPos = touch.position;
						stageStartPressX = (int)touch.position.x;
						//Reset to false
						stageIgnoreButton = false;
					}
					//Moving Touch
					if(Input.GetTouch(0).phase == TouchPhase.Moved){
						float delta = 0.0f;
						// Moves by the change since the last frame, not since the press;
						// subtracting it makes a rightward finger move scroll the content left.
						delta = touch.position.x - stageStartPos.x;
						stageStartPos = touch.position;
						//Used to disable the buttons when we scroll
						if(Mathf.Abs(stageStartPressX - touch.position.x) > stageButtonWidth/2){
							stageIgnoreButton = true;
						}
						scrollPosition.x -= delta;
					} else if(Input.GetTouch(0).phase == TouchPhase.Stationary){
						stageStartPos = touch.position;
					} else if(Input.GetTouch(0).phase == TouchPhase.Ended){
						//Release Touch
						isScrolling = false;
					}
				}
			}
		}
		
		if(curMenu != menu.cutscene){
			// Restarts the menu music whenever it has stopped on any menu except the cutscene,
			// which is the state PlayCutscene uses to keep it silent.
			if (!soundController.sounds[(int)soundController.soundsD["bgMenu"]].audio.isPlaying){
				soundController.PlaySound((int)soundController.soundsD["bgMenu"], transform.position);
			}
		}
	}
	
	/// <summary>
	/// Runs over several frames: fade to black, stop the music, play the movie, then either return
	/// to stage select after the win movie or load the requested level.
	/// </summary>
	public IEnumerator PlayCutscene(string levelToLoad){
		
		//Dim the screen
		menu lastMenu = curMenu;
		// Switching to cutscene blanks every OnGUI branch and stops Update from restarting the
		// menu music.
		curMenu = menu.cutscene;
		loadScreen.FlashToBlack();
		// One frame passes so the flash to black is drawn before the movie starts.
		yield return null;
		
		//Stop the main menu theme
		if(soundController.sounds[(int)soundController.soundsD["bgMenu"]].audio.isPlaying){
			soundController.StopSound((int)soundController.soundsD["bgMenu"]);
		}
		
		Screen.orientation = Screen.orientation;
		// An unknown key gives null here, so levelToLoad must be a movieHash key.
		iPhoneUtils.PlayMovie(movieHash[levelToLoad] as string, Color.black, iPhoneMovieControlMode.CancelOnTouch);
		yield return null;
		Screen.orientation = ScreenOrientation.AutoRotation;
		
		//Take action after thte video plays
		if(playWinMovie){
			playWinMovie = false;
			cutsceneHasPlayed = true;
			curMenu = menu.stageSelect;
			loadScreen.curLoadState = loadScreen.loadStates.isFadingIn;
			if(freeGame){
				openFeintController.UnlockAchievement(1440492);
			} else {
				openFeintController.UnlockAchievement(1441482);
			}
		} else {
			// loadingScene makes level buttons ignore taps while the load is pending, and the
			// previous menu is restored so OnGUI keeps drawing behind the fade.
			loadingScene = true;
			cutsceneHasPlayed = true;
			curMenu = lastMenu;
			loadScreen.curLoadState = loadScreen.loadStates.isFadingOutWithImage;
			StartCoroutine(LoadThatLevel(levelToLoad));
		}
	}
	
	/// <summary>
	/// Static so other code can return to the top-level main menu; it also closes any open submenu.
	/// </summary>
	public static void SwitchToMain(){
		curMenu = menu.main;
		curSubMenu = subMenuEnum.main;
	}

	/// <summary>
	/// Recomputes unlocks and the all-stage chicken total, because leaving level select must not
	/// keep that stage's count.
	/// </summary>
	public void SwitchToStageSelect(){
		curMenu = menu.stageSelect;
		UpdateUnlocks();
		CalculateChickenCounter();
	}
	
	/// <summary>
	/// A chicken counts when its metaScores entry [stage, level, slot] is true, with stage and
	/// level starting at 1 and slot at 0 to 2. On level select the total covers only the chosen
	/// stage, with the level count always taken from layout 0; otherwise it covers every stage.
	/// </summary>
	public void CalculateChickenCounter(){
		chickenCounterCur = 0;
		int levelMax;
		int curLevelToCheck;
		int chickenMax = 3;
		int curChickenToCheck;
		if(curMenu == menu.levelSelect){
			levelMax = levelMenuSettings[(int)screen].buttonLayout[0].buttonSettings.Length;
			// For example 12 level buttons give a total of 12*3 = 36 chickens for the selected
			// stage.
			chickenCounterTotal = levelMax*chickenMax;
			
			int curStageCheckedForTotal = 0;
			
			if(levelSet == levelSelect.stage01){
				curStageCheckedForTotal = 1;
			} else if(levelSet == levelSelect.stage02){
				curStageCheckedForTotal = 2;
			} else if(levelSet == levelSelect.stage03){
				curStageCheckedForTotal = 3;
			} else if(levelSet == levelSelect.stage04){
				curStageCheckedForTotal = 4;
			}
			
			//For levelSelect
			for (int curLevel = 1; curLevel <= levelMax; curLevel++){
				curLevelToCheck = curLevel;
				for(int curChicken = 0; curChicken < chickenMax; curChicken++){
					curChickenToCheck = curChicken;
					if((bool)scoreSubController.metaScores.GetValue(curStageCheckedForTotal, curLevelToCheck, curChickenToCheck)){chickenCounterCur +=1;}
				}
			}
			
		} else {
			//For Stage Select
			
			//Subtract 2 to not count the extra buttons.
			levelMax = levelMenuSettings[(int)screen].buttonLayout[0].buttonSettings.Length;
			int stageMax = stageMenuSettings[(int)screen].buttonLayout[0].buttonSettings.Length-2;
			// For example 6 stage buttons give 4 stages, and with 12 levels the total is 4*12*3 =
			// 144.
			chickenCounterTotal = stageMax*levelMax*chickenMax;
			
			int curStageCheckedForTotal;
			
			
			for (int curStage = 1; curStage <= stageMax; curStage++){
				curStageCheckedForTotal = curStage;
				for (int curLevel = 1; curLevel <= levelMax; curLevel++){
					curLevelToCheck = curLevel;
					for(int curChicken = 0; curChicken < chickenMax; curChicken++){
						curChickenToCheck = curChicken;
						//For a simple count of how many chickens we've saved
						if((bool)scoreSubController.metaScores.GetValue(curStageCheckedForTotal, curLevelToCheck, curChickenToCheck)){chickenCounterCur +=1;}
					}
				}
			}
		}
	}
	
	//Function that checks what stages are unlocked
	public void UpdateUnlocks(){
		
		// A local that replaces the field of the same name inside this method; it counts real
		// stages as the stage buttons minus the 2 extra ones.
		int stageAmount = stageMenuSettings[(int)screen].buttonLayout[0].buttonSettings.Length-2; 
		int levelAmount;
		int levelCheck;
		int curLevel;
		int stageMenu;

		for(int i = 1; i <= stageAmount; i++){
			stageMenu = i;
			levelCheck = 0;
			
			// Maps a stage to its level layout block: stage 1 uses 0 and stage n > 1 uses n + 1 (2
			// to 3, 3 to 4, 4 to 5), since blocks 1 and 2 hold the back button and wordmark; OnGUI
			// uses the same mapping.
			if (stageMenu > 1) {levelCheck = 1 + stageMenu;}
			
			levelAmount = levelMenuSettings[(int)screen].buttonLayout[levelCheck].buttonSettings.Length;
			
			for (int j = 1; j <= levelAmount; j++){
				curLevel = j;
				
				//Unlock sequential levels in the stage
				if((bool)scoreSubController.levelsComplete.GetValue(stageMenu, curLevel) || (bool)scoreSubController.levelsComplete.GetValue(stageMenu, curLevel -1)){
					//Unlock the level
					levelMenuSettings[(int)screen].buttonLayout[levelCheck].buttonSettings[curLevel-1].secondaryState = false;
					
					//Unlock the stage
					if(curLevel == levelAmount && stageMenu < 4 && fullGame && (bool)scoreSubController.levelsComplete.GetValue(stageMenu, curLevel)){
						stageMenuSettings[(int)screen].buttonLayout[0].buttonSettings[stageMenu].secondaryState = false;
						openFeintController.UnlockAchievement(1439992);
					}
				} else {
					levelMenuSettings[(int)screen].buttonLayout[levelCheck].buttonSettings[curLevel-1].secondaryState = true;
				}
			}
			//The first button is always unlocked
			levelMenuSettings[(int)screen].buttonLayout[levelCheck].buttonSettings[0].secondaryState = false;
		}
	}
	
	//For positioning stuff in the main menu
	public void SetMainMenuButtons(){
		// Converts the main menu block at curLayoutIndex to pixels; for example an authored width
		// of 200 on medium (960 wide) at Screen.width 1920 becomes 400.
		curButtonSizeX = mainMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonWidth*Screen.width/curScreenMaxX;
		curButtonSizeY = mainMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonHeight*Screen.height/curScreenMaxY;
		curButtonPosBufferX = mainMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonPosBufferX*Screen.width/curScreenMaxX;
		curButtonPosBufferY = mainMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonPosBufferY*Screen.height/curScreenMaxY;
		curGUIGroupPosX = mainMenuSettings[(int)screen].buttonLayout[curLayoutIndex].GUIGroupPosX*Screen.width/curScreenMaxX;
		curGUIGroupPosY = mainMenuSettings[(int)screen].buttonLayout[curLayoutIndex].GUIGroupPosY*Screen.height/curScreenMaxY;
		curGUIGroupSizeX = mainMenuSettings[(int)screen].buttonLayout[curLayoutIndex].GUIGroupSizeX*Screen.width/curScreenMaxX;
		curGUIGroupSizeY = mainMenuSettings[(int)screen].buttonLayout[curLayoutIndex].GUIGroupSizeY*Screen.height/curScreenMaxY;
		
	}
	
	//For Stage Select
	public void SetStageButtons(){
		// Same scaling for the stage select block at curLayoutIndex; OnGUI uses the group position
		// fields as the top-left corner of the back button and wordmark.
		curButtonSizeX = stageMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonWidth*Screen.width/curScreenMaxX;
		curButtonSizeY = stageMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonHeight*Screen.height/curScreenMaxY;
		curButtonPosBufferX = stageMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonPosBufferX*Screen.width/curScreenMaxX;
		curButtonPosBufferY = stageMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonPosBufferY*Screen.height/curScreenMaxY;
		
		curGUIGroupPosX = stageMenuSettings[(int)screen].buttonLayout[curLayoutIndex].GUIGroupPosX*Screen.width/curScreenMaxX;
		curGUIGroupPosY = stageMenuSettings[(int)screen].buttonLayout[curLayoutIndex].GUIGroupPosY*Screen.height/curScreenMaxY;
		curGUIGroupSizeX = stageMenuSettings[(int)screen].buttonLayout[curLayoutIndex].GUIGroupSizeX*Screen.width/curScreenMaxX;
		curGUIGroupSizeY = stageMenuSettings[(int)screen].buttonLayout[curLayoutIndex].GUIGroupSizeY*Screen.height/curScreenMaxY;
	}
	
	//For Level Select
	public void SetLevelButtons(){
		curButtonSizeX = levelMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonWidth*Screen.width/curScreenMaxX;
		curButtonSizeY = levelMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonHeight*Screen.height/curScreenMaxY;
		curButtonPosBufferX = levelMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonPosBufferX*Screen.width/curScreenMaxX;
		curButtonPosBufferY = levelMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonPosBufferY*Screen.height/curScreenMaxY;
		
		curGUIGroupPosX = levelMenuSettings[(int)screen].buttonLayout[curLayoutIndex].GUIGroupPosX*Screen.width/curScreenMaxX;
		curGUIGroupPosY = levelMenuSettings[(int)screen].buttonLayout[curLayoutIndex].GUIGroupPosY*Screen.height/curScreenMaxY;
		curGUIGroupSizeX = levelMenuSettings[(int)screen].buttonLayout[curLayoutIndex].GUIGroupSizeX*Screen.width/curScreenMaxX;
		curGUIGroupSizeY = levelMenuSettings[(int)screen].buttonLayout[curLayoutIndex].GUIGroupSizeY*Screen.height/curScreenMaxY;
		
		// The meta slot sizes and offsets place the three chicken slots under each level button,
		// and the spacing between slots scales with screen width.
		curMetaSizeX = levelMenuSettings[(int)screen].buttonLayout[curLayoutIndex].metaWidth*Screen.width/curScreenMaxX;
		curMetaSizeY = levelMenuSettings[(int)screen].buttonLayout[curLayoutIndex].metaHeight*Screen.height/curScreenMaxY;
		
		curMetaScorePosBufferX = levelMenuSettings[(int)screen].buttonLayout[curLayoutIndex].metaScorePosBufferX*Screen.width/curScreenMaxX;
		curMetaScorePosBufferY = levelMenuSettings[(int)screen].buttonLayout[curLayoutIndex].metaScorePosBufferY*Screen.height/curScreenMaxY;
		
		curMetaScoreSpacing = levelMenuSettings[(int)screen].buttonLayout[curLayoutIndex].metaScoreSpacing*Screen.width/curScreenMaxX;
	}
	
	//For the chicken counter overlay
	public void SetupChickenCounter(){
		// Same scaling for the chicken counter overlay blocks: 0 is the art box, 1 the count label
		// and 2 the extra texture.
		curButtonSizeX = chickenCounterSettings[(int)screen].buttonLayout[curLayoutIndex].buttonWidth*Screen.width/curScreenMaxX;
		curButtonSizeY = chickenCounterSettings[(int)screen].buttonLayout[curLayoutIndex].buttonHeight*Screen.height/curScreenMaxY;
		curButtonPosBufferX = chickenCounterSettings[(int)screen].buttonLayout[curLayoutIndex].buttonPosBufferX*Screen.width/curScreenMaxX;
		curButtonPosBufferY = chickenCounterSettings[(int)screen].buttonLayout[curLayoutIndex].buttonPosBufferY*Screen.height/curScreenMaxY;
		
		curGUIGroupPosX = chickenCounterSettings[(int)screen].buttonLayout[curLayoutIndex].GUIGroupPosX*Screen.width/curScreenMaxX;
		curGUIGroupPosY = chickenCounterSettings[(int)screen].buttonLayout[curLayoutIndex].GUIGroupPosY*Screen.height/curScreenMaxY;
		curGUIGroupSizeX = chickenCounterSettings[(int)screen].buttonLayout[curLayoutIndex].GUIGroupSizeX*Screen.width/curScreenMaxX;
		curGUIGroupSizeY = chickenCounterSettings[(int)screen].buttonLayout[curLayoutIndex].GUIGroupSizeY*Screen.height/curScreenMaxY;
	}
	

	/// <summary>
	/// Runs for every GUI event, not just once per frame, so buttons and layout are rebuilt from
	/// state each time and only one menu branch draws, chosen by curMenu.
	/// </summary>
	public void OnGUI(){
		
		//For the main menu
		if(curMenu == menu.main){
			
			// doRateAppCheck is an instance field that starts true, so the review request is
			// issued on the first main-menu GUI event after each load of this scene.
			if(doRateAppCheck){
				doRateAppCheck = false;
				
				EtceteraAndroid.askForReview( 20, 720, 168, stringTable["rateGameName"].ToString(), stringTable["ratePrompt"].ToString(), "http://www.ign.com" );
			}
			
			// While a submenu is open, this menu goes to depth 10, behind other GUI, and a blank
			// full-screen button drawn first takes the mouse-down, so the menu buttons drawn after
			// it do not respond.
			if(curSubMenu != subMenuEnum.main){
				GUI.depth = 10;
				GUI.skin = null;
				if (GUI.Button(new Rect(0,0,Screen.width,Screen.height),string.Empty)) {print("Screen button");}
			} else {
				GUI.depth = 1;
			}
			
			GUI.skin = menuIpadGUISkin;
			
			//Draw the back of the menu
			if(Event.current.type == EventType.Repaint) {
				// Drawn only on Repaint, because OnGUI also runs for input events; the source rect
				// shifts by cloudU to scroll the clouds.
				Graphics.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), menuIpadGUISkin.box.normal.background, new Rect(cloudU, 0, 1, 1), 0, 0, 0, 0);
			}
			
			// When a gameLock is present and still locked, only the background is drawn this
			// event.
			if(gameLockObject != null){
				if(!gameLockObject.IsUnlocked()){
					return;
				}
			}
			
			
			//Boxes
			//Main Menu logo
			curLayoutIndex = 0;
			
			SetMainMenuButtons();
			GUI.skin = mainMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			if(GUI.Button(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), string.Empty)){
				soundController.PlaySound((int)soundController.soundsD["buttonClick"], transform.position);
				SwitchToStageSelect();
			}
			
			curLayoutIndex = 2;
			SetMainMenuButtons();
			GUI.skin = mainMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			GUI.Box(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), string.Empty);
			
			curLayoutIndex = 3;
			SetMainMenuButtons();
			GUI.skin = mainMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			GUI.Box(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), string.Empty);
			
			//Buttons
			curLayoutIndex = 1;
			SetMainMenuButtons();
			// Layout 1 is the grid of main buttons inside a group. x is group width / columns *
			// column + buffer, so with a 600-wide group and 3 columns, button 4 (column 1) sits at
			// 200 + buffer. curRow is held at 0 in this loop, so y is the buffer alone.
			columnTotal = mainMenuSettings[(int)screen].buttonLayout[curLayoutIndex].column;
			rowTotal = mainMenuSettings[(int)screen].buttonLayout[curLayoutIndex].row;
			
			GUI.BeginGroup(new Rect(curGUIGroupPosX, curGUIGroupPosY, curGUIGroupSizeX, curGUIGroupSizeY));
			
			curRow = 0;
			
			//For loop for main menu buttons
			int mmLoopEnd = mainMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings.Length;
			int mmLoopIncrement = 1;
			if(mmLoopEnd < 0) {mmLoopIncrement = -1;}
			for(int currentButton = 0; currentButton != mmLoopEnd; currentButton += mmLoopIncrement){
				int i = currentButton;
				//Find the coordinates
				curColumn = i % mainMenuSettings[(int)screen].buttonLayout[curLayoutIndex].column;
				
				buttonPosX = curGUIGroupSizeX / columnTotal * curColumn + curButtonPosBufferX;
				buttonPosY = curGUIGroupSizeY / rowTotal * curRow+ curButtonPosBufferY;
				
				// The online button is forced into its secondary state every event, so it is
				// always drawn with optionalGUISkin.
				if(mainMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[i].actionToRun == "online"){
					mainMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[i].secondaryState = true;
				}
				
				if(mainMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[i].secondaryState){
					GUI.skin = mainMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[i].optionalGUISkin;
				} else {
					GUI.skin = mainMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[i].curGUIskin;
				}
				
				if(GUI.Button(new Rect(buttonPosX, buttonPosY, curButtonSizeX, curButtonSizeY), string.Empty)){
					// Dispatches on actionToRun: online opens the dashboard, or starts
					// initialization if that has not happened; options and rate open submenus;
					// email and plus call the helpers below. Any other string does nothing.
					if(mainMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[i].actionToRun == "online"){
						if(OpenFeintController.IsInitialized()){
							openFeintController.ViewDashboard();
						} else {
							OpenFeintController.Init();
						}
					} else if(mainMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[i].actionToRun == "options"){
						curSubMenu = subMenuEnum.options;
					} else if(mainMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[i].actionToRun == "email"){
						DoEmail();
					} else if(mainMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[i].actionToRun == "rate"){
						curSubMenu = subMenuEnum.rate;
					} else if(mainMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[i].actionToRun == "plus"){
						DoMoreGames();
					}
				}
			}
			
			GUI.EndGroup();
		
			// Layout 4 holds the vote button in row 0 and, only when fullGame is false, the buy
			// button in row 1.
			curLayoutIndex = 4;
			SetMainMenuButtons();
			columnTotal = mainMenuSettings[(int)screen].buttonLayout[curLayoutIndex].column;
			rowTotal = mainMenuSettings[(int)screen].buttonLayout[curLayoutIndex].row;
			
			GUI.BeginGroup(new Rect(curGUIGroupPosX, curGUIGroupPosY, curGUIGroupSizeX, curGUIGroupSizeY));
			
			curColumn = 0;
			curRow = 0;
			
			buttonPosX = curGUIGroupSizeX / columnTotal * curColumn + curButtonPosBufferX;
			buttonPosY = curGUIGroupSizeY / rowTotal * curRow+ curButtonPosBufferY;
			
			GUI.skin = mainMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[curRow].curGUIskin;
			
			if(GUI.Button(new Rect(buttonPosX, buttonPosY, curButtonSizeX, curButtonSizeY), stringTable["voteText"].ToString())){
				FlurryAndroid.logEvent("MainMenu:Survey", false);
				EtceteraAndroid.showWebView(stringTable["voteText"].ToString(), "http://redirect.gamestudio.example/rocketweaselnewrocketsurvey.html");
				//Achievement Stuff
				if(freeGame){
					openFeintController.UnlockAchievement(1440382);
				} else {
					openFeintController.UnlockAchievement(1410282);
				}
			}
			if(!fullGame){
				curRow = 1;
				buttonPosX = curGUIGroupSizeX / columnTotal * curColumn + curButtonPosBufferX;
				buttonPosY = curGUIGroupSizeY / rowTotal * curRow+ curButtonPosBufferY;
				GUI.skin = mainMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[curRow].curGUIskin;
				if(GUI.Button(new Rect(buttonPosX, buttonPosY, curButtonSizeX, curButtonSizeY), stringTable["buyText"].ToString())){
					// Opening the buy submenu also resets its flow to the start state.
					if(!fullGame){
						curSubMenu = subMenuEnum.buy;
						subMenuStates.buyState = subMenuStates.buyEnum.start;
						FlurryAndroid.logEvent("MainMenu:Buy", false);
					}
				}
			}
			GUI.EndGroup();
		}
		
		//For the Stage Select Screen
		if(curMenu == menu.stageSelect){
			GUI.skin = menuIpadGUISkin;
			
			//Draw the back of the stage select
			if(Event.current.type == EventType.Repaint) {
				Graphics.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), menuIpadGUISkin.box.normal.background, new Rect(cloudU, 0, 1, 1), 0, 0, 0, 0);
			}
			
			curLayoutIndex = 0;
			// Layout 0 is the carousel of stage buttons; its column and row counts drive the grid
			// math below.
			columnTotal = stageMenuSettings[(int)screen].buttonLayout[curLayoutIndex].column;
			rowTotal = stageMenuSettings[(int)screen].buttonLayout[curLayoutIndex].row;
			
			SetStageButtons();
			
			// The content is wider than the screen, so scrollPosition, which is also moved by
			// touch drags in Update, decides which stages are visible.
			scrollPosition = GUI.BeginScrollView(new Rect(0, 0, Screen.width+20, Screen.height+20), scrollPosition, new Rect(0, 0, Screen.width/2*(stageAmount + 1), Screen.height));
			
			//For loop for stage buttons
			int loopEnd = stageMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings.Length;
			int loopIncrement = 1;
			if(loopEnd < 0) {loopIncrement = -1;}
			for(int currentButton = 0; currentButton != loopEnd; currentButton += loopIncrement){
				int i = currentButton;
				//Find the coordinates
				curColumn = (int)(i % columnTotal + 1);
				if(i > 0 && i%columnTotal == 0 && curRow < rowTotal){curRow++;}
				if(i == 0) {curRow = 1;}
				
				//Was needed because the buttons position 0,0 is the origin point
				buttonOffsetX = curButtonSizeX + curButtonPosBufferX;
				buttonOffsetY = curButtonSizeY + curButtonPosBufferY;
				
				// The button's right edge lands buffer pixels left of column * half-screen:
				// Screen.width 1000, column 2, size 300 and buffer 50 give x = 1000 - 350 = 650.
				buttonPosX = Screen.width/2 * curColumn - buttonOffsetX;
				buttonPosY = Screen.height/2 * curRow - buttonOffsetY;
				
				//Get GUISkin
				GUI.skin = stageMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[i].curGUIskin;
				
				// Locked stages are drawn as a plain box, so they can never be pressed.
				if(stageMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[i].secondaryState){
					GUI.skin = stageMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[i].optionalGUISkin;
					GUI.Box(new Rect(buttonPosX, buttonPosY, curButtonSizeX, curButtonSizeY), string.Empty);
				} else {
					GUI.skin = stageMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[i].curGUIskin;
					
					// A press counts only if the finger did not drag past the stageIgnoreButton
					// threshold set in Update; a levelSelect action opens that stage's levels and
					// recounts chickens for it alone.
					if(GUI.Button(new Rect(buttonPosX, buttonPosY, curButtonSizeX, curButtonSizeY), string.Empty) && !stageMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[i].secondaryState && !stageIgnoreButton){
						soundController.PlaySound((int)soundController.soundsD["buttonClick"], transform.position);
						if(stageMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[i].actionToRun == "levelSelect01"){
							levelSet = levelSelect.stage01;
							curMenu = menu.levelSelect;
							CalculateChickenCounter();
						} else if(stageMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[i].actionToRun == "levelSelect02"){
							levelSet = levelSelect.stage02;
							curMenu = menu.levelSelect;
							CalculateChickenCounter();
						} else if(stageMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[i].actionToRun == "levelSelect03"){
							levelSet = levelSelect.stage03;
							curMenu = menu.levelSelect;
							CalculateChickenCounter();
						} else if(stageMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[i].actionToRun == "levelSelect04"){
							levelSet = levelSelect.stage04;
							curMenu = menu.levelSelect;
							CalculateChickenCounter();
						} else if(stageMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[i].actionToRun == "chooseRocket"){
							FlurryAndroid.logEvent("MainMenu:Stage:Survey", false);
							EtceteraAndroid.showWebView(stringTable["voteText"].ToString(), "http://redirect.gamestudio.example/rocketweaselnewrocketsurvey.html");
						}
					}
				}
			}
			
			GUI.EndScrollView();
			
			//Back Button
			curLayoutIndex = 1;
			SetStageButtons();
			GUI.skin = stageMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			if(GUI.Button(new Rect(curGUIGroupPosX, curGUIGroupPosY, curButtonSizeX, curButtonSizeY), string.Empty)){
				SwitchToMain();
			}
			
			//Wordmark Box
			curLayoutIndex = 2;
			SetStageButtons();
			GUI.skin = stageMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			GUI.Box(new Rect(curGUIGroupPosX, curGUIGroupPosY, curButtonSizeX, curButtonSizeY), string.Empty);
		}
		
		if(curMenu == menu.levelSelect){
			GUI.skin = menuIpadGUISkin;
			
			//Draw the back of the levels select
			if(Event.current.type == EventType.Repaint) {
				Graphics.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), menuIpadGUISkin.box.normal.background, new Rect(cloudU, 0, 1, 1), 0, 0, 0, 0);
			}
			
			// Same stage-to-block mapping as UpdateUnlocks: stage 1 to 0, stages 2 to 4 to blocks
			// 3 to 5.
			if (levelSet == levelSelect.stage01){
				curLayoutIndex = 0;
			} else if (levelSet == levelSelect.stage02){
				curLayoutIndex = 3;
			} else if (levelSet == levelSelect.stage03){
				curLayoutIndex = 4;
			} else if (levelSet == levelSelect.stage04){
				curLayoutIndex = 5;
			}
			
			columnTotal = levelMenuSettings[(int)screen].buttonLayout[curLayoutIndex].column;
			rowTotal = levelMenuSettings[(int)screen].buttonLayout[curLayoutIndex].row;
			
			SetLevelButtons();
			
			// The level grid group starts one sixth of the way down the screen, and its size comes
			// from the selected block.
			GUI.BeginGroup(new Rect(0, Screen.height/6, curGUIGroupSizeX, curGUIGroupSizeY));
			
			int curStage = 0;
			int curLevel = 0;
			
			//For loop for level buttons
			int loopEnd = levelMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings.Length;
			int loopIncrement = 1;
			if(loopEnd < 0) {loopIncrement = -1;}
			for(int currentButton = 0; currentButton != loopEnd; currentButton += loopIncrement){
				int i = currentButton;
				//Find the coordinates
				
				curColumn = (int)(i % columnTotal + 1);
				if(i > 0 && i%columnTotal == 0 && curRow < rowTotal){curRow++;}
				if(i == 0) {curRow = 1;}
				
				//Was needed because the buttons position 0,0 is the origin point
				buttonOffsetX = curButtonPosBufferX + curButtonSizeX;
				buttonOffsetY = curButtonPosBufferY + curButtonSizeY;
				
				// Same right-edge placement as the stage grid, but measured within the group width
				// and height instead of half the screen.
				buttonPosX = curGUIGroupSizeX / columnTotal * curColumn - buttonOffsetX;
				buttonPosY = curGUIGroupSizeY / rowTotal * curRow - buttonOffsetY;
				
				//Check if the level is locked, set the GUI accordingly
				if(levelMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[i].secondaryState){
					GUI.skin = levelMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[i].optionalGUISkin;
					GUI.Box(new Rect(buttonPosX, buttonPosY, curButtonSizeX, curButtonSizeY), string.Empty);
				} else {
					GUI.skin = levelMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[i].curGUIskin;
					
					// Taps are ignored once a load has started, so a level cannot be requested
					// twice.
					if(GUI.Button(new Rect(buttonPosX, buttonPosY, curButtonSizeX, curButtonSizeY), string.Empty) && !loadingScene){
						soundController.PlaySound((int)soundController.soundsD["buttonClick"], transform.position);
						
						//Do the cutscene / loading screen
						if(movieHash.ContainsKey(levelMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[i].actionToRun)){
							loadScreen.curLoadState = loadScreen.loadStates.flashToBlack;
							
							//Stop the main menu theme
							if(soundController.sounds[(int)soundController.soundsD["bgMenu"]].audio.isPlaying){
								soundController.StopSound((int)soundController.soundsD["bgMenu"]);
							}
							StartCoroutine(PlayCutscene(levelMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[i].actionToRun));
						} else {
							//The screen fade
							loadScreen.curLoadState = loadScreen.loadStates.isFadingOutWithImage;
							
							//Stop the main menu theme
							if(soundController.sounds[(int)soundController.soundsD["bgMenu"]].audio.isPlaying){
								soundController.StopSound((int)soundController.soundsD["bgMenu"]);
							}
							StartCoroutine(LoadThatLevel(levelMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[i].actionToRun));
						}
						
					}
					
					
					
					//Meta Stuff
					
					//Find out the level number
					if(levelMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[i].hasMetaSlots){
					
						//Retooled for multi-digit level selects
						//Only works for stages 1-10 .. might work for 1-99
						//Find the area where the number statrs
						int digits = levelMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[i].actionToRun.IndexOf("lvl") - 1;
						int levelStart = levelMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[i].actionToRun.IndexOf("lvl") + 3;
						
						curStage = int.Parse(levelMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[i].actionToRun.Substring(1,digits));

						curLevel = int.Parse(levelMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[i].actionToRun.Substring(levelStart));
					}
					
					//Get the metaScore slot for the stage/level complete
					GUI.skin = levelMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[i].metaScoreGUIskin;
						
					// Three slots are placed like the button, at column edge minus (slot size +
					// buffer), each shifted right by slot * spacing, and each shows fullSlot when
					// its metaScores entry is true.
					for (int j = 0; j < 3; j++){
						int curMetaSlot = j;
						
						//Find the position loop
						float slotX = curMetaSizeX + curMetaScorePosBufferX;
						float slotY = curMetaSizeY + curMetaScorePosBufferY;
													
						float slotPosX = curGUIGroupSizeX / columnTotal * curColumn - slotX;
						float slotPosY = curGUIGroupSizeY / rowTotal * curRow - slotY;
						
						if((bool)scoreSubController.metaScores.GetValue(curStage, curLevel, curMetaSlot)){ 
							GUI.Box(new Rect(slotPosX + curMetaSlot*curMetaScoreSpacing, slotPosY, curMetaSizeX, curMetaSizeY), fullSlot);
						} else {
							GUI.Box(new Rect(slotPosX+ curMetaSlot*curMetaScoreSpacing, slotPosY, curMetaSizeX, curMetaSizeY), emptySlot);
						}
					}
				}
			}
			
			GUI.EndGroup();
			
			//Back Button
			curLayoutIndex = 1;
			SetLevelButtons();
			GUI.skin = levelMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			// Going back recomputes the chicken total across all stages through
			// SwitchToStageSelect.
			if(GUI.Button(new Rect(curGUIGroupPosX, curGUIGroupPosY, curButtonSizeX, curButtonSizeY), string.Empty)){
				SwitchToStageSelect();
			}
			
			//Wordmark Box
			curLayoutIndex = 2;
			SetLevelButtons();
			GUI.skin = levelMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			GUI.Box(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), string.Empty);
		
		
			//Draw the level story box
			curLayoutIndex = 6;
			SetLevelButtons();
			GUI.skin = levelMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			GUI.Label(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), stageNameHash[levelSet].ToString());
			
		}
		
		//Overlay for current chicken count
		if(curMenu == menu.stageSelect || curMenu == menu.levelSelect){
			//Wordmark Box
			curLayoutIndex = 0;
			SetupChickenCounter();
			GUI.skin = chickenCounterSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			GUI.Box(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), string.Empty);
			
			//Text box
			curLayoutIndex = 1;
			SetupChickenCounter();
			GUI.skin = chickenCounterSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			GUI.Label(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), chickenCounterCur.ToString() +"/"+ chickenCounterTotal.ToString());
			
			//The box with no art, just in case there isn't a chicken counter
			curLayoutIndex = 2;
			SetupChickenCounter();
			GUI.skin = noGUI;
			GUI.DrawTexture(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), fullSlot);
		}
	}
	
	/// <summary>
	/// Instance fields reset with each new menuStates, so both flags start fresh each time this
	/// scene loads.
	/// </summary>
	private bool doRateAppCheck = true;
	private bool loadingScene = false;
	
	/// <summary>
	/// Stores the target level and origin on loadScreen for the loading scene to read. If the fade
	/// is not yet fully opaque it starts the fade and waits one second of scaled time, and then it
	/// switches to the "loadScreen" scene.
	/// </summary>
	IEnumerator LoadThatLevel(string levelToLoad){
		//Flag the buttons to be off
		loadingScene = true;
		
		//Prep the loading screen
		loadScreen.lastScene = loadScreen.loadingFrom.mainMenu;
		loadScreen.levelThatIsLoadingStr = levelToLoad;
		
		//Make sure the game doesn't lag from trying to unload the game
		if(loadScreen.loadFadeColor.a < 1){
			print("loadFadeColor: "+loadScreen.loadFadeColor);
			loadScreen.FadeOut();
			yield return new WaitForSeconds(1f);
		}

		Application.LoadLevel("loadScreen");
		
	}
	
	/// <summary>
	/// Logs an analytics event, then opens the Android email composer with no recipient, using the
	/// subject and Android body from stringTable.
	/// </summary>
	public void DoEmail(){
		FlurryAndroid.logEvent("MainMenu:EmailFriends", false);
		EtceteraAndroid.showEmailComposer(string.Empty, stringTable["emailSubject"].ToString(), stringTable["androidEmailText"].ToString(), true);
	}
	
	/// <summary>
	/// Logs an analytics event, then opens a web view titled with the "moreGamesText" string.
	/// </summary>
	public void DoMoreGames(){
		FlurryAndroid.logEvent("MainMenu:MoreGames", false);        EtceteraAndroid.showWebView(stringTable["moreGamesText"].ToString(), "http://redirect.gamestudio.example/rocketweaselmoregamesamazon.html");
	}
}
