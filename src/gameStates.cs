/*
 * Runs the in-level state machine and its immediate-mode menus. Update reads the shared static
 * gameState each frame to set Time.timeScale, start the win countdown, reload the level on losing,
 * manage music and read touch input, while OnGUI draws the play buttons, pause menu or win screen
 * for the same state. Button clicks either change gameState or start LoadThatScene, which fades
 * out and routes every level change through the loadScreen scene. Each menu group is drawn in the
 * same order: set curLayoutIndex, call one Set*MenuButtons method to fill the shared size fields,
 * then run the layout loop that reads them. Awake picks the reference resolution those methods
 * scale against and creates the persistent rocket wheel, cameras and message box.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scene-level controller. Its static fields are reachable without an instance and keep their
/// values across scene loads, so Awake resets the per-level ones.
/// </summary>
[System.Serializable]
public class gameStates : MonoBehaviour
{
	/// <summary>
	/// Current state for the whole game. Awake resets it to start on every scene load, and both
	/// Update and OnGUI branch on it each frame.
	/// </summary>
	public static player gameState;

	public static bool isPaused;

	public static bool youWon;

	/// <summary>
	/// States handled by Update's else-if chain. Of these, rocketMenu only sets timeScale to 1
	/// here.
	/// </summary>
	public enum player
	{
		start,
		play,
		win,
		lose,
		pause,
		rocketMenu,
	};

	public enum playModes
	{
		distance,
		speed,
		editor,
	};

	public enum props
	{
		hay,
		paddleWheel,
		pitchfork,
		rotatingRoost,
		rubber
	};

	/// <summary>
	/// Per-scene flags so the lose sound and the win music each play once. Awake clears both.
	/// </summary>
	bool hasPlayedLoseSound;
	bool hasPlayedWinMenuMusic;

	/// <summary>
	/// Update maps this to playModeStr each frame.
	/// </summary>
	[System.NonSerialized]
	public static playModes playMode;

	/// <summary>
	/// Static, so the instances made in the first Awake survive scene changes together with
	/// DontDestroyOnLoad and are not created again.
	/// </summary>
	public static GameObject rocketWheel;
	public static GameObject rocketMenu3DCam;
	public static GameObject rocketMenu2DCam;

	/// <summary>
	/// Prefabs instantiated once into the static fields above.
	/// </summary>
	public GameObject rocketSelectionWheel;
	public GameObject rocketMenu3DGUICam;
	public GameObject rocketMenu2DGUICam;

	public GameObject messageCenter;

	GameObject makeThisObj;

	/// <summary>
	/// Indexed by (int)menuStates.screen, then buttonLayout by curLayoutIndex. Each array needs an
	/// entry for every screen size Awake can pick.
	/// </summary>
	public screenRatio[] pauseMenuSettings;
	public screenRatio[] winMenuSettings;
	public screenRatio[] loseMenuSettings;
	public screenRatio[] inGameButtonSettings;

	public GUISkin noGUI;

	public GUISkin pauseSkin;
	public GUISkin pauseMenuIpadGUISkin;
	public GUISkin levelNumberText;

	public Texture2D nextlevel;
	public Texture2D full;
	public Texture2D empty;
	public Texture2D restartButton;
	public Texture2D mainMenuButton;
	public Texture2D rocketMenuButton;

	public static bool shouldShowLoadingScreen;

	public GUISkin backButton;

	static public messageController messageScript;

	/// <summary>
	/// Set by CountdownToWin. It gates the win music, the win timer and all win-screen drawing.
	/// </summary>
	public static bool showWinScreen;

	public static float inGameGUISizeX;
	public static float inGameGUISizeY;

	public AsyncOperation async;

	public static int curLevelNumber;

	string playModeStr;
	string swipeEffectStr;
	string baseChargeAmountStr;
	string baseDistanceAmountStr;
	string curLevelStr;

	float loseCount, loseTime = 1;

	/// <summary>
	/// Horizontal scroll offset for help. Update subtracts each swipe's x movement from it.
	/// </summary>
	private Vector2 scrollPositionInGame = Vector2.zero;
	private float scrollCounter;
	private float scrollPadding = 50;

	private bool timeToUpsell;

	private Vector2 touchStartPos;

	private bool isScrolling;

	/// <summary>
	/// Scratch layout values in screen pixels. Each Set*MenuButtons call overwrites them and the
	/// drawing loop that follows reads them, so they only ever hold the most recently selected
	/// layout.
	/// </summary>
	private float curButtonSizeX;
	private float curButtonSizeY;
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
	/// <summary>
	/// Selects which buttonLayout entry the Set*MenuButtons methods read. OnGUI sets it before
	/// every call.
	/// </summary>
	private int curLayoutIndex;
	private float columnTotal;
	private float rowTotal;
	private int curColumn;
	/// <summary>
	/// Row counter shared by all the grid loops. Each loop resets it to 1 at i == 0.
	/// </summary>
	private int curRow = 1;
	/// <summary>
	/// Reference resolution chosen in Awake. Authored layout values are in these units and are
	/// scaled by the screen size divided by these values.
	/// </summary>
	private float curScreenMaxX;
	private float curScreenMaxY;
	private float curScreenRatio;

	private messageScreenRatio[] inGameHelp;

	private bool showLoseScreen;
	private float timeTotal;
	private float curTime;

	/// <summary>
	/// Enables the help swipe handling in Update. Leaving the pause menu through a tap clears it.
	/// </summary>
	private static bool help;
	private bool exitPauseMenu;

	/// <summary>
	/// Seconds since the win screen appeared, advanced in Update. OnGUI reveals each part at a
	/// multiple of winScreenDelay.
	/// </summary>
	private float winScreenTime;
	private readonly float winScreenDelay = 0.5f;
	private bool startedWinCountdown;
	/// <summary>
	/// Counts winPop plays so each reveal step sounds once. It is 0 before the meta slots, then 1
	/// to 3 for the score rows and 4 for the highscore.
	/// </summary>
	private int winScreenSound;

	/// <summary>
	/// The pause side panel is Screen.width divided by this, and taps right of that edge close the
	/// menu. At 1024 wide the edge is about 227.6.
	/// </summary>
	private float pauseMenuDivisor = 4.5f;

	/// <summary>
	/// Label prefixes for the level and highscore lines on the pause screen.
	/// </summary>
	private Boo.Lang.Hash stringTable = new Boo.Lang.Hash { { "level", "Level " }, { "highscore", "Highscore: " } };

	/// <summary>
	/// One flag per tutorial slide. OnGUI sets every entry to true on each call.
	/// </summary>
	public static bool[] hasShownTutorialSlide = new bool[5];

	/// <summary>
	/// Picks a screen-size bucket and its reference resolution from the main camera's aspect. A
	/// 16:9 aspect (about 1.78) falls into the large bucket at 800x480, and 3:2 (1.5) into medium
	/// at 960x640. An aspect of zero or less keeps 1024x768 and leaves menuStates.screen unchanged.
	/// Camera.main must exist when this runs.
	/// </summary>
	public void Awake()
	{
		if (Camera.main.aspect > 0 && Camera.main.aspect <= 1.4)
		{
			//4:3 ratio
			menuStates.screen = menuStates.res.small;
			/*1024X768*/
			curScreenMaxX = 1024;
			curScreenMaxY = 768;
		}
		else if (Camera.main.aspect > 1.4 && Camera.main.aspect <= 1.6)
		{
			//16:10 ratio
			menuStates.screen = menuStates.res.medium;
			/*960X640*/
			curScreenMaxX = 960;
			curScreenMaxY = 640;
		}
		else if (Camera.main.aspect > 1.6)
		{
			//5:3 ratio
			menuStates.screen = menuStates.res.large;
			/*800X480*/
			curScreenMaxX = 800;
			curScreenMaxY = 480;
		}
		else
		{
			curScreenMaxX = 1024;
			curScreenMaxY = 768;
		}
		
		// The static references persist across scenes, so only the first scene's Awake
		// instantiates these objects and later scenes reuse them.
		if(rocketWheel == null)
		{
			//make the selection wheel with the camera and store the instances of these item
			//so we don't have to find them every time we touch the rocket selection wheel GUI button
			rocketWheel = Instantiate(rocketSelectionWheel, new Vector3(transform.position.x - 1, transform.position.y, transform.position.z), Quaternion.identity) as GameObject;
			print ("rocketUnlock: " + rocketSelectionMenu.rocketCollection[1].isLocked);
			
			rocketMenu2DCam = Instantiate(rocketMenu2DGUICam, new Vector3(transform.position.x, transform.position.y, transform.position.z-20), Quaternion.identity) as GameObject;
			rocketMenu3DCam = Instantiate(rocketMenu3DGUICam, new Vector3(transform.position.x, transform.position.y, transform.position.z-20), Quaternion.identity) as GameObject;
		}
		
		
		// The message box is likewise created once and reused by later scenes.
		if(menuStates.thisMessageBox == null)
			menuStates.thisMessageBox = Instantiate(messageCenter, transform.position, Quaternion.identity) as GameObject;

		
		// Called on every load, including for objects made in an earlier scene, so each one stays
		// alive through the next level change.
		DontDestroyOnLoad(menuStates.thisMessageBox);
		DontDestroyOnLoad(rocketWheel);
		DontDestroyOnLoad(rocketMenu2DCam);
		DontDestroyOnLoad(rocketMenu3DCam);
		
		// These resets are needed because the static flags still hold values from the previous
		// level.
		youWon = false;
		
		gameState = player.start;
		hasPlayedLoseSound = false;
		hasPlayedWinMenuMusic = false;
		
		loseCount = 0;

		shouldShowLoadingScreen = false;
		showWinScreen = false;
		showLoseScreen = true;
		startedWinCountdown = false;

		
		// messageScript is static and is fetched again on each load from the persistent message
		// box.
		messageScript = menuStates.thisMessageBox.GetComponent<messageController>();
		if(messageScript == null)
			print ("messageScript is null");
		
		
		curLayoutIndex = 1;//fake out the system
		int muteButton = 0;
		// Finds the last button in pause layout 1 whose action is "sound". If there is none,
		// muteButton stays 0.
		for(int i = 0; i < pauseMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings.Length; i++)
		{
			if(pauseMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[i].actionToRun == "sound")
				muteButton = i;
		}
	}
	
	
	/// <summary>
	/// Logs one analytics event per scene load, tagged with the scene name.
	/// </summary>
	public void Start()
	{
		FlurryAndroid.logEvent("Loaded:" + Application.loadedLevelName, false);
	}


	/// <summary>
	/// Each frame it applies the time scale for the state, drives the win countdown and the lose
	/// reload, and manages music. It also reads touch input for the help scroll and the pause
	/// dismiss, and refreshes the display strings.
	/// </summary>
	public void Update()
	{
		if(gameState == player.start)
		{
			Time.timeScale = 1;
		}
		else if(gameState == player.pause && loadScreen.curLoadState == loadScreen.loadStates.isIdle)
		{
			Time.timeScale = 0;
		}
		else if(gameState == player.pause && loadScreen.curLoadState != loadScreen.loadStates.isIdle)
		{
			// Menu buttons set a non-idle load state before starting LoadThatScene, so time keeps
			// running even while paused. Its one-second WaitForSeconds counts scaled time and
			// would not complete at timeScale 0.
			Time.timeScale = 1;
			
		}
		else if(gameState == player.play)
		{
			Time.timeScale = 1;
		}
		else if(gameState == player.win)
		{
			// Starts the three-second countdown once. startedWinCountdown stays true for the rest
			// of the scene, since only Awake resets it.
			if(!showWinScreen && !startedWinCountdown)
			{
				StartCoroutine(CountdownToWin());
				startedWinCountdown = true;
			}

			
		
			if(showWinScreen) //wait for the count down
			{
				// After the countdown, plays the win music once, and only if it is not already
				// playing.
				if(!soundController.sounds[(int)soundController.soundsD["winLevelCombined"]].audio.isPlaying && !hasPlayedWinMenuMusic)
				{
					soundController.PlaySound((int)soundController.soundsD["winLevelCombined"], transform.position);
					hasPlayedWinMenuMusic = true;
				}
			}

			// The timer starts at 0 when CountdownToWin sets showWinScreen, and it drives the
			// staggered reveal in OnGUI.
			if(showWinScreen)
				winScreenTime += Time.deltaTime;
		}
		else if(gameState == player.lose || characterController.collidedWith == characterController.objectHit.harmful || characterController.collidedWith == characterController.objectHit.killVolume)
		{
			// The start, pause, play and win branches come first, so the collision checks here
			// only take effect while the state is lose or rocketMenu. Each frame this requests a
			// reset fade of the current level, then reloads it once the fade colour's alpha is
			// exactly 1.
			loadScreen.levelThatIsLoadingInt = Application.loadedLevel;
			loadScreen.curLoadState = loadScreen.loadStates.isFadingOutReset;
			
			if(loadScreen.loadFadeColor.a == 1)
			{
				Application.LoadLevel(Application.loadedLevel);
			}
		}
		else if(gameState == player.rocketMenu)
			Time.timeScale = 1;


		
		if(gameState == player.play)
		{
			// Restarts the background music whenever it stops during play, except while a level is
			// loading.
			if(!soundController.sounds[(int)soundController.soundsD["bgMusic"]].audio.isPlaying && !Application.isLoadingLevel)
				soundController.PlaySound((int)soundController.soundsD["bgMusic"], transform.position);
		}
		
		
		if(gameState == player.play)
		{
			// Keeps the music source at this object's position.
			if(soundController.sounds[(int)soundController.soundsD["bgMusic"]].audio.isPlaying)
				soundController.sounds[(int)soundController.soundsD["bgMusic"]].transform.position = transform.position;
		}
		
		
		if(gameState == player.lose)
		{
			// hasPlayedLoseSound limits the lose sound to once per scene load. Background music is stopped
			// first so the two do not overlap.
			if(!soundController.sounds[(int)soundController.soundsD["loseSound"]].audio.isPlaying && !hasPlayedLoseSound 
				&& !Application.isLoadingLevel)
			{
				soundController.StopSound((int)soundController.soundsD["bgMusic"]);
				soundController.sounds[(int)soundController.soundsD["loseSound"]].transform.position = transform.position;
				soundController.PlaySound((int)soundController.soundsD["loseSound"], transform.position);
				hasPlayedLoseSound = true;
			}
		}
		
		
		if(help)
		{
			// Only single-touch input scrolls, and with one touch GetTouch(0) and the loop
			// variable are the same touch. A move from x 300 to 340 gives swipeAmount 40 and
			// scrolls back by 40. The start point is reset on every moved or stationary frame, so
			// each step counts only new movement.
			foreach (Touch touch in Input.touches)
			{
				if(Input.touchCount == 1)
				{
					//Handiling Touch Begin
					if (Input.GetTouch(0).phase == TouchPhase.Began)
					{
						isScrolling = true;
						touchStartPos = touch.position;
					}
					//Handling Touch Press
					else if (Input.GetTouch(0).phase == TouchPhase.Moved)
					{
						float swipeAmount = touch.position.x - touchStartPos.x;
						touchStartPos = touch.position;
						scrollPositionInGame.x -= swipeAmount;
					}
					//Handling TouchStationary
					else if (Input.GetTouch(0).phase == TouchPhase.Stationary)
					{
						touchStartPos = touch.position;
					}
					//Handling Touch End
					else if (Input.GetTouch(0).phase == TouchPhase.Ended)
					{
						isScrolling = false;
					}
				}
			}
		}
		
		if(gameState == player.pause)
		{
			// A touch ending right of the panel edge requests an exit. OnGUI applies the request
			// on its next pass.
			if(Input.touchCount == 1)
				if (Input.GetTouch(0).phase == TouchPhase.Ended)
			if(Input.touches[0].position.x > Screen.width / pauseMenuDivisor)
			{
				exitPauseMenu = true;
			}
			
			// On desktop platforms with no touches, a left mouse press right of the same edge does
			// the same.
			if(Input.touchCount == 0)
			{
				if(((Application.platform == RuntimePlatform.WindowsEditor) || (Application.platform == RuntimePlatform.WindowsPlayer) 
					|| (Application.platform == RuntimePlatform.OSXEditor) || (Application.platform == RuntimePlatform.OSXPlayer)))
					if(Input.GetMouseButtonDown(0))
						if(Input.mousePosition.x > Screen.width / pauseMenuDivisor)
							exitPauseMenu = true;
			}
		}
		
		// Display strings are refreshed every frame. An unmatched playMode keeps the previous
		// string.
		if(playMode == playModes.editor)
			playModeStr = "Editor Mode";
		else if(playMode == playModes.distance)
			playModeStr = "Flick Distance";
		else if(playMode == playModes.speed)
			playModeStr = "Flick Speed";
		
		swipeEffectStr = characterController.swipe.ToString();
	}
	
	/// <summary>
	/// Waits three seconds of scaled time, then shows the win screen. It also resets the reveal
	/// timer and the sound counter, so OnGUI starts the sequence from the beginning.
	/// </summary>
	public IEnumerator CountdownToWin()
	{
		yield return new WaitForSeconds(3);
		showWinScreen = true;
		winScreenTime = 0;
		winScreenSound = 0;
	}
	
	/// <summary>
	/// Routes every level change through the loadScreen scene. It records the target build index
	/// and origin for the loader, stops the win music, starts the fade, and loads loadScreen after
	/// one second of scaled time. Callers set loadScreen.curLoadState first to choose the fade
	/// style.
	/// </summary>
	IEnumerator LoadThatScene(int levelToLoad)
	{
		loadScreen.levelThatIsLoadingInt = levelToLoad;
		loadScreen.lastScene = loadScreen.loadingFrom.levels;

		
		//stop the win sound so it doesn't overpower the menu music
		if(soundController.sounds[(int)soundController.soundsD["winLevelCombined"]].audio.isPlaying)
			soundController.StopSound((int)soundController.soundsD["winLevelCombined"]);
		
		loadScreen.FadeOut();
		yield return new WaitForSeconds(1);
		Application.LoadLevel("loadScreen");
	}
	
	
	/// <summary>
	/// Scrolls the menu one stage ahead. Screen.width / 2 is integer division, so at 1025 wide it
	/// adds 512.
	/// </summary>
	public void AdvanceStageButtonToNextStage()
	{
		//advance the x position by half a screen
		menuStates.scrollPosition.x += Screen.width/2;
	}
	
	/// <summary>
	/// Draws the GUI for the current state on each GUI event. All layout math reruns on every call,
	/// so button positions follow any change in screen size.
	/// </summary>
	public void OnGUI()
	{
		if(gameState == player.play)
		{
			// Uses layout 0 of the in-game settings. inGameGUISize records a touch area two
			// buttons wide and one button high.
			curLayoutIndex = 0;
			SetInGameMenuButtons();
			//make the in game button sizes for touch detection
			if(inGameGUISizeX != curButtonSizeX * 2) inGameGUISizeX = curButtonSizeX * 2;
			if(inGameGUISizeY != curButtonSizeY) inGameGUISizeY = curButtonSizeY;
			columnTotal = inGameButtonSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].column;
			
			rowTotal = inGameButtonSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].row;
			
			GUI.BeginGroup(new Rect(curGUIGroupPosX, curGUIGroupPosY, curGUIGroupSizeX, curGUIGroupSizeY));
			
			for (int i = 0; i < inGameButtonSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings.Length; i++)
			{
				// Grid placement: with 2 columns, i = 0, 1, 2 give columns 1, 2, 1, and the row
				// grows at i = 2 unless it is already at rowTotal. For a group width of 400, a
				// button of 80 and a buffer of 10, column 1 sits at 200 - 90 = 110 and column 2 at
				// 310.
				curColumn = (int)(i % columnTotal + 1);
				if(i > 0 && i % columnTotal == 0 && !(curRow >= rowTotal)) curRow += 1;
				if (i == 0) curRow = 1;
				buttonOffsetX = curButtonSizeX + curButtonPosBufferX;
				buttonOffsetY = curButtonSizeY + curButtonPosBufferY;
				buttonPosX = curGUIGroupSizeX / columnTotal * curColumn - buttonOffsetX;
				buttonPosY = curGUIGroupSizeY / rowTotal * curRow - buttonOffsetY;
				
				
				GUI.skin = inGameButtonSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[i].curGUIskin;
				
				
				// The rocket menu button is identified by comparing skins by reference with entry
				// 2. The layout therefore needs at least three entries, and any button sharing
				// that skin is handled here. Outside preflight it is not drawn at all.
				if(GUI.skin == inGameButtonSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[2].curGUIskin)
				{
					//the rocket menu button only shows and responds during preflight
					if(characterController.curAction == characterController.action.preflight)
					{
						if(GUI.Button(new Rect(buttonPosX, buttonPosY, curButtonSizeX, curButtonSizeY), string.Empty))
						{
							if(inGameButtonSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[i].actionToRun == "rocketMenu")
							{
								gameState = player.rocketMenu;
								FlurryAndroid.logEvent("Game:Rocket", false);
								// The wheel already exists from Awake, so it only needs
								// activating.
								rocketWheel.active = true;
							}
						}
						
					}
				}
				else
				{
					if(GUI.Button(new Rect(buttonPosX, buttonPosY, curButtonSizeX, curButtonSizeY), string.Empty))
					{
						if(inGameButtonSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[i].actionToRun == "pause")
						{
							//the in-game buttons are only drawn during play, so the pause button only ever pauses
							if(gameState == player.pause)
							{
								gameState = player.play;
							}
							else if(gameState == player.play)
							{
								gameState = player.pause;
								exitPauseMenu = false;
								FlurryAndroid.logEvent("Game:Pause", false);
							}
						}
						else if(inGameButtonSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[i].actionToRun == "restart")
						{
							// Restart reloads the current build index through the load screen
							// using the no-image fade.
							FlurryAndroid.logEvent("Game:Restart", false);
							loadScreen.curLoadState = loadScreen.loadStates.isFadingOutNoImage;
							StartCoroutine(LoadThatScene(Application.loadedLevel));
						}
						
					}
				}
			}
			
			GUI.EndGroup();
		}
		else if (gameState == player.pause)
		{
			
			//no skin, so these button = black area where nohting happens.
			GUI.skin = null;
			// The unskinned full-screen box only fills the screen behind the menu; a box takes no clicks.
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty);//fill the screen behind the menu
			
			// Applies an exit requested by Update and clears help. The rest of the menu is still
			// drawn in this pass.
			if(exitPauseMenu)
			{
				gameState = player.play;
				help = false;
				exitPauseMenu = false;
			}
			
			
			// Layout 0 only supplies the skin for the left panel. The panel's width comes from
			// pauseMenuDivisor, not from the layout group.
			curLayoutIndex = 0;
			SetPauseMenuButtons();
			columnTotal = pauseMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].column;
			rowTotal = pauseMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].row;
			
			
			//draw the structure for the menu behind the menu
			GUI.skin = pauseMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			GUI.Box(new Rect(0, 0, Screen.width / pauseMenuDivisor, Screen.height), string.Empty);
			
			
			curLayoutIndex = 1;
			SetPauseMenuButtons();
			columnTotal = pauseMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].column;
			rowTotal = pauseMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].row;
			
			GUI.BeginGroup(new Rect(curGUIGroupPosX, curGUIGroupPosY, curGUIGroupSizeX, curGUIGroupSizeY));
			for (int i = 0; i < pauseMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings.Length; i++)
			{
				curColumn = (int)(i % columnTotal + 1);
				if(i > 0 && i % columnTotal == 0 && !(curRow >= rowTotal)) curRow += 1;
				if (i == 0) curRow = 1;
				buttonOffsetX = curButtonSizeX + curButtonPosBufferX;
				buttonOffsetY = curButtonSizeY + curButtonPosBufferY;
				// The button ends the buffer short of its cell's far edge.
				buttonPosX = curGUIGroupSizeX / columnTotal * curColumn - buttonOffsetX;
				buttonPosY = curGUIGroupSizeY / rowTotal * curRow - buttonOffsetY;
				
				
				// When secondaryState is set, optionalGUISkin is used instead of curGUIskin.
				if(pauseMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[i].secondaryState)
					GUI.skin = pauseMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[i].optionalGUISkin;
				else
					GUI.skin = pauseMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[i].curGUIskin;
				
				if(GUI.Button(new Rect(buttonPosX, buttonPosY, curButtonSizeX, curButtonSizeY), string.Empty))
				{
					// Home and level select share the same reset. Character and camera statics are
					// cleared, lastLevelLoaded is set to 0, and menuStates.curMenu decides which
					// menu opens once build index 0 loads.
					if(pauseMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[i].actionToRun == "home")
					{
						FlurryAndroid.logEvent("Game:Pause:Home", false);
						loadScreen.curLoadState = loadScreen.loadStates.isFadingOutWithImage;
						StartCoroutine(LoadThatScene(0));
						characterController.lastLevelLoaded = 0;
						characterController.weaselHasFlown = false;
						menuStates.curMenu = menuStates.menu.main;
						cameraMain.hasShownTarget = false;
						cameraMain.isFirstPan = true;
						shouldShowLoadingScreen = true;
					}
					else if(pauseMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[i].actionToRun == "levelSelect")
					{
						FlurryAndroid.logEvent("Game:Pause:Level", false);
						loadScreen.curLoadState = loadScreen.loadStates.isFadingOutWithImage;
						StartCoroutine(LoadThatScene(0));
						characterController.lastLevelLoaded = 0;
						characterController.weaselHasFlown = false;
						menuStates.curMenu = menuStates.menu.levelSelect;
						cameraMain.hasShownTarget = false;
						cameraMain.isFirstPan = true;
						shouldShowLoadingScreen = true;
					}
					else if(pauseMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[i].actionToRun == "yearbookMenu")
					{
						// Yearbook opens build index 1. It records the current build index in
						// curLevelNumber and lastLevelLoaded instead of clearing them, and it
						// leaves weaselHasFlown unchanged.
						loadScreen.curLoadState = loadScreen.loadStates.isFadingOutWithImage;
						curLevelNumber = Application.loadedLevel;	
						FlurryAndroid.logEvent("Game:Pause:Yearbook", false);
						StartCoroutine(LoadThatScene(1));
						characterController.lastLevelLoaded = Application.loadedLevel;
						cameraMain.hasShownTarget = false;
						cameraMain.isFirstPan = true;
						shouldShowLoadingScreen = true;
					}
					else if(pauseMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[i].actionToRun == "leaderboards")
					{
						// Both services are tried independently. Game Center is used if it is
						// available and signed in; OpenFeint is used if its controller exists, and
						// it is initialised instead of opened when not yet initialised. The
						// analytics event is logged only in the OpenFeint path.
						if(GameCenterBinding.isGameCenterAvailable() && GameCenterBinding.isPlayerAuthenticated())
							GameCenterBinding.showLeaderboardWithTimeScope(GameCenterLeaderboardTimeScope.Today);
						
						if(menuStates.openFeintController != null)
						{
							if(OpenFeintController.IsInitialized())
								menuStates.openFeintController.LaunchLeaderboards();
							else
								OpenFeintController.Init();
							
							
							FlurryAndroid.logEvent("Game:Pause:Leaderboards", false);
						}
					}
					else if(pauseMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[i].actionToRun == "achievements")
					{
						// Unlike leaderboards, the achievements event is logged by each service
						// that handles the tap, so one tap can log it twice.
						if(GameCenterBinding.isGameCenterAvailable() && GameCenterBinding.isPlayerAuthenticated())
						{
							GameCenterBinding.showAchievements();
							FlurryAndroid.logEvent("Game:Pause:Achievements", false);
						}
						
						if(menuStates.openFeintController != null)
						{
							if(OpenFeintController.IsInitialized())
								menuStates.openFeintController.LaunchAchievements();
							else
								OpenFeintController.Init();
							
							FlurryAndroid.logEvent("Game:Pause:Achievements", false);
						}
					}
				}
			}
			GUI.EndGroup();
			
			
			
			// Layout 2 holds the unpause buttons.
			curLayoutIndex = 2;
			SetPauseMenuButtons();
			columnTotal = pauseMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].column;
			rowTotal = pauseMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].row;
			GUI.BeginGroup(new Rect(curGUIGroupPosX, curGUIGroupPosY, curGUIGroupSizeX, curGUIGroupSizeY));
			for (int i = 0; i < pauseMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings.Length; i++)
			{
				
				curColumn = (int)(i % columnTotal + 1);
				if(i > 0 && i % columnTotal == 0 && !(curRow >= rowTotal)) curRow += 1;
				if (i == 0) curRow = 1;
				buttonOffsetX = curButtonSizeX + curButtonPosBufferX;
				buttonOffsetY = curButtonSizeY + curButtonPosBufferY;
				buttonPosX = curGUIGroupSizeX / columnTotal * curColumn - buttonOffsetX;
				buttonPosY = curGUIGroupSizeY / rowTotal * curRow - buttonOffsetY;
				
				if(pauseMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[i].secondaryState)
					GUI.skin = pauseMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[i].optionalGUISkin;
				else
					GUI.skin = pauseMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[i].curGUIskin;
				
				if(GUI.Button(new Rect(buttonPosX, buttonPosY, curButtonSizeX, curButtonSizeY), string.Empty))
				{
					if(pauseMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[i].actionToRun == "unpause")
						gameState = player.play;
				}
			}
			GUI.EndGroup();
			
			GUI.skin = levelNumberText;
			// Stage and level are parsed from the scene name, which must be one leading character,
			// the stage digits, "lvl", then the level digits. For "s2lvl5", "lvl" is at index 2,
			// so the stage is Substring(1, 1) = "2" and the level is Substring(5) = "5". A name
			// without "lvl" makes Substring throw.
			int stageDigits = Application.loadedLevelName.IndexOf("lvl") - 1;
			int levelStart = Application.loadedLevelName.IndexOf("lvl") + 3;
			int stage = (int.Parse(Application.loadedLevelName.Substring(1, stageDigits)));
			int level = int.Parse(Application.loadedLevelName.Substring(levelStart));
			// Lines sit at fixed twentieths of screen height from the bottom. At 768 high each step is
			// 38 (Screen.height is an int, so /20 drops the .4), so the level line is at 597, the
			// caption at 654 and the value at 692.
			GUI.Label(new Rect(Screen.width/60, Screen.height - (Screen.height/20)*4.5f, Screen.width / 2, Screen.height / 20), stringTable["level"].ToString() + stage + " - " + level);
			
			// The highscore comes from a scoreSubController on this GameObject and is formatted
			// with N0, so 12345 shows as 12,345 in a comma-grouping culture.
			scoreSubController currentScore = GetComponent<scoreSubController>();
			GUI.Label(new Rect(Screen.width/60, Screen.height - Screen.height/20 * 3, Screen.width / 2, Screen.height / 20), stringTable["highscore"].ToString());
			GUI.Label(new Rect(Screen.width/60, Screen.height - Screen.height/20 * 2, Screen.width / 2, Screen.height / 20), currentScore.GetHighscore().ToString("N0"));
		}
		else if (gameState == player.win)
		{
			
			if(showWinScreen)//wait for the count down
			{
				
				// Once the next button sets timeToUpsell, it replaces the whole win screen with a
				// single button.
				if(!timeToUpsell)
				{
					int stageDigits = Application.loadedLevelName.IndexOf("lvl") - 1;
					int levelStart = Application.loadedLevelName.IndexOf("lvl") + 3;
					int stage = (int.Parse(Application.loadedLevelName.Substring(1, stageDigits)));
					int level = int.Parse(Application.loadedLevelName.Substring(levelStart));
					
					// Layout 5 only provides the background box, placed at the layout's buffer and
					// sized to its button size.
					curLayoutIndex = 5;//fake out the system
					SetWinMenuButtons();
					GUI.skin = winMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
					GUI.Box(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), string.Empty);
					
					// After 0.5 s the first pop plays at pitch 1, and each later pop raises the
					// pitch by 0.2.
					if(winScreenTime >= winScreenDelay * 1)
					{
						//winScreenSound increments after each play, so it only ever player once per [sound]
						if(winScreenSound == 0)
						{
							soundController.sounds[(int)soundController.soundsD["winPop"]].audio.pitch = 1;
							soundController.PlaySound((int)soundController.soundsD["winPop"], 
								new Vector3(transform.position.x, transform.position.y, transform.position.z));
							winScreenSound += 1;
						}
						
						curLayoutIndex = 0;//fake out the system
						SetWinMenuButtons();
						columnTotal = winMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].column;
						rowTotal = winMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].row;
						GUI.BeginGroup(new Rect(curGUIGroupPosX, curGUIGroupPosY, curGUIGroupSizeX, curGUIGroupSizeY));
						// Loops over columnTotal entries, but the slot position does not depend on
						// i. Each entry with hasMetaSlots draws three boxes spaced
						// curMetaScoreSpacing apart, so a spacing of 40 gives x, x+40 and x+80. A
						// box is full when the matching curMetaScore flag is set.
						for (int i = 0; i < columnTotal; i++)
						{
							if(i > 0 && i % columnTotal == 0 && !(curRow >= rowTotal)) curRow += 1;
							if (i == 0) curRow = 1;
							
							float metaButtonOffsetX = curMetaSizeX + curMetaScorePosBufferX;
							float metaButtonOffsetY = curMetaSizeY + curMetaScorePosBufferY;
							float metaButtonPosX = curGUIGroupSizeX / columnTotal - metaButtonOffsetX;
							float metaButtonPosY = curGUIGroupSizeY / rowTotal - metaButtonOffsetY;
							
							
							GUI.skin = noGUI;
							
							if(winMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[i].hasMetaSlots)
							{
								GUI.skin = winMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[i].metaScoreGUIskin;
								
								for(int j = 0; j < 3; j++)
								{
									if(scoreSubController.curMetaScore[j])
										GUI.Box(new Rect(metaButtonPosX + j * curMetaScoreSpacing, metaButtonPosY, curMetaSizeX, curMetaSizeY), full);
									else
										GUI.Box(new Rect(metaButtonPosX + j * curMetaScoreSpacing, metaButtonPosY, curMetaSizeX, curMetaSizeY), empty);
								}
							}
							
							
						}
						GUI.EndGroup();
						
					}
					
					
					curLayoutIndex = 1;//fake out the system
					SetWinMenuButtons();
					columnTotal = winMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].column;
					rowTotal = winMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].row;
					GUI.BeginGroup(new Rect(curGUIGroupPosX, curGUIGroupPosY, curGUIGroupSizeX, curGUIGroupSizeY));
					// Draws the action buttons in one row. With a group width of 600, 3 columns
					// and a buffer of 10, they sit at x 10, 210 and 410, all at bufferY.
					for(int i = 0; i < columnTotal; i++)
					{
						buttonOffsetX = curButtonPosBufferX;
						buttonOffsetY = curButtonPosBufferY;
						buttonPosX = curGUIGroupSizeX / columnTotal * i + buttonOffsetX;
						buttonPosY = buttonOffsetY;
						
						GUI.skin = winMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[i].curGUIskin;
						
						
						if(GUI.Button(new Rect(buttonPosX, buttonPosY, curButtonSizeX, curButtonSizeY), string.Empty))
						{
							// Level select from the win screen applies the same reset as the pause
							// menu's level select.
							if(winMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[i].actionToRun == "levelSelect")
							{
								FlurryAndroid.logEvent("Win:LevelSelect", false);
								loadScreen.curLoadState = loadScreen.loadStates.isFadingOutWithImage;
								StartCoroutine(LoadThatScene(0));
								characterController.lastLevelLoaded = 0;
								characterController.weaselHasFlown = false;
								menuStates.curMenu = menuStates.menu.levelSelect;
								cameraMain.hasShownTarget = false;
								cameraMain.isFirstPan = true;
								shouldShowLoadingScreen = true;
							}
							else if(winMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[i].actionToRun == "restart")
							{
								loadScreen.curLoadState = loadScreen.loadStates.isFadingOutNoImage;
								FlurryAndroid.logEvent("Win:Restart", false);
								StartCoroutine(LoadThatScene(Application.loadedLevel));
								characterController.lastLevelLoaded = Application.loadedLevel;
							}
							else if(winMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[i].actionToRun == "next")
							{
								cameraMain.hasShownTarget = false;
								cameraMain.isFirstPan = true;
								
								// level - 1 + 1 equals level, so this clears secondaryState on the
								// entry at index level, bounded by the array length.
								if(level-1 + 1 < menuStates.levelUnlockStates.Length)
									menuStates.levelUnlockStates[level-1 + 1].secondaryState = false;
								
								FlurryAndroid.logEvent("Win:NextLevel", false);
								
								
								//don't go to the last level... because we can't let them pass that one yet.
								if(level == 16 && !menuStates.fullGame)
									timeToUpsell = true;
								//continue onwards to the next stage and beyond!	
								else if (Application.loadedLevel == 65)
								{
									menuStates.playWinMovie = true;
									menuStates.curMenu = menuStates.menu.stageSelect;
									
									loadScreen.curLoadState = loadScreen.loadStates.isFadingOutWithImage;
									
									
									//character controller properties are lasting between levels... run clear the cached last level loaded to force the love score to load
									//as it would in a bran new level
									StartCoroutine(LoadThatScene(0));
									characterController.lastLevelLoaded = 0;
									characterController.weaselHasFlown = false;
								}
								else if(level == 16)
								{
									menuStates.curMenu = menuStates.menu.stageSelect;
									AdvanceStageButtonToNextStage();
									loadScreen.curLoadState = loadScreen.loadStates.isFadingOutWithImage;
									print ("scrollPosition:" + menuStates.scrollPosition);
									StartCoroutine(LoadThatScene(0));
									characterController.lastLevelLoaded = 0;
									characterController.weaselHasFlown = false;
								}
								else //just load the next level  
								{
									// Any other level loads the next build index, so the levels
									// must be consecutive in the build order.
									loadScreen.curLoadState = loadScreen.loadStates.isFadingOutNoImage;
									StartCoroutine(LoadThatScene(Application.loadedLevel+1));
									characterController.lastLevelLoaded = Application.loadedLevel;
									characterController.weaselHasFlown = false;
								}
							}
						}
					}
					GUI.EndGroup();
					
					
					curLayoutIndex = 2;//fake out the system
					SetWinMenuButtons();
					columnTotal = winMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].column;
					rowTotal = winMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].row;
					GUI.BeginGroup(new Rect(curGUIGroupPosX, curGUIGroupPosY, curGUIGroupSizeX, curGUIGroupSizeY));
					
					buttonPosX = 0;
					buttonPosY = 0;
					//make the button pretty and in front of the score box
					
					string stageLevelString = winMenuSettings[(int)menuStates.screen].
						buttonLayout[curLayoutIndex].buttonSettings[0].actionToRun;
					stageLevelString += stage + " - " + level;
					GUI.skin = winMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
					GUI.Label(new Rect(buttonPosX, buttonPosY, curButtonSizeX, curButtonSizeY), stageLevelString);
					
					GUI.EndGroup();
					
					
					curLayoutIndex = 3;//fake out the system
					SetWinMenuButtons();
					columnTotal = winMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].column;
					rowTotal = winMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].row;
					GUI.BeginGroup(new Rect(curGUIGroupPosX, curGUIGroupPosY, curGUIGroupSizeX, curGUIGroupSizeY));
					
					scoreSubController currentScore = GetComponent<scoreSubController>();
					int totalScore = 0;
					int curScoreToShow = 0;
					string labelText;
					
					// In the score table, row 0 shows the meta bonus, row 1 the time bonus and row
					// 2 their sum. Column 0 shows the row's actionToRun text and later columns
					// show the value. totalScore is updated only when j == 1.
					for (int i = 0; i < rowTotal; i++)
					{
						for(int j = 0; j < columnTotal; j++)
						{
							if(j == 0)
								buttonPosX = curButtonSizeX * j;
							else
								buttonPosX = curButtonSizeX * j + curButtonPosBufferX;
							
							buttonPosY = curButtonSizeY * i;
							
							
							//parse current score numbers into score labels
							if(j == 1)
							{
								if(i == 0) //1st row: meta bonus
								{
									curScoreToShow = currentScore.GetMetaBonus();
									totalScore = curScoreToShow;
								}
								else if(i == 1)//2nd row: Time Bonus
								{
									curScoreToShow = currentScore.GetTimeBonus();
									totalScore = totalScore + curScoreToShow;
								}
								else if(i == 2) //3rd row: total
								{
									curScoreToShow = totalScore;
								}
							}
							
							if(j == 0)
								labelText = winMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[i].actionToRun;
							else
								labelText = curScoreToShow.ToString("N0");
							
							
							GUI.skin = winMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[i].curGUIskin;
							
							
							// Row i appears after winScreenDelay * (2 + i), which is 1.0, 1.5 and
							// 2.0 s. The pop for row i fires when winScreenSound equals i + 1,
							// raising the pitch to 1.2, 1.4 and then 1.6.
							if(winScreenTime >= winScreenDelay * (2 + i))
							{
								if(winScreenSound == (i+1))
								{
									soundController.sounds[(int)soundController.soundsD["winPop"]].audio.pitch = soundController.sounds[(int)soundController.soundsD["winPop"]].audio.pitch + 0.2f;
									soundController.PlaySound((int)soundController.soundsD["winPop"], 
										new Vector3(transform.position.x, transform.position.y, transform.position.z));
									winScreenSound += 1;
								}
								
								GUI.Label(new Rect(buttonPosX, buttonPosY, curButtonSizeX, curButtonSizeY), labelText);
							}
							
						}
					}
					GUI.EndGroup();
					
					
					// After 2.5 s the final pop plays at pitch 1.8 and the highscore row appears.
					if(winScreenTime >= winScreenDelay * (4 + 1))
					{
						//winScreenSound increments after each play, so it only ever player once per [sound]
						if(winScreenSound == 4)
						{
							soundController.sounds[(int)soundController.soundsD["winPop"]].audio.pitch = soundController.sounds[(int)soundController.soundsD["winPop"]].audio.pitch + 0.2f;
							soundController.PlaySound((int)soundController.soundsD["winPop"], 
								new Vector3(transform.position.x, transform.position.y, transform.position.z));
							winScreenSound += 1;
						}
						
						curLayoutIndex = 4;//fake out the system
						SetWinMenuButtons();
						columnTotal = winMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].column;
						rowTotal = winMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].row;
						GUI.BeginGroup(new Rect(curGUIGroupPosX, curGUIGroupPosY, curGUIGroupSizeX, curGUIGroupSizeY));
						
						currentScore = GetComponent<scoreSubController>();
						for (int i = 0; i < rowTotal; i++)
						{
							for(int j = 0; j < columnTotal; j++)
							{
								if(j == 0)
									buttonPosX = curButtonSizeX * j;
								else
									buttonPosX = curButtonSizeX * j + curButtonPosBufferX;
								
								buttonPosY = curButtonSizeY * i;
								
								
								// totalScore is overwritten with the stored highscore.
								// curScoreToShow still holds the last value the score table
								// produced, which is the total for a three-row table.
								if(i == 0)
									totalScore = currentScore.GetHighscore();
								
								if(j == 0)
								{ /*set the text for the highscore and change the label if its the new record*/
									// Entry 0's text and skin are used when the stored highscore
									// exceeds that value, and entry 1's otherwise.
									if(totalScore > curScoreToShow)
									{
										labelText = winMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[0].actionToRun;
										GUI.skin = winMenuSettings[(int)menuStates.screen].
											buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
									}
									else
									{
										labelText = winMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[1].actionToRun;
										GUI.skin = winMenuSettings[(int)menuStates.screen].
											buttonLayout[curLayoutIndex].buttonSettings[1].curGUIskin;
									}
								}
								else //show the rest of them
								{
									labelText = totalScore.ToString("N0");
								}
								
								GUI.Label(new Rect(buttonPosX, buttonPosY, curButtonSizeX, curButtonSizeY), labelText);
								
							}
						}
						GUI.EndGroup();
					}
				}
				else
				{
					// Layout 6 is the upsell button, which loads the main menu through the load
					// screen.
					curLayoutIndex = 6;//fake out the system
					SetWinMenuButtons();
					columnTotal = winMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].column;
					rowTotal = winMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].row;
					GUI.skin = winMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
					if(GUI.Button(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), string.Empty))
					{
						loadScreen.curLoadState = loadScreen.loadStates.isFadingOutWithImage;
						
						menuStates.curMenu = menuStates.menu.main;
						StartCoroutine(LoadThatScene(0));
					}
				}
			}
			
		}
		
		
		
		// Runs on every GUI call regardless of state, marking every tutorial slide as shown.
		for(int i = 0; i < hasShownTutorialSlide.Length; i++)
		{
			if(hasShownTutorialSlide[i] == false)
				hasShownTutorialSlide[i] = true;
		}
	}
	
	/// <summary>
	/// Scales layout curLayoutIndex of the pause settings from reference units to pixels, so a
	/// width of 100 at reference 1024 becomes 200 on a 2048-wide screen. X values scale by
	/// Screen.width and Y values by Screen.height.
	/// </summary>
	public void SetPauseMenuButtons()
	{
		curButtonSizeX = pauseMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonWidth * Screen.width / curScreenMaxX;
		curButtonSizeY = pauseMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonHeight * Screen.height / curScreenMaxY;
		curButtonPosBufferX = pauseMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonPosBufferX * Screen.width / curScreenMaxX;
		curButtonPosBufferY = pauseMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonPosBufferY * Screen.height / curScreenMaxY;
		curGUIGroupPosX = pauseMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].GUIGroupPosX * Screen.width / curScreenMaxX;
		curGUIGroupPosY = pauseMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].GUIGroupPosY * Screen.height / curScreenMaxY;
		curGUIGroupSizeX = pauseMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].GUIGroupSizeX * Screen.width / curScreenMaxX;
		curGUIGroupSizeY = pauseMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].GUIGroupSizeY * Screen.height / curScreenMaxY;
	}
	
	/// <summary>
	/// Applies the same scaling to the win layouts, plus the meta-slot size, buffer and spacing.
	/// The spacing scales with width.
	/// </summary>
	public void SetWinMenuButtons()
	{
		curButtonSizeX = winMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonWidth * Screen.width / curScreenMaxX;
		curButtonSizeY = winMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonHeight * Screen.height / curScreenMaxY;
		curButtonPosBufferX = winMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonPosBufferX * Screen.width / curScreenMaxX;
		curButtonPosBufferY = winMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonPosBufferY * Screen.height / curScreenMaxY;
		curGUIGroupPosX = winMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].GUIGroupPosX * Screen.width / curScreenMaxX;
		curGUIGroupPosY = winMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].GUIGroupPosY * Screen.height / curScreenMaxY;
		curGUIGroupSizeX = winMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].GUIGroupSizeX * Screen.width / curScreenMaxX;
		curGUIGroupSizeY = winMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].GUIGroupSizeY * Screen.height / curScreenMaxY;
		curMetaSizeX = winMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].metaWidth * Screen.width / curScreenMaxX;
		curMetaSizeY = winMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].metaHeight * Screen.height / curScreenMaxY;
		curMetaScorePosBufferX = winMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].metaScorePosBufferX * Screen.width / curScreenMaxX;
		curMetaScorePosBufferY = winMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].metaScorePosBufferY * Screen.height / curScreenMaxY;
		curMetaScoreSpacing = winMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].metaScoreSpacing * Screen.width / curScreenMaxX;
	}
	
	/// <summary>
	/// Applies the same scaling to the lose layouts.
	/// </summary>
	public void SetLoseMenuButtons()
	{
		curButtonSizeX = loseMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonWidth * Screen.width / curScreenMaxX;
		curButtonSizeY = loseMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonHeight * Screen.height / curScreenMaxY;
		curButtonPosBufferX = loseMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonPosBufferX * Screen.width / curScreenMaxX;
		curButtonPosBufferY = loseMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonPosBufferY * Screen.height / curScreenMaxY;
		curGUIGroupPosX = loseMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].GUIGroupPosX * Screen.width / curScreenMaxX;
		curGUIGroupPosY = loseMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].GUIGroupPosY * Screen.height / curScreenMaxY;
		curGUIGroupSizeX = loseMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].GUIGroupSizeX * Screen.width / curScreenMaxX;
		curGUIGroupSizeY = loseMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].GUIGroupSizeY * Screen.height / curScreenMaxY;
	}
	
	/// <summary>
	/// Applies the same scaling to the in-game button layouts.
	/// </summary>
	public void SetInGameMenuButtons()
	{
		curButtonSizeX = inGameButtonSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonWidth * Screen.width / curScreenMaxX;
		curButtonSizeY = inGameButtonSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonHeight * Screen.height / curScreenMaxY;
		curButtonPosBufferX = inGameButtonSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonPosBufferX * Screen.width / curScreenMaxX;
		curButtonPosBufferY = inGameButtonSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonPosBufferY * Screen.height / curScreenMaxY;
		curGUIGroupPosX = inGameButtonSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].GUIGroupPosX * Screen.width / curScreenMaxX;
		curGUIGroupPosY = inGameButtonSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].GUIGroupPosY * Screen.height / curScreenMaxY;
		curGUIGroupSizeX = inGameButtonSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].GUIGroupSizeX * Screen.width / curScreenMaxX;
		curGUIGroupSizeY = inGameButtonSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].GUIGroupSizeY * Screen.height / curScreenMaxY;
	}
}
