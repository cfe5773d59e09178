/*
 * Draws and runs the menu's sub-screens with Unity's immediate-mode GUI: options, online, share,
 * rate, credits, tutorial and a login prompt, chosen on every pass by the static
 * menuStates.curSubMenu. Every screen is built the same way. A curLayoutIndex is picked, then a
 * Set...MenuButtons method scales that layout's design-space rectangles to the real screen and
 * stores them in shared cur... fields, and the draw call that follows reads those fields. Each Set
 * call must therefore come right before the draw it feeds. Awake picks the screen-size class and
 * design resolution, Update auto-scrolls the credits and handles touch drags, and
 * playerAuthenticated and playerFailedToAuthenticate finish requests that OnGUIGameCenter records
 * in onlineState.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang;

[System.Serializable]
public class subMenuStates : MonoBehaviour
{
	/// <summary>
	/// Per-screen-size layout tables, indexed by (int)screen. Each entry's buttonLayout array is
	/// indexed by curLayoutIndex, and its buttonSettings array holds one entry per drawn button.
	/// </summary>
	public screenRatio[] optionMenuSettings;
	public screenRatio[] onlineMenuSettings;
	public screenRatio[] shareMenuSettings;
	public screenRatio[] buyMenuSettings;
	public screenRatio[] rateMenuSettings;
	public screenRatio[] creditsMenuSettings;
	/// <summary>
	/// Supplies the background skin used as the full-screen backdrop by most screens, and the
	/// creditSections that OnGUICredits stacks into the scroll view.
	/// </summary>
	public creditLayout credits;
	public screenRatio[] tutorialMenuSettings;
	/// <summary>
	/// Holds the tutorial's background skin and its frames, which are shown one at a time by
	/// tutorialCurrentImage.
	/// </summary>
	public tutorialLayout tutorials;
	public GameObject appleStore;
	public GameObject androidStore;
	/// <summary>
	/// Static, so every instance shares it: only the first Awake that finds it null instantiates a
	/// store object, and later instances reuse it.
	/// </summary>
	public static GameObject thisStore;
	public GameObject gameCenter;
	/// <summary>
	/// Static for the same reason as thisStore: only one game-center object is created across
	/// instances.
	/// </summary>
	public static GameObject thisGameCenter;
	/// <summary>
	/// Static screen-size class set in Awake. It is the first index into every ...MenuSettings
	/// array.
	/// </summary>
	static menuStates.res screen;
	/// <summary>
	/// Tracks the online flow: a pending leaderboard or achievements request while login runs, an
	/// error being shown, or an OpenFeint Init already issued during this visit.
	/// </summary>
	private OnlineEnum onlineState = OnlineEnum.none;
	/// <summary>
	/// Text shown in the error label while onlineState is showError; it is set by the button
	/// handlers or by playerFailedToAuthenticate.
	/// </summary>
	string errorText;
	/// <summary>
	/// When true, the credits screen draws a confirm box over itself, and its back button closes
	/// that box instead of leaving.
	/// </summary>
	public bool showResetBox = false;
	/// <summary>
	/// Shared by Update (auto-scroll and touch drag) and OnGUICredits (BeginScrollView returns it
	/// updated), so both kinds of movement add up.
	/// </summary>
	Vector2 scrollPosition = Vector2.zero;
	/// <summary>
	/// Last sampled touch position. Each Moved sample adds only the change since the previous
	/// sample, then replaces it.
	/// </summary>
	Vector2 touchStartPos;
	/// <summary>
	/// True while a finger is down on the credits, which pauses the auto-scroll in Update.
	/// </summary>
	bool isScrolling = false;
	public menuStates menuStatesObject;
	/// <summary>
	/// Total height of the credits content, rebuilt on each OnGUICredits pass. Update reads it to
	/// detect the end of the scroll, and BeginScrollView uses the previous pass's value as the
	/// content height.
	/// </summary>
	float scrollCounter;
	/// <summary>
	/// Gap in pixels placed after each credits image, title and text block. It is not scaled to the
	/// screen.
	/// </summary>
	float scrollPadding = 50;
	/// <summary>
	/// Index into tutorials.frames; the help button resets it to 0.
	/// </summary>
	int tutorialCurrentImage = 0;
	
	/// <summary>
	/// UI strings looked up by key and cast or converted to string when drawn. Some screens read
	/// menuStates.stringTable instead, so keys such as the prompt text and the email subject must
	/// exist in that table, not here.
	/// </summary>
	public Hash stringTable = new Hash
	{
		{"buy","Buy Full Game"},
		{"alreadyHave","Already Paid?"},
		{"cantBuy","Check Settings and allow In-App Purchases."},
		{"getProductStart","Getting product information"},
		{"buyStart","Buying the game"},
		{"buySuccess","Thank you for buying the game."},
		{"buyCancelled","Purchase was cancelled"},
		{"buyError","Unable to make purchase. Try again later."},
		{"getTrans","Getting purchases"},
		{"tranOk","Your purchase was found and game unlocked."},
		{"tranError","Unable to get purchase. Try again later."},
		{"reset","Do you want to clear all scores?"},
		{"resetLabel","Reset Game"},
		{"yes","Yes"},
		{"no","No"},
		{"gameCenterError","Unable to login.  Check connection."},
		{"noGameCenterError","GameCenter is not available."},
		{"noConnectionError","Check internet connection."},
		{"later","Later"},
		{"openFeint","OpenFeint"},
	};
	
	/// <summary>
	/// Classifies the camera aspect into a size class and sets the design resolution that all
	/// layout values are scaled from. For example, 1024x768 gives 1.33, which is small at 1024x768;
	/// 960x640 gives 1.5, which is medium at 960x640; 1024x600 gives about 1.71, which is large at
	/// 1024x600.
	/// </summary>
	public void Awake ()
	{
		if (Camera.main.aspect > 0 && Camera.main.aspect <= 1.4)
		{
			screen = menuStates.res.small;
			curScreenMaxX = 1024;
			curScreenMaxY = 768;
		}	
		else if (Camera.main.aspect > 1.4 && Camera.main.aspect <= 1.6)
		{
			screen = menuStates.res.medium;
			curScreenMaxX = 960;
			curScreenMaxY = 640;
		}
		else if (Camera.main.aspect > 1.6)
		{
			screen = menuStates.res.large;
			curScreenMaxX = 1024;
			curScreenMaxY = 600;
		}
		else
		{
			// An aspect of 0 or below lands here: screen keeps whatever value it already had, but
			// the design resolution falls back to 1024x768.
			curScreenMaxX = 1024;
			curScreenMaxY = 768;
		}	
		
		
		print("subMenuStates:Awake");
		
		// Instantiates the androidStore prefab only once per run, because thisStore is static.
		if (thisStore == null)
		{
			thisStore = Instantiate(androidStore) as GameObject;
			print("thisStore is null: "+(thisStore == null));
		}
			
		if (thisGameCenter == null)
			thisGameCenter = Instantiate(gameCenter) as GameObject;		
		
		// Must be set before the loop below, which indexes optionMenuSettings with it.
		curLayoutIndex = 1; // Layout 1 has the buttons, default button enabling/disabling in subMenuStates to Layout one
		
		// Finds the options button whose action is "sound"; the last match wins. If no button has
		// that action, musicButton stays 0 and button 0 receives the mute state.
		int musicButton = 0;
		for (int x=0; x<optionMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings.Length; x++)
			if (optionMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[x].actionToRun == "sound")
				musicButton = x;
		// Copies the saved mute state into secondaryState so the sound button starts with the
		// matching skin; the toggle in OnGUI keeps the two in step afterwards.
		if (soundController.isMute)
			optionMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[musicButton].secondaryState = true;
		else
			optionMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[musicButton].secondaryState = false;
	}
	
	public void Start ()
	{
		// The menuStates component must sit on the same GameObject; the tutorial uses it for the
		// invisible noGUI skin and the score reset uses it for CalculateChickenCounter.
		menuStatesObject = GetComponent<menuStates>();
	}
	
	public void OnDisable ()
	{
	}
	
	/// <summary>
	/// Runs only the credits behaviour: auto-scroll while no finger is down, and single-finger drag
	/// scrolling.
	/// </summary>
	public void Update ()
	{
		if (menuStates.curSubMenu == menuStates.subMenuEnum.credits && isScrolling == false)
		{
			// Scrolls 50 pixels per second regardless of frame rate; a 0.02 s frame moves the
			// content 1 pixel.
			scrollPosition = scrollPosition + new Vector2(0, Time.deltaTime*50);
			// scrollCounter includes one extra Screen.height of tail, so the end comes when y is
			// within 2 pixels of the real content height. The scrollCounter > 0 test keeps this
			// from firing before OnGUICredits has measured the content once.
			if (scrollCounter > 0 && Mathf.Abs(scrollPosition.y - scrollCounter + Screen.height) < 2)
			{
				// Leaves the credits for the options screen and grants the credits achievement,
				// with a different ID for the free game. The Game Center report needs availability
				// and a signed-in player; the OpenFeint unlock is called without a login check.
				menuStates.curSubMenu = menuStates.subMenuEnum.options;
				if(GameCenterBinding.isGameCenterAvailable() == true && GameCenterBinding.isPlayerAuthenticated() == true)
					if (menuStates.freeGame)
						GameCenterBinding.reportAchievement("credits_1440402",100.0f);
					else
						GameCenterBinding.reportAchievement("credits_1410322",100.0f);
				
				if (menuStates.freeGame)
					menuStates.openFeintController.UnlockAchievement(1440402);
				else
					menuStates.openFeintController.UnlockAchievement(1410322);
			}
		}
		// Only a single touch is handled: with exactly one touch the foreach body runs once, and
		// touch is the same touch as GetTouch(0).
		if (menuStates.curSubMenu == menuStates.subMenuEnum.credits)
		{
			foreach ( Touch touch in Input.touches )
			{
				if (Input.touchCount == 1)
				{
					if (Input.GetTouch(0).phase == TouchPhase.Began)
					{
						// Began pauses the auto-scroll and records the start point, so the first
						// Moved delta is measured from where the finger landed.
						isScrolling = true;
						touchStartPos = touch.position;
					}
					else if (Input.GetTouch(0).phase == TouchPhase.Moved)
					{
						// Adds the vertical movement since the last sample. A finger moving 30
						// pixels up gives touchDistY = 30 and raises scrollPosition.y by 30.
						float touchDistY = touch.position.y-touchStartPos.y;
						touchStartPos = touch.position;
						scrollPosition.y += touchDistY;
					}
					else if (Input.GetTouch(0).phase == TouchPhase.Stationary)
						touchStartPos = touch.position;
					else if (Input.GetTouch(0).phase == TouchPhase.Ended)
						isScrolling = false;
				}
			}
		}
	}

	[System.Serializable]
	public enum buyEnum 
	{
		start,
		showCantBuy,
		buyStart,
		buySucess,
		buyError,
		buyCancel,
		transactionsStart,
		transactionSucess,
		transactionError,
		getProductStart,
		getProductSucess,
		getProductFailed,
	}
	
	/// <summary>
	/// Static, so the purchase step is shared by every instance; it starts at start.
	/// </summary>
	static public buyEnum buyState = buyEnum.start;

	/// <summary>
	/// Draws the current sub-menu on every GUI pass. Credits, tutorial and the OpenFeint prompt
	/// have their own methods; options, online, share and rate are separate if blocks below.
	/// </summary>
	public void OnGUI ()
	{	
		// The main menu is drawn elsewhere, so nothing is drawn here.
		if (menuStates.curSubMenu == menuStates.subMenuEnum.main)
			return;
		
		// A higher depth draws behind GUI scripts that use a lower depth.
		GUI.depth = 1;
		
		if (menuStates.curSubMenu == menuStates.subMenuEnum.credits)
			OnGUICredits();
		else if (menuStates.curSubMenu == menuStates.subMenuEnum.tutorial)
			OnGUITutorial();
		else if (menuStates.curSubMenu == menuStates.subMenuEnum.openFeintPrompt)
			OnGUIOpenFeintPrompt();
		else
		{
			// The blocks below are separate ifs, so a click that changes curSubMenu in one block
			// decides which later block, if any, still draws during the same pass.
			if (menuStates.curSubMenu == menuStates.subMenuEnum.options)
			{
				GUI.skin = credits.background;
				GUI.Box(new Rect(0,0,Screen.width,Screen.height),string.Empty);
								
				// Layout 0 is the panel drawn behind the button grid; it uses the skin of its
				// button 0.
				curLayoutIndex = 0;
				SetOptionMenuButtons();
				
				GUI.skin = optionMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
				
				GUI.Box (new Rect(curButtonPosBufferX,curButtonPosBufferY,curButtonSizeX,curButtonSizeY),string.Empty);
				
				// Layout 1 is the button grid; its rectangles are relative to the group opened
				// below.
				curLayoutIndex = 1;
				SetOptionMenuButtons();
				
				// columnTotal and rowTotal are floats, so the cell size below is divided without
				// integer truncation.
				columnTotal = optionMenuSettings[(int)screen].buttonLayout[curLayoutIndex].column;
				rowTotal = optionMenuSettings[(int)screen].buttonLayout[curLayoutIndex].row;
					
				GUI.BeginGroup(new Rect(curGUIGroupPosX,curGUIGroupPosY,curGUIGroupSizeX,curGUIGroupSizeY));
				for (int r=0; r<optionMenuSettings[(int)screen].buttonLayout[(curLayoutIndex)].row; r++)
				{
					curRow = r;
					for (int c=0; c<optionMenuSettings[(int)screen].buttonLayout[(curLayoutIndex)].column; c++)
					{
						curColumn = c;
						// Buttons are numbered row by row: with 2 columns, row 1 column 0 is
						// button 2. buttonSettings must have at least row × column entries.
						curButtonIndex = curRow * optionMenuSettings[(int)screen].buttonLayout[(curLayoutIndex)].column + curColumn;
						// Splits the group into equal cells and adds the buffer. For a 600-wide
						// group with 3 columns, column 2 with a buffer of 10 sits at 200 × 2 + 10
						// = 410 inside the group.
						buttonPosX = (curGUIGroupSizeX/columnTotal) * curColumn + curButtonPosBufferX;
						buttonPosY = (curGUIGroupSizeY/rowTotal) * curRow + curButtonPosBufferY;
						
								
						// secondaryState swaps in the alternate skin; the sound button uses it to
						// show the muted look.
						if (optionMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[curButtonIndex].secondaryState)
							GUI.skin = optionMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[curButtonIndex].optionalGUISkin;
						else
							GUI.skin = optionMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[curButtonIndex].curGUIskin;
						
						if (GUI.Button(new Rect(buttonPosX,buttonPosY,curButtonSizeX,curButtonSizeY),string.Empty))
						{
							if (optionMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[curButtonIndex].actionToRun == "info")
							{
								// Resets the scroll so the credits start at the top and the
								// auto-scroll runs from the beginning.
								menuStates.curSubMenu = menuStates.subMenuEnum.credits;
								scrollPosition = Vector2.zero;
								FlurryAndroid.logEvent("MainMenu:Credits");
							}
							else if (optionMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[curButtonIndex].actionToRun == "help")
							{
								menuStates.curSubMenu = menuStates.subMenuEnum.tutorial;
								tutorialCurrentImage = 0;
								FlurryAndroid.logEvent("MainMenu:Tutorial");
							}
							else if (optionMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[curButtonIndex].actionToRun == "movie")
							{
								FlurryAndroid.logEvent("MainMenu:Movie");
								// Plays the intro movie through a coroutine, which puts the menu
								// in cutscene mode until the next frame.
								StartCoroutine(PlayCutscene());
							}
							else if (optionMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[curButtonIndex].actionToRun == "sound")
							{
								// Flips the mute state and its button skin together, keeping the
								// same rule that Awake sets up.
								if (soundController.isMute)
								{
									soundController.MuteOff();
									optionMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[curButtonIndex].secondaryState = false;
								}
								else
								{
									soundController.MuteOn();
									optionMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[curButtonIndex].secondaryState = true;
								}
							}
						}
					}
				}
				GUI.EndGroup();
				
				// Layout 2 is the back button to the main menu.
				curLayoutIndex = 2;
				SetOptionMenuButtons();
				GUI.skin = optionMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
				if (GUI.Button(new Rect(curButtonPosBufferX,curButtonPosBufferY,curButtonSizeX,curButtonSizeY),string.Empty))
				{
					menuStates.curSubMenu = menuStates.subMenuEnum.main;
				}
			}
			// The online entry opens the OpenFeint screen; OnGUIGameCenter is not reached from
			// this dispatch.
			if (menuStates.curSubMenu == menuStates.subMenuEnum.online)
				OnGUIOpenFeint();
			
			// Same panel, grid and back-button structure as options, plus a title label taken from
			// layout 3.
			if (menuStates.curSubMenu == menuStates.subMenuEnum.share)
			{
				GUI.skin = credits.background;
				GUI.Box(new Rect(0,0,Screen.width,Screen.height),string.Empty);
				
								
				curLayoutIndex = 0;
				SetShareMenuButtons();
				
				GUI.skin = shareMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
				
				GUI.Box (new Rect(curButtonPosBufferX,curButtonPosBufferY,curButtonSizeX,curButtonSizeY),string.Empty);
				
				curLayoutIndex = 1;
				SetShareMenuButtons();
				
				columnTotal = shareMenuSettings[(int)screen].buttonLayout[curLayoutIndex].column;
				rowTotal = shareMenuSettings[(int)screen].buttonLayout[curLayoutIndex].row;
					
				GUI.BeginGroup(new Rect(curGUIGroupPosX,curGUIGroupPosY,curGUIGroupSizeX,curGUIGroupSizeY));
				for (int r=0; r<shareMenuSettings[(int)screen].buttonLayout[(curLayoutIndex)].row; r++)
				{
					curRow = r;
					for (int c=0; c<shareMenuSettings[(int)screen].buttonLayout[(curLayoutIndex)].column; c++)
					{
						curColumn = c;
						curButtonIndex = curRow * shareMenuSettings[(int)screen].buttonLayout[(curLayoutIndex)].column + curColumn;
						buttonPosX = (curGUIGroupSizeX/columnTotal) * curColumn + curButtonPosBufferX;
						buttonPosY = (curGUIGroupSizeY/rowTotal) * curRow + curButtonPosBufferY;
						
								
						if (shareMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[curButtonIndex].secondaryState)
							GUI.skin = shareMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[curButtonIndex].optionalGUISkin;
						else
							GUI.skin = shareMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[curButtonIndex].curGUIskin;
						
						if (GUI.Button(new Rect(buttonPosX,buttonPosY,curButtonSizeX,curButtonSizeY),string.Empty))
						{
							if (shareMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[curButtonIndex].actionToRun == "email")
							{
								// The composer opens only when email is available; otherwise the
								// tap does nothing. The recipient is empty, and the subject and
								// body come from menuStates.stringTable.
								if(EtceteraBinding.isEmailAvailable() == true)
								{
									FlurryAndroid.logEvent("MainMenu:EmailFriends");
									EtceteraAndroid.showEmailComposer("",menuStates.stringTable["emailSubject"].ToString(),menuStates.stringTable["androidEmailText"].ToString(),true);
								}
							}
							else if (shareMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[curButtonIndex].actionToRun == "rate")
							{
								FlurryAndroid.logEvent("MainMenu:Rate");
								EtceteraBinding.askForReview(menuStates.stringTable["rateGameName"].ToString(),menuStates.stringTable["ratePrompt"].ToString(),"http://redirect.gamestudio.example/iosreview.html");
							}
						}
					}
				}
				GUI.EndGroup();
				
				curLayoutIndex = 2;
				SetShareMenuButtons();
				GUI.skin = shareMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
				if (GUI.Button(new Rect(curButtonPosBufferX,curButtonPosBufferY,curButtonSizeX,curButtonSizeY),string.Empty))
				{
					menuStates.curSubMenu = menuStates.subMenuEnum.main;
				}
				
				curLayoutIndex = 3;
				SetShareMenuButtons();
				GUI.skin = shareMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
				// The title text is stored in the actionToRun field of layout 3's button 0, not in
				// stringTable.
				GUI.Label (new Rect(curButtonPosBufferX,curButtonPosBufferY,curButtonSizeX,curButtonSizeY),shareMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[0].actionToRun);
			}
			// Rate prompt: a grid of two kinds of buttons with text labels, and no separate back
			// button.
			if (menuStates.curSubMenu == menuStates.subMenuEnum.rate)
			{
				GUI.skin = credits.background;
				GUI.Box(new Rect(0,0,Screen.width,Screen.height),string.Empty);
				
								
				curLayoutIndex = 0;
				SetRateMenuButtons();
				
				GUI.skin = rateMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
				
				GUI.Box (new Rect(curButtonPosBufferX,curButtonPosBufferY,curButtonSizeX,curButtonSizeY),string.Empty);
				
				curLayoutIndex = 1;
				SetRateMenuButtons();
				
				columnTotal = rateMenuSettings[(int)screen].buttonLayout[curLayoutIndex].column;
				rowTotal = rateMenuSettings[(int)screen].buttonLayout[curLayoutIndex].row;
					
				GUI.BeginGroup(new Rect(curGUIGroupPosX,curGUIGroupPosY,curGUIGroupSizeX,curGUIGroupSizeY));
				for (int r=0; r<rateMenuSettings[(int)screen].buttonLayout[(curLayoutIndex)].row; r++)
				{
					curRow = r;
					for (int c=0; c<rateMenuSettings[(int)screen].buttonLayout[(curLayoutIndex)].column; c++)
					{
						curColumn = c;
						curButtonIndex = curRow * rateMenuSettings[(int)screen].buttonLayout[(curLayoutIndex)].column + curColumn;
						buttonPosX = (curGUIGroupSizeX/columnTotal) * curColumn + curButtonPosBufferX;
						buttonPosY = (curGUIGroupSizeY/rowTotal) * curRow + curButtonPosBufferY;
						
							
						GUI.skin = rateMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[curButtonIndex].curGUIskin;
						
						// Labels go by action: "later" shows Later, and every other action shows
						// Yes.
						string buttonLabel = null;
						if (rateMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[curButtonIndex].actionToRun == "later")
						{
							buttonLabel = (string)stringTable["later"];
						}
						else
						{
							buttonLabel = (string)stringTable["yes"];
						}
						
						if (GUI.Button(new Rect(buttonPosX,buttonPosY,curButtonSizeX,curButtonSizeY),buttonLabel))
						{
							if (rateMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[curButtonIndex].actionToRun == "later")
								FlurryAndroid.logEvent("MainMenu:Rate:Later");
							else if (rateMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[curButtonIndex].actionToRun == "rate")
							{
								FlurryAndroid.logEvent("MainMenu:Rate:Now");
								// Rate Amazon app separately
								Application.OpenURL("http://redirect.gamestudio.example/rateapp_amazonappstore.html");
							}
							// Any tap in the grid, whatever its action, closes the prompt to the
							// main menu.
							menuStates.curSubMenu = menuStates.subMenuEnum.main;
						}
					}
				}
				GUI.EndGroup();
			}
		}
	}
		
	/// <summary>
	/// Game Center version of the online screen. While onlineState is showError it draws an error
	/// panel; otherwise it draws the leaderboard/achievement grid with a back button and a title.
	/// </summary>
	public void OnGUIGameCenter ()
	{
		GUI.skin = credits.background;
		GUI.Box(new Rect(0,0,Screen.width,Screen.height),string.Empty);

		
		curLayoutIndex = 0;
		SetOnlineMenuButtons();
		
		GUI.skin = onlineMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
		
		GUI.Box (new Rect(curButtonPosBufferX,curButtonPosBufferY,curButtonSizeX,curButtonSizeY),string.Empty);
		
		if (onlineState == OnlineEnum.showError)
		{
			// Layout 2 returns to main but leaves onlineState as it is; only the layout 4 button
			// below also clears it and logs the error.
			curLayoutIndex = 2;
			SetOnlineMenuButtons();
			GUI.skin = onlineMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			if (GUI.Button(new Rect(curButtonPosBufferX,curButtonPosBufferY,curButtonSizeX,curButtonSizeY),string.Empty))
				menuStates.curSubMenu = menuStates.subMenuEnum.main;
			
			curLayoutIndex = 3;
			SetOnlineMenuButtons();
			GUI.skin = onlineMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			GUI.Label (new Rect(curButtonPosBufferX,curButtonPosBufferY,curButtonSizeX,curButtonSizeY),errorText);
			
			curLayoutIndex = 4;
			SetOnlineMenuButtons();
			GUI.skin = onlineMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			if (GUI.Button(new Rect(curButtonPosBufferX,curButtonPosBufferY,curButtonSizeX,curButtonSizeY),string.Empty))
			{
				menuStates.curSubMenu = menuStates.subMenuEnum.main;
				onlineState = OnlineEnum.none;
				FlurryAndroid.logEvent("MainMenu:GameCenter:Error");
			}
		}
		else
		{
			curLayoutIndex = 1;
			SetOnlineMenuButtons();
		
			columnTotal = onlineMenuSettings[(int)screen].buttonLayout[curLayoutIndex].column;
			rowTotal = onlineMenuSettings[(int)screen].buttonLayout[curLayoutIndex].row;
				
			GUI.BeginGroup(new Rect(curGUIGroupPosX,curGUIGroupPosY,curGUIGroupSizeX,curGUIGroupSizeY));
			for (int r=0; r<onlineMenuSettings[(int)screen].buttonLayout[(curLayoutIndex)].row; r++)
			{
				curRow = r;
				for (int c=0; c<onlineMenuSettings[(int)screen].buttonLayout[(curLayoutIndex)].column; c++)
				{
					curColumn = c;
					curButtonIndex = curRow * onlineMenuSettings[(int)screen].buttonLayout[(curLayoutIndex)].column + curColumn;
					buttonPosX = (curGUIGroupSizeX/columnTotal) * curColumn + curButtonPosBufferX;
					buttonPosY = (curGUIGroupSizeY/rowTotal) * curRow + curButtonPosBufferY;
					
							
					if (onlineMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[curButtonIndex].secondaryState)
						GUI.skin = onlineMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[curButtonIndex].optionalGUISkin;
					else
						GUI.skin = onlineMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[curButtonIndex].curGUIskin;
					
					if (GUI.Button(new Rect(buttonPosX,buttonPosY,curButtonSizeX,curButtonSizeY),string.Empty))
					{
						if (onlineMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[curButtonIndex].actionToRun == "leaderboard")
						{	
							FlurryAndroid.logEvent("MainMenu:GameCenterLeaderboard");
							if (GameCenterBinding.isGameCenterAvailable())
							{
								print("GCAvailable");
								// Starts login and records the request in onlineState. The
								// activity view stays up until playerAuthenticated or
								// playerFailedToAuthenticate hides it; the first of these opens
								// the leaderboard once login succeeds.
								if (!GameCenterBinding.isPlayerAuthenticated())
								{
									print("Player not Auth");
									GameCenterBinding.authenticateLocalPlayer();
									onlineState = OnlineEnum.getLeaderboard;
									EtceteraBinding.showActivityView();
								}
								else
								{	
									print("Player Auth");
									GameCenterBinding.showLeaderboardWithTimeScope(GameCenterLeaderboardTimeScope.Today);
								}
							}
							else
							{
								print("Not GCAvailable");
								// The error panel is drawn on the next pass, because this pass is
								// already inside the grid branch.
								onlineState = OnlineEnum.showError;
								errorText = stringTable["noGameCenterError"].ToString();
							}
						}
						else if (onlineMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[curButtonIndex].actionToRun == "achievement")
						{
							FlurryBinding.logEvent("MainMenu:GameCenterAchievements");
							if (GameCenterBinding.isGameCenterAvailable())
							{
								// Same deferred pattern as the leaderboard, with getAchievements
								// as the pending request.
								if (!GameCenterBinding.isPlayerAuthenticated())
								{
									GameCenterBinding.authenticateLocalPlayer();
									onlineState = OnlineEnum.getAchievements;
									EtceteraBinding.showActivityView();
								}
								else
									GameCenterBinding.showAchievements();
							}
							else
							{
								print("Not GCAvailable");
								onlineState = OnlineEnum.showError;
								errorText = stringTable["noGameCenterError"].ToString();
							}
						}
					}
				}
			}
			GUI.EndGroup();
			
			curLayoutIndex = 2;
			SetOnlineMenuButtons();
			GUI.skin = onlineMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			if (GUI.Button(new Rect(curButtonPosBufferX,curButtonPosBufferY,curButtonSizeX,curButtonSizeY),string.Empty))
			{
				menuStates.curSubMenu = menuStates.subMenuEnum.main;
			}
			
			curLayoutIndex = 3;
			SetOnlineMenuButtons();
			GUI.skin = onlineMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			GUI.Label (new Rect(curButtonPosBufferX,curButtonPosBufferY,curButtonSizeX,curButtonSizeY),onlineMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[0].actionToRun);
		}
	}
	
	/// <summary>
	/// OpenFeint version of the online screen: a panel, a grid that opens leaderboards or
	/// achievements, a back button and a label. Unlike OnGUIGameCenter it has no error view.
	/// </summary>
	public void OnGUIOpenFeint ()
	{
		GUI.skin = credits.background;
		GUI.Box(new Rect(0,0,Screen.width,Screen.height),string.Empty);

		
		curLayoutIndex = 0;
		SetOnlineMenuButtons();
		
		GUI.skin = onlineMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
		
		GUI.Box (new Rect(curButtonPosBufferX,curButtonPosBufferY,curButtonSizeX,curButtonSizeY),string.Empty);
		
		// OnGUI runs several times per frame, so the state check makes Init run once per visit
		// instead of on every pass. The back button below sets onlineState back to none.
		if (onlineState == OnlineEnum.none && !menuStates.openFeintController.IsUserLoggedIn())
		{
			OpenFeintController.Init();
			onlineState = OnlineEnum.login;
		}
			
		curLayoutIndex = 1;
		SetOnlineMenuButtons();
	
		columnTotal = onlineMenuSettings[(int)screen].buttonLayout[curLayoutIndex].column;
		rowTotal = onlineMenuSettings[(int)screen].buttonLayout[curLayoutIndex].row;
			
		GUI.BeginGroup(new Rect(curGUIGroupPosX,curGUIGroupPosY,curGUIGroupSizeX,curGUIGroupSizeY));
		for (int r=0; r<onlineMenuSettings[(int)screen].buttonLayout[(curLayoutIndex)].row; r++)
		{
			curRow = r;
			for (int c=0; c<onlineMenuSettings[(int)screen].buttonLayout[(curLayoutIndex)].column; c++)
			{
				curColumn = c;
				curButtonIndex = curRow * onlineMenuSettings[(int)screen].buttonLayout[(curLayoutIndex)].column + curColumn;
				buttonPosX = (curGUIGroupSizeX/columnTotal) * curColumn + curButtonPosBufferX;
				buttonPosY = (curGUIGroupSizeY/rowTotal) * curRow + curButtonPosBufferY;
				
						
				if (onlineMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[curButtonIndex].secondaryState)
					GUI.skin = onlineMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[curButtonIndex].optionalGUISkin;
				else
					GUI.skin = onlineMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[curButtonIndex].curGUIskin;
				
				if (GUI.Button(new Rect(buttonPosX,buttonPosY,curButtonSizeX,curButtonSizeY),string.Empty))
				{
					// A missing key reads as askUser. Tapping any grid button turns a stored
					// noLogin into login, so a player who refused the prompt is opted in once they
					// use these buttons.
					if (PlayerPrefs.GetInt("OpenFeint", (int)menuStates.openFeintStartEnum.askUser) == (int)menuStates.openFeintStartEnum.noLogin)
					{
						PlayerPrefs.SetInt("OpenFeint", (int)menuStates.openFeintStartEnum.login);
						PlayerPrefs.Save();
					}
					if (onlineMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[curButtonIndex].actionToRun == "leaderboard")
					{	
						FlurryAndroid.logEvent("MainMenu:GameCenterLeaderboard");
						menuStates.openFeintController.LaunchLeaderboards();
					}
					else if (onlineMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[curButtonIndex].actionToRun == "achievement")
					{
						FlurryAndroid.logEvent("MainMenu:GameCenterAchievements");
						menuStates.openFeintController.LaunchAchievements();
					}
				}
			}
		}
		GUI.EndGroup();
			
		curLayoutIndex = 2;
		SetOnlineMenuButtons();
		GUI.skin = onlineMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
		if (GUI.Button(new Rect(curButtonPosBufferX,curButtonPosBufferY,curButtonSizeX,curButtonSizeY),string.Empty))
		{
			// Clearing onlineState lets the next visit call Init again if the player is still not
			// logged in.
			menuStates.curSubMenu = menuStates.subMenuEnum.main;
			onlineState = OnlineEnum.none;
		}
		
		curLayoutIndex = 3;
		SetOnlineMenuButtons();
		GUI.skin = onlineMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
		GUI.Label (new Rect(curButtonPosBufferX,curButtonPosBufferY,curButtonSizeX,curButtonSizeY),stringTable["openFeint"].ToString());
	}
	
	/// <summary>
	/// none means idle; login means OpenFeint Init was issued during this visit; getLeaderboard and
	/// getAchievements are requests waiting for Game Center login; showError drives the error
	/// panel.
	/// </summary>
	[System.Serializable]
	public enum OnlineEnum 
	{
		none,login,
		getLeaderboard,
		getAchievements,
		showError,
	}
		
	/// <summary>
	/// Draws the back and reset buttons, the scrolling credits (images, titles and text stacked top
	/// to bottom), and, when showResetBox is set, a yes/no confirm box for clearing scores.
	/// </summary>
	public void OnGUICredits ()
	{
		GUI.skin = credits.background;
		GUI.Box(new Rect(0,0,Screen.width,Screen.height),string.Empty);
		
		curLayoutIndex = 0;
		SetCreditsMenuButtons();
		
		GUI.skin = creditsMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
		
		if (GUI.Button (new Rect(curButtonPosBufferX,curButtonPosBufferY,curButtonSizeX,curButtonSizeY),string.Empty))
		{
			// While the confirm box is open, back only closes the box.
			if (showResetBox)
				showResetBox = false;
			else
				menuStates.curSubMenu = menuStates.subMenuEnum.options;
		}
		
		curLayoutIndex = 1;
		SetCreditsMenuButtons();
		GUI.skin = creditsMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
		if (GUI.Button (new Rect(curButtonPosBufferX,curButtonPosBufferY,curButtonSizeX,curButtonSizeY),stringTable["resetLabel"].ToString()))
		{
			showResetBox = true;
		}
		
		curLayoutIndex = 2;
		SetCreditsMenuButtons();
		GUI.skin = creditsMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
		
		// The content height passed here is the total measured on the previous pass, because
		// scrollCounter is rebuilt just below. The returned position includes scrolling done
		// through the GUI itself.
		scrollPosition = GUI.BeginScrollView(new Rect(curButtonPosBufferX,curButtonPosBufferY,curButtonSizeX,curButtonSizeY),scrollPosition,new Rect(0,0,curButtonSizeX,scrollCounter));
			// Starts the content 300 design pixels down, scaled to the screen height: 300 at 768
			// pixels tall and 600 at 1536.
			scrollCounter = (float)((300 * Screen.height)/768.0);
		
			float cSizeX = curButtonSizeX;
			float cHalfSizeX = cSizeX/2;
			float creditHeight = 0;
			foreach (creditSection credC in credits.creditSections)
			{
				// Scales each image by screen size over design size; a 512-wide image on a
				// 2048-wide screen with a 1024 design width draws 1024 wide.
				float widthOfImage = (credC.image.width * Screen.width/curScreenMaxX);
				float heightOfImage = (credC.image.height * Screen.height/curScreenMaxY);
				// The left edge is at cHalfSizeX − cSizeX/4, which is one quarter of the view
				// width.
				GUI.DrawTexture(new Rect(cHalfSizeX - curButtonSizeX/4,scrollCounter,widthOfImage,heightOfImage),credC.image);
				// Each section adds its image, padding, title, padding, text and padding. Starting
				// at 300 with an image 200 tall, a title 40 tall, text 300 tall and padding of 50,
				// the total reaches 990.
				scrollCounter = scrollCounter + heightOfImage + scrollPadding;
				creditHeight = GUI.skin.label.CalcHeight(new GUIContent(credC.title),cSizeX);
				GUI.Label(new Rect(0,scrollCounter,cSizeX,creditHeight),credC.title);
				scrollCounter = scrollCounter + scrollPadding + creditHeight;
				creditHeight = GUI.skin.label.CalcHeight(new GUIContent(credC.text),cSizeX);
				GUI.Label(new Rect(0,scrollCounter,cSizeX,creditHeight),credC.text);
				scrollCounter = scrollCounter + scrollPadding + creditHeight;
			}
			// Adds a screen of tail room: 990 becomes 1758 on a 768-pixel-tall screen, and Update
			// stops the auto-scroll near y = 1758 − 768 = 990.
			scrollCounter += Screen.height;
		GUI.EndScrollView();
		
		if (showResetBox)
		{		
			// Layouts 3 to 5 are the confirm box, its message and its yes/no grid;
			// OnGUIOpenFeintPrompt reuses the same three.
			curLayoutIndex = 3;
			SetCreditsMenuButtons();
			GUI.skin = creditsMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			GUI.Box(new Rect(curButtonPosBufferX,curButtonPosBufferY,curButtonSizeX,curButtonSizeY),string.Empty);
			
			curLayoutIndex = 4;
			SetCreditsMenuButtons();
			GUI.skin = creditsMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			GUI.Label(new Rect(curButtonPosBufferX,curButtonPosBufferY,curButtonSizeX,curButtonSizeY),stringTable["reset"].ToString());
		
			curLayoutIndex = 5;
			SetCreditsMenuButtons();
		
			columnTotal = creditsMenuSettings[(int)screen].buttonLayout[curLayoutIndex].column;
			rowTotal = creditsMenuSettings[(int)screen].buttonLayout[curLayoutIndex].row;
			
			GUI.BeginGroup(new Rect(curGUIGroupPosX,curGUIGroupPosY,curGUIGroupSizeX,curGUIGroupSizeY));
			for (int r=0; r<creditsMenuSettings[(int)screen].buttonLayout[(curLayoutIndex)].row; r++)
			{
				curRow = r;
				for (int c=0; c<creditsMenuSettings[(int)screen].buttonLayout[(curLayoutIndex)].column; c++)
				{
					curColumn = c;
					curButtonIndex = curRow * creditsMenuSettings[(int)screen].buttonLayout[(curLayoutIndex)].column + curColumn;
					buttonPosX = (curGUIGroupSizeX/columnTotal) * curColumn + curButtonPosBufferX;
					buttonPosY = (curGUIGroupSizeY/rowTotal) * curRow + curButtonPosBufferY;
					
							
					if (creditsMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[curButtonIndex].secondaryState)
						GUI.skin = creditsMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[curButtonIndex].optionalGUISkin;
					else
						GUI.skin = creditsMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[curButtonIndex].curGUIskin;
					
					string buttonLabel = null;
					// The label follows position (button 0 says Yes, the rest say No) while the
					// effect follows actionToRun, so the layout data must give button 0 the "yes"
					// action for the two to agree.
					if (curButtonIndex == 0)
					{
						buttonLabel = (string)stringTable["yes"];
					}
					else
					{
						buttonLabel = (string)stringTable["no"];
					}
					
					if (GUI.Button(new Rect(buttonPosX,buttonPosY,curButtonSizeX,curButtonSizeY),buttonLabel))
					{
						if (creditsMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[curButtonIndex].actionToRun == "yes")
						{
							// Clears saved scores, then has menuStates recount its totals from
							// them, and resets Game Center achievements only when Game Center is
							// available and the player is signed in.
							scoreSubController.ResetScore();
							menuStatesObject.CalculateChickenCounter();
							FlurryAndroid.logEvent("MainMenu:Reset");
							if (GameCenterBinding.isGameCenterAvailable() == true && GameCenterBinding.isPlayerAuthenticated() == true)
								GameCenterBinding.resetAchievements();
							showResetBox = false;
						}
						else if (creditsMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[curButtonIndex].actionToRun == "no")
							showResetBox = false;
					}
				}
			}
			GUI.EndGroup();
		}
	}
	
	/// <summary>
	/// Shows one tutorial frame at a time, centred, with a "current/total" counter. Tapping the
	/// frame advances it, and tapping past the last frame returns to options and grants the
	/// tutorial achievement.
	/// </summary>
	public void OnGUITutorial ()
	{
		GUI.skin = tutorials.background;
		GUI.Box(new Rect(0,0,Screen.width,Screen.height),string.Empty);
		
		curLayoutIndex = 0;
		SetTutorialMenuButtons();
		
		GUI.skin = tutorialMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
		
		if (GUI.Button (new Rect(curButtonPosBufferX,curButtonPosBufferY,curButtonSizeX,curButtonSizeY),string.Empty))
			menuStates.curSubMenu = menuStates.subMenuEnum.options;
		
		curLayoutIndex = 1;
		SetTutorialMenuButtons();
		GUI.skin = tutorialMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
		// Shows a 1-based counter; the first of 5 frames reads "1/5".
		GUI.Label (new Rect(curButtonPosBufferX,curButtonPosBufferY,curButtonSizeX,curButtonSizeY),((tutorialCurrentImage+1).ToString()+"/"+tutorials.frames.Length.ToString()));
		
		int xPos = 0;
		int yPos = 0;
		float frameSquareSizeX = 0;
		float frameSquareSizeY = 0;
		
		// Square frames scale like the other art. Non-square frames are scaled down by a further
		// 1.3: an 800x600 frame on a 1024x768 screen with 1024x768 design size draws at about
		// 615x462, with its left edge at x = 204.
		if (tutorials.frames[tutorialCurrentImage].width == tutorials.frames[tutorialCurrentImage].height)
		{
			frameSquareSizeX = (tutorials.frames[tutorialCurrentImage].width * Screen.width/curScreenMaxX);
			frameSquareSizeY = (tutorials.frames[tutorialCurrentImage].height * Screen.height/curScreenMaxY);
			
			xPos = (int)(Screen.width/2 - frameSquareSizeX/2);
			yPos = (int)(Screen.height/2 - frameSquareSizeY/2);
		}
		else if (tutorials.frames[tutorialCurrentImage].width != tutorials.frames[tutorialCurrentImage].height)
		{
			frameSquareSizeX = (float)(tutorials.frames[tutorialCurrentImage].width * (Screen.width/(curScreenMaxX*1.3)));
			frameSquareSizeY = (float)(tutorials.frames[tutorialCurrentImage].height * (Screen.height/(curScreenMaxY*1.3)));
			
			xPos = (int)(Screen.width/2 - frameSquareSizeX/2);
			yPos = (int)(Screen.height/2 - frameSquareSizeY/2);
		}
			
		GUI.DrawTexture(new Rect(xPos,yPos,frameSquareSizeX,frameSquareSizeY),tutorials.frames[tutorialCurrentImage]);
		
		// The noGUI skin makes the full-frame button invisible, so a tap anywhere on the image
		// advances.
		GUI.skin = menuStatesObject.noGUI;
		if (GUI.Button (new Rect(xPos,yPos,frameSquareSizeX,frameSquareSizeY), string.Empty))
		{
			tutorialCurrentImage++;
			// Once past the last frame the screen switches away, so frames is not indexed again
			// with the overflowed value; the help button resets the index to 0 before the screen
			// is next shown.
			if (tutorialCurrentImage >= tutorials.frames.Length)
			{
				menuStates.curSubMenu = menuStates.subMenuEnum.options;
					if(GameCenterBinding.isGameCenterAvailable() == true && GameCenterBinding.isPlayerAuthenticated() == true)
						if (menuStates.freeGame)
							GameCenterBinding.reportAchievement("tutroial_1440052",100.0f);
						else
							GameCenterBinding.reportAchievement("tutroial_1410202",100.0f);
					
				// The OpenFeint unlock needs a logged-in user; the Game Center report above needs
				// availability and authentication.
				if(menuStates.openFeintController.IsUserLoggedIn())
					if (menuStates.freeGame)
						menuStates.openFeintController.UnlockAchievement(1440052);
					else
						menuStates.openFeintController.UnlockAchievement(1410202);
			}
		}
	}
	
	/// <summary>
	/// Asks whether to use OpenFeint, with the reset confirm box layouts from the credits settings.
	/// Yes stores login and starts Init; No stores noLogin. Either choice returns to main and
	/// clears onlineState.
	/// </summary>
	public void OnGUIOpenFeintPrompt ()
	{
		curLayoutIndex = 3;
		SetCreditsMenuButtons();
		GUI.skin = creditsMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
		GUI.Box(new Rect(curButtonPosBufferX,curButtonPosBufferY,curButtonSizeX,curButtonSizeY),string.Empty);
		
		curLayoutIndex = 4;
		SetCreditsMenuButtons();
		GUI.skin = creditsMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
		GUI.Label(new Rect(curButtonPosBufferX,curButtonPosBufferY,curButtonSizeX,curButtonSizeY),menuStates.stringTable["useOpenFeintText"].ToString());
		
		curLayoutIndex = 5;
		SetCreditsMenuButtons();
	
		columnTotal = creditsMenuSettings[(int)screen].buttonLayout[curLayoutIndex].column;
		rowTotal = creditsMenuSettings[(int)screen].buttonLayout[curLayoutIndex].row;
		
		GUI.BeginGroup(new Rect(curGUIGroupPosX,curGUIGroupPosY,curGUIGroupSizeX,curGUIGroupSizeY));
		for (int r=0; r<creditsMenuSettings[(int)screen].buttonLayout[(curLayoutIndex)].row; r++)
		{
			curRow = r;
			for (int c=0; c<creditsMenuSettings[(int)screen].buttonLayout[(curLayoutIndex)].column; c++)
			{
				curColumn = c;
				curButtonIndex = curRow * creditsMenuSettings[(int)screen].buttonLayout[(curLayoutIndex)].column + curColumn;
				buttonPosX = (curGUIGroupSizeX/columnTotal) * curColumn + curButtonPosBufferX;
				buttonPosY = (curGUIGroupSizeY/rowTotal) * curRow + curButtonPosBufferY;
				
						
				if (creditsMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[curButtonIndex].secondaryState)
					GUI.skin = creditsMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[curButtonIndex].optionalGUISkin;
				else
					GUI.skin = creditsMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[curButtonIndex].curGUIskin;
				
				string buttonLabel = null;
				// As with the reset box, button 0 is labelled Yes and the others No, while the
				// action comes from actionToRun.
				if (curButtonIndex == 0)
				{
					buttonLabel = (string)menuStates.stringTable["yes"];
				}
				else
				{
					buttonLabel = (string)menuStates.stringTable["no"];
				}
					
				if (GUI.Button(new Rect(buttonPosX,buttonPosY,curButtonSizeX,curButtonSizeY),buttonLabel))
				{
					if (creditsMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[curButtonIndex].actionToRun == "yes")
					{
						// Saving immediately keeps the choice even if the app stops before prefs
						// would otherwise be written.
						PlayerPrefs.SetInt("OpenFeint", (int)menuStates.openFeintStartEnum.login);
						PlayerPrefs.Save();
							
						OpenFeintController.Init();
					}
					else if (creditsMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonSettings[curButtonIndex].actionToRun == "no")
					{
						PlayerPrefs.SetInt("OpenFeint", (int)menuStates.openFeintStartEnum.noLogin);
						PlayerPrefs.Save();
					}
					menuStates.curSubMenu = menuStates.subMenuEnum.main;
					onlineState = OnlineEnum.none;
				}
			}
		}
		GUI.EndGroup();
	}
		
	/// <summary>
	/// Switches the menu into cutscene mode, stops the menu music and starts the intro movie. After
	/// a one-frame yield it sets the menu back to main; the music is not restarted here.
	/// </summary>
	public IEnumerator PlayCutscene()
	{
		menuStates.curMenu = menuStates.menu.cutscene;
		soundController.StopSound((int)soundController.soundsD["bgMenu"]);
		iPhoneUtils.PlayMovie("RW_Intro.mp4", Color.black, iPhoneMovieControlMode.CancelOnInput);
		yield return null;
		menuStates.curMenu = menuStates.menu.main;
	}
	
	
	//
	// Button Layout Options
	//
	public void SetOptionMenuButtons ()
	{
		// Converts layout values from design pixels to screen pixels: a buttonWidth of 200 on a
		// 2048-wide screen with a 1024 design width becomes 400. The other five Set methods do the
		// same for their own settings array.
		curButtonSizeX = optionMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonWidth * Screen.width/curScreenMaxX;
		curButtonSizeY = optionMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonHeight * Screen.height/curScreenMaxY;
		curButtonPosBufferX = optionMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonPosBufferX * Screen.width/curScreenMaxX;
		curButtonPosBufferY = optionMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonPosBufferY * Screen.height/curScreenMaxY;
		curGUIGroupPosX = optionMenuSettings[(int)screen].buttonLayout[curLayoutIndex].GUIGroupPosX * Screen.width/curScreenMaxX;
		curGUIGroupPosY = optionMenuSettings[(int)screen].buttonLayout[curLayoutIndex].GUIGroupPosY  * Screen.height/curScreenMaxY;
		curGUIGroupSizeX = optionMenuSettings[(int)screen].buttonLayout[curLayoutIndex].GUIGroupSizeX * Screen.width/curScreenMaxX;
		curGUIGroupSizeY = optionMenuSettings[(int)screen].buttonLayout[curLayoutIndex].GUIGroupSizeY * Screen.height/curScreenMaxY;
	}
	
	public void SetOnlineMenuButtons ()
	{
		// Same scaling as SetOptionMenuButtons, from onlineMenuSettings; used by both the Game
		// Center and OpenFeint screens.
		curButtonSizeX = onlineMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonWidth * Screen.width/curScreenMaxX;
		curButtonSizeY = onlineMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonHeight * Screen.height/curScreenMaxY;
		curButtonPosBufferX = onlineMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonPosBufferX * Screen.width/curScreenMaxX;
		curButtonPosBufferY = onlineMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonPosBufferY * Screen.height/curScreenMaxY;
		curGUIGroupPosX = onlineMenuSettings[(int)screen].buttonLayout[curLayoutIndex].GUIGroupPosX * Screen.width/curScreenMaxX;
		curGUIGroupPosY = onlineMenuSettings[(int)screen].buttonLayout[curLayoutIndex].GUIGroupPosY  * Screen.height/curScreenMaxY;
		curGUIGroupSizeX = onlineMenuSettings[(int)screen].buttonLayout[curLayoutIndex].GUIGroupSizeX * Screen.width/curScreenMaxX;
		curGUIGroupSizeY = onlineMenuSettings[(int)screen].buttonLayout[curLayoutIndex].GUIGroupSizeY * Screen.height/curScreenMaxY;
	}
	
	public void SetShareMenuButtons ()
	{
		// Same scaling, from shareMenuSettings.
		curButtonSizeX = shareMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonWidth * Screen.width/curScreenMaxX;
		curButtonSizeY = shareMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonHeight * Screen.height/curScreenMaxY;
		curButtonPosBufferX = shareMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonPosBufferX * Screen.width/curScreenMaxX;
		curButtonPosBufferY = shareMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonPosBufferY * Screen.height/curScreenMaxY;
		curGUIGroupPosX = shareMenuSettings[(int)screen].buttonLayout[curLayoutIndex].GUIGroupPosX * Screen.width/curScreenMaxX;
		curGUIGroupPosY = shareMenuSettings[(int)screen].buttonLayout[curLayoutIndex].GUIGroupPosY  * Screen.height/curScreenMaxY;
		curGUIGroupSizeX = shareMenuSettings[(int)screen].buttonLayout[curLayoutIndex].GUIGroupSizeX * Screen.width/curScreenMaxX;
		curGUIGroupSizeY = shareMenuSettings[(int)screen].buttonLayout[curLayoutIndex].GUIGroupSizeY * Screen.height/curScreenMaxY;
	}
	
	public void SetRateMenuButtons ()
	{
		// Same scaling, from rateMenuSettings.
		curButtonSizeX = rateMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonWidth * Screen.width/curScreenMaxX;
		curButtonSizeY = rateMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonHeight * Screen.height/curScreenMaxY;
		curButtonPosBufferX = rateMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonPosBufferX * Screen.width/curScreenMaxX;
		curButtonPosBufferY = rateMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonPosBufferY * Screen.height/curScreenMaxY;
		curGUIGroupPosX = rateMenuSettings[(int)screen].buttonLayout[curLayoutIndex].GUIGroupPosX * Screen.width/curScreenMaxX;
		curGUIGroupPosY = rateMenuSettings[(int)screen].buttonLayout[curLayoutIndex].GUIGroupPosY  * Screen.height/curScreenMaxY;
		curGUIGroupSizeX = rateMenuSettings[(int)screen].buttonLayout[curLayoutIndex].GUIGroupSizeX * Screen.width/curScreenMaxX;
		curGUIGroupSizeY = rateMenuSettings[(int)screen].buttonLayout[curLayoutIndex].GUIGroupSizeY * Screen.height/curScreenMaxY;
	}
	
	public void SetCreditsMenuButtons ()
	{
		// Same scaling, from creditsMenuSettings; also feeds the OpenFeint prompt, which borrows
		// layouts 3 to 5.
		curButtonSizeX = creditsMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonWidth * Screen.width/curScreenMaxX;
		curButtonSizeY = creditsMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonHeight * Screen.height/curScreenMaxY;
		curButtonPosBufferX = creditsMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonPosBufferX * Screen.width/curScreenMaxX;
		curButtonPosBufferY = creditsMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonPosBufferY * Screen.height/curScreenMaxY;
		curGUIGroupPosX = creditsMenuSettings[(int)screen].buttonLayout[curLayoutIndex].GUIGroupPosX * Screen.width/curScreenMaxX;
		curGUIGroupPosY = creditsMenuSettings[(int)screen].buttonLayout[curLayoutIndex].GUIGroupPosY  * Screen.height/curScreenMaxY;
		curGUIGroupSizeX = creditsMenuSettings[(int)screen].buttonLayout[curLayoutIndex].GUIGroupSizeX * Screen.width/curScreenMaxX;
		curGUIGroupSizeY = creditsMenuSettings[(int)screen].buttonLayout[curLayoutIndex].GUIGroupSizeY * Screen.height/curScreenMaxY;
	}
	
	public void SetTutorialMenuButtons ()
	{
		// Same scaling, from tutorialMenuSettings.
		curButtonSizeX = tutorialMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonWidth * Screen.width/curScreenMaxX;
		curButtonSizeY = tutorialMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonHeight * Screen.height/curScreenMaxY;
		curButtonPosBufferX = tutorialMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonPosBufferX * Screen.width/curScreenMaxX;
		curButtonPosBufferY = tutorialMenuSettings[(int)screen].buttonLayout[curLayoutIndex].buttonPosBufferY * Screen.height/curScreenMaxY;
		curGUIGroupPosX = tutorialMenuSettings[(int)screen].buttonLayout[curLayoutIndex].GUIGroupPosX * Screen.width/curScreenMaxX;
		curGUIGroupPosY = tutorialMenuSettings[(int)screen].buttonLayout[curLayoutIndex].GUIGroupPosY  * Screen.height/curScreenMaxY;
		curGUIGroupSizeX = tutorialMenuSettings[(int)screen].buttonLayout[curLayoutIndex].GUIGroupSizeX * Screen.width/curScreenMaxX;
		curGUIGroupSizeY = tutorialMenuSettings[(int)screen].buttonLayout[curLayoutIndex].GUIGroupSizeY * Screen.height/curScreenMaxY;
	}

	/// <summary>
	/// Scratch geometry written by the Set methods and read by the draw calls that follow them. It
	/// holds only the layout most recently set up.
	/// </summary>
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
	/// <summary>
	/// Chosen before each Set call and each settings lookup; draw code that reads curButton...
	/// values assumes the matching Set call has just run.
	/// </summary>
	private int curLayoutIndex;
	/// <summary>
	/// Floats so that group size divided by count keeps fractions.
	/// </summary>
	private float columnTotal;
	private float rowTotal;
	/// <summary>
	/// Overwritten by every grid loop before use; the starting values matter only if something
	/// reads them before any grid is drawn.
	/// </summary>
	private int curColumn = 0;
	private int curRow = 1;
	private int curButtonIndex;
	/// <summary>
	/// Design resolution from Awake and the divisor for all scaling, so Awake must run before any
	/// GUI pass.
	/// </summary>
	private float curScreenMaxX;
	private float curScreenMaxY;
	private float curScreenRatio;
	
	/// <summary>
	/// Finishes the request recorded by OnGUIGameCenter, opening today's leaderboard or the
	/// achievements, then clears the pending state and hides the activity view shown when login
	/// started.
	/// </summary>
	public void playerAuthenticated()
	{
		Debug.Log("playerAuthenticated");
		if (onlineState == OnlineEnum.getLeaderboard)
			GameCenterBinding.showLeaderboardWithTimeScope( GameCenterLeaderboardTimeScope.Today );
		else if (onlineState == OnlineEnum.getAchievements)
			GameCenterBinding.showAchievements();
		onlineState = OnlineEnum.none;
		EtceteraBinding.hideActivityView();
	}
	

	/// <summary>
	/// Hides the activity view and picks the message: a connection error if no request was pending,
	/// otherwise a login error. Switching to showError makes OnGUIGameCenter draw the error panel
	/// on its next pass.
	/// </summary>
	public void playerFailedToAuthenticate( string error )
	{
		Debug.Log( "playerFailedToAuthenticate: " + error );
		EtceteraBinding.hideActivityView();
		if (onlineState == OnlineEnum.none)
			errorText = stringTable["noConnectionError"].ToString();
		else
			errorText = stringTable["gameCenterError"].ToString();
		
		onlineState = OnlineEnum.showError;
	}


	
	/// <summary>
	/// Only logs; no menu state changes on logout.
	/// </summary>
	public void playerLoggedOut()
	{
		Debug.Log( "playerLoggedOut" );
	}
}
