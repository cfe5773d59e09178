/*
 * Queues and draws in-game pop-up messages (tutorial, text, friend, rocket, collectable and
 * achievement) that are configured in inspector arrays. On each Update it first scans every array
 * once per level, copying entries whose first layout is flagged and tied to the loaded level into
 * per-kind lists. It then picks which queued entry to show for the current game state, sets
 * showMessage and reports level-15 achievements. OnGUI reads those picks, scales the chosen layout
 * from a reference resolution to the screen and draws it; a click clears the entry's flag, drops
 * it from its list and may set saveGameNeeded. Loading a level empties every list and re-arms the
 * scan.
 */
using UnityEngine;
using System;
[Serializable]
public class messageController: MonoBehaviour {

	/// <summary>
	/// Scaled pixel values written by the Set*Message methods and read by OnGUI to size the button
	/// or label; they hold whatever layout was computed last.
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
	/// <summary>
	/// Top-left corner of the button or label in screen pixels, scaled the same way as the sizes.
	/// </summary>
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
	/// Index into a settings array, read only by the Set*Message variants that index the inspector
	/// arrays; SetMessage and SetTextMessage read the picked entry instead.
	/// </summary>
	private int curLayoutIndex;
	private float columnTotal;
	private float rowTotal;
	private int curColumn;
	private int curRow = 1;
	/// <summary>
	/// Reference resolution the inspector layout values are authored against, chosen in Awake from
	/// the camera aspect. Every scaled value divides by these, and Awake sets them to non-zero
	/// values in every branch.
	/// </summary>
	private float curScreenMaxX;
	private float curScreenMaxY;
	private float curScreenRatio;
	/// <summary>
	/// One entry per configurable message. Only messageLayout[0] of each entry is read, and its
	/// messageSettings array is indexed by (int)menuStates.screen, so it needs an element for each
	/// screen size Awake can pick.
	/// </summary>
	public messageScreenRatio[] tutorialMessageSettings;
	public messageScreenRatio[] textMessageSettings;
	public messageScreenRatio[] friendMessageSettings;
	public messageScreenRatio[] rocketMessageSettings;
	public messageScreenRatio[] collectableMessageSettings;
	public messageScreenRatio[] achievementMessageSettings;
	/// <summary>
	/// Static so other scripts can read it; ShowMessages recomputes it every Update from the list
	/// counts.
	/// </summary>
	public static bool showMessage;
	/// <summary>
	/// When true, the next Update rescans the settings arrays; the scan clears it and a level load
	/// sets it again.
	/// </summary>
	public static bool shouldCheckForMessages;
	/// <summary>
	/// Set when a rocket message is queued for this level and cleared when that message is
	/// dismissed.
	/// </summary>
	public static bool showingRocketTutorial;
	/// <summary>
	/// Raised when a tutorial, friend or rocket message is dismissed or a text message is cleared;
	/// CheckForFlaggedMessages lowers it again.
	/// </summary>
	public bool saveGameNeeded;
	
	/// <summary>
	/// Current pick for the modal message; ReadAndSortOrder overwrites it and OnGUI branches on its
	/// message type. Nothing sets it to null, so it keeps its last value after its list empties.
	/// </summary>
	private messageOptions curMessageSetup;
	/// <summary>
	/// Separate slot for text messages so they can draw alongside the modal one; EmptyOutLists and
	/// the clearing branches in OnGUI set it to null.
	/// </summary>
	private messageOptions curTextMessageSetup;
	
	/// <summary>
	/// Untyped lists, so every read is cast back to messageOptions. Entries are the same objects
	/// held in the settings arrays, so clearing secondaryState on a dismissed entry changes the
	/// inspector data as well.
	/// </summary>
	private Boo.Lang.List tutorialList = new Boo.Lang.List();
	private Boo.Lang.List textList = new Boo.Lang.List();
	private Boo.Lang.List friendList = new Boo.Lang.List();
	private Boo.Lang.List rocketList = new Boo.Lang.List();
	private Boo.Lang.List collectableList = new Boo.Lang.List();
	private Boo.Lang.List achievementList = new Boo.Lang.List();
	/// <summary>
	/// Settings-array indices pushed by the scan, tutorial matches first and then text matches.
	/// OnGUI reads the last one as the tutorial layout index and pops it when a tutorial is
	/// dismissed.
	/// </summary>
	private Boo.Lang.List curIndex = new Boo.Lang.List();
	
	// Use this for initialization
	public void Awake () {
		// Forces a scan on the first Update.
		shouldCheckForMessages = true;
		saveGameNeeded = false;
		// Picks the layout size class from the camera aspect. For example, 4:3 (about 1.33) gives
		// small with a 1024 by 768 reference, 3:2 (1.5) gives medium with 960 by 640, and 16:9
		// (about 1.78) gives large with 1024 by 600.
		if(Camera.main.aspect > 0 && Camera.main.aspect <= 1.4)
		{	
			menuStates.screen = menuStates.res.small;
			curScreenMaxX = 1024;
			curScreenMaxY = 768;
		}
		else if(Camera.main.aspect > 1.4 && Camera.main.aspect <= 1.6)
		{
			menuStates.screen = menuStates.res.medium;
			curScreenMaxX = 960;
			curScreenMaxY = 640;
		}
		else if(Camera.main.aspect > 1.6)
		{
			menuStates.screen = menuStates.res.large;
			curScreenMaxX = 1024;
			curScreenMaxY = 600;
		}
		else
		{
			// Only a non-positive aspect reaches this branch; the reference size is set, but
			// menuStates.screen keeps whatever value it already had.
			curScreenMaxX = 1024;
			curScreenMaxY = 768;
		}
		showingRocketTutorial = false;
	}

	public void Start () {
	}

	public void Update () {
		// Order matters: the queues are filled before a pick is made, and the pick is made before
		// showMessage is computed, so OnGUI, which Unity calls after Update, sees a consistent
		// state.
		if(shouldCheckForMessages) CheckForFlaggedMessages();
		ReadAndSortOrder();
		ShowMessages();
		// While a level is loading, the queues are emptied and the scan is re-armed, so it runs
		// again on a later frame.
		if(Application.isLoadingLevel)
		{
			shouldCheckForMessages = true;
			EmptyOutLists();
		}
	}
	
	public void EmptyOutLists() {
		// curMessageSetup is not cleared here, so it keeps the last pick until ReadAndSortOrder
		// replaces it.
		curTextMessageSetup = null;
		curIndex.Clear();
		tutorialList.Clear();
		textList.Clear();
		friendList.Clear();
		rocketList.Clear();
		collectableList.Clear();
		achievementList.Clear();
	}

	/// <summary>
	/// Adds each flagged entry for the loaded level to the list for its kind. It does not check
	/// whether an entry is already queued, so it relies on shouldCheckForMessages to run once per
	/// level; a second run would add the same entries again.
	/// </summary>
	public void CheckForFlaggedMessages() {	
		for(int i = 0; i != tutorialMessageSettings.Length; i++) {
			// An entry qualifies only when its first layout has secondaryState set and names the
			// loaded level exactly.
			if(tutorialMessageSettings[i].messageLayout[0].secondaryState) {
				if(Application.loadedLevelName == tutorialMessageSettings[i].messageLayout[0].levelToRunOn) {
					tutorialList.Add(tutorialMessageSettings[i].messageLayout[0]);
					// Tutorial and text indices share curIndex, with tutorial indices pushed
					// first.
					curIndex.Add(i);
				}
			}
		}
		for(int i = 0; i != textMessageSettings.Length; i++) {
			if(textMessageSettings[i].messageLayout[0].secondaryState) {
				if(Application.loadedLevelName == textMessageSettings[i].messageLayout[0].levelToRunOn) {
					textList.Add(textMessageSettings[i].messageLayout[0]);
					curIndex.Add(i);
				}
			}
		}
		for(int i = 0; i != friendMessageSettings.Length; i++) {
			if(friendMessageSettings[i].messageLayout[0].secondaryState) {
				if(Application.loadedLevelName == friendMessageSettings[i].messageLayout[0].levelToRunOn) {
					friendList.Add(friendMessageSettings[i].messageLayout[0]);
				}
			}
		}
		for(int i = 0; i != rocketMessageSettings.Length; i++) {
			if(rocketMessageSettings[i].messageLayout[0].secondaryState) {
				if(Application.loadedLevelName == rocketMessageSettings[i].messageLayout[0].levelToRunOn) {
					// Raised as soon as any rocket message is queued for this level.
					showingRocketTutorial = true;
					rocketList.Add(rocketMessageSettings[i].messageLayout[0]);
				}
			}
		}
		for(int i = 0; i != collectableMessageSettings.Length; i++) {
			if(collectableMessageSettings[i].messageLayout[0].secondaryState == true) {
				if(Application.loadedLevelName == collectableMessageSettings[i].messageLayout[0].levelToRunOn) {
					collectableList.Add(collectableMessageSettings[i].messageLayout[0]);
				}
			}
		}
		for(int i = 0; i != achievementMessageSettings.Length; i++) {
			if(achievementMessageSettings[i].messageLayout[0].secondaryState == true) {
				if(Application.loadedLevelName == achievementMessageSettings[i].messageLayout[0].levelToRunOn) {
					achievementList.Add(achievementMessageSettings[i].messageLayout[0]);
				}
			}
		}
	// Cleared after the loops even when nothing matched, so the scan does not repeat until a level
	// load.
	shouldCheckForMessages = false;
	saveGameNeeded = false;
	}

	/// <summary>
	/// Assignment order sets priority. During start, a queued tutorial overrides a friend note,
	/// and both override an achievement or collectable note. During play, a text message goes to
	/// its own slot, so it can show beside a rocket message.
	/// Only element 0 of each list is used, and the next entry shows once the first is removed.
	/// Other game states leave both picks unchanged.
	/// </summary>
	public void ReadAndSortOrder() {
		if(gameStates.gameState == gameStates.player.start) {
			if(collectableList.Count > 0) curMessageSetup = (messageOptions)collectableList[0];
			if(achievementList.Count > 0) curMessageSetup = (messageOptions)achievementList[0];
			if(friendList.Count > 0) curMessageSetup = (messageOptions)friendList[0];
			if(tutorialList.Count > 0) curMessageSetup = (messageOptions)tutorialList[0];
		}
		if(gameStates.gameState == gameStates.player.play) {
			if(rocketList.Count > 0) curMessageSetup = (messageOptions)rocketList[0];
			if(textList.Count > 0) curTextMessageSetup = (messageOptions)textList[0];
		}
	}
	public void ShowMessages() {
		// showMessage is true while any tutorial, friend, collectable or achievement message is
		// queued; only a tutorial or friend note reports the level-15 achievements.
		if(tutorialList.Count > 0 || friendList.Count > 0) {
			showMessage = true;
			//	set achievements
			if(GameCenterBinding.isGameCenterAvailable())
			{
				if(GameCenterBinding.isPlayerAuthenticated())
				{
					if(menuStates.freeGame == true) {
						if(Application.loadedLevelName == "s1lvl15") GameCenterBinding.reportAchievement("parachute_1440502", 100);
						if(Application.loadedLevelName == "s2lvl15") GameCenterBinding.reportAchievement("gyro_1440512", 100);
						if(Application.loadedLevelName == "s3lvl15") GameCenterBinding.reportAchievement("dart_1440522", 100);
					} else {
						if(Application.loadedLevelName == "s1lvl15") GameCenterBinding.reportAchievement("parachute_1441502", 100);
						if(Application.loadedLevelName == "s2lvl15") GameCenterBinding.reportAchievement("gyro_1441522", 100);
						if(Application.loadedLevelName == "s3lvl15") GameCenterBinding.reportAchievement("dart_1441532", 100);					
					}
				}
			}

			// Same level checks, sent through menuStates.openFeintController with numeric IDs;
			// freeGame again selects the set.
			if(menuStates.freeGame == true) {
				if(Application.loadedLevelName == "s1lvl15") menuStates.openFeintController.UnlockAchievement(1440502);
				if(Application.loadedLevelName == "s2lvl15") menuStates.openFeintController.UnlockAchievement(1440512);
				if(Application.loadedLevelName == "s3lvl15") menuStates.openFeintController.UnlockAchievement(1440522);
			} else {
				if(Application.loadedLevelName == "s1lvl15") menuStates.openFeintController.UnlockAchievement(1441502);
				if(Application.loadedLevelName == "s2lvl15") menuStates.openFeintController.UnlockAchievement(1441522);
				if(Application.loadedLevelName == "s3lvl15") menuStates.openFeintController.UnlockAchievement(1441532);
			}
		} else showMessage = collectableList.Count > 0 || achievementList.Count > 0;
	}
	public void OnGUI () {
		// The tutorial, friend, rocket, collectable and achievement branches all test
		// curMessageSetup.message, so at most one of them draws per pass; the text branch is
		// independent and can draw as well. The && order means curMessageSetup is only
		// dereferenced once showMessage is true.
		if(showMessage == true && curMessageSetup.message == messageOptions.type.tutorial) {
			// Uses the most recently pushed index, or 0 when curIndex is empty; SetMessage below
			// reads the picked entry directly rather than this index.
			if(curIndex.Count - 1 >= 0) curLayoutIndex = (int)curIndex[curIndex.Count - 1];
			else if(curIndex.Count - 1 < 0) curLayoutIndex = 0;
			SetMessage();
			if(curMessageSetup.secondaryState == true) {
				// Resetting to the default skin draws the full-screen backdrop box with the
				// default look; the message's own skin is then applied for the button.
				GUI.skin = null;
				GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty);
				GUI.skin = curMessageSetup.curGUIskin;
				if(GUI.Button(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), string.Empty)) {
					// Dismissing a "newRocket" tutorial unlocks the rocket at its enumIndex in
					// rocketSelectionMenu.rocketCollection.
					if(curMessageSetup.messageText == "newRocket") {
						if(rocketSelectionMenu.rocketCollection[curMessageSetup.enumIndex].isLocked == true) {
							rocketSelectionMenu.rocketCollection[curMessageSetup.enumIndex].isLocked = false;
						}
					}
					// Dismissal removes the entry by reference, pops the last curIndex entry and
					// clears the entry's flag; with the flag cleared, a later scan will not queue
					// it again.
					tutorialList.Remove(curMessageSetup);
					curIndex.RemoveAt(curIndex.Count - 1);
					curMessageSetup.secondaryState = false;
					saveGameNeeded = true;
				}
			}
		}
		// Text messages have no button: the label stays up while in play state on its level. The
		// else branches below drop the pick once the game is out of play state and either no cages
		// remain or the rocket menu is open.
		if(gameStates.gameState == gameStates.player.play && curTextMessageSetup != null) {
			if(curTextMessageSetup.message == messageOptions.type.text) {
				if(curTextMessageSetup.levelToRunOn == Application.loadedLevelName) {
					curLayoutIndex = 0;
					SetTextMessage();
					if(curTextMessageSetup.secondaryState == true) {
						GUI.skin = curTextMessageSetup.curGUIskin;
						GUI.Label(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), curTextMessageSetup.messageText);
					}
				}
			}
		} else if(cameraMain.totalCages == 0 && curTextMessageSetup != null) {
			// Clearing the flag and the slot marks the text as seen, though the entry itself stays
			// in textList.
			curTextMessageSetup.secondaryState = false;
			curTextMessageSetup = null;
			saveGameNeeded = true;
		} else if(gameStates.gameState == gameStates.player.rocketMenu && curTextMessageSetup != null) {
			curTextMessageSetup.secondaryState = false;
			curTextMessageSetup = null;
			saveGameNeeded = true;
		}
		// Friend notes show their messageText on the button and are dismissed like tutorials, but
		// without touching curIndex.
		if(showMessage == true && curMessageSetup.message == messageOptions.type.friend) {
			curLayoutIndex = 0;
			SetMessage();
			if(curMessageSetup.secondaryState == true) {
				GUI.skin = null;
				GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty);
				GUI.skin = curMessageSetup.curGUIskin;
				if(GUI.Button(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), curMessageSetup.messageText)) {
					curMessageSetup.secondaryState = false;
					saveGameNeeded = true;
					friendList.Remove(curMessageSetup);
				}
			}
		}
		// Rocket messages draw only while the selected rocket matches the entry's enumIndex, so
		// switching rockets hides the message without dismissing it.
		if(gameStates.gameState == gameStates.player.play && curMessageSetup != null) {
			if(curMessageSetup.message == messageOptions.type.rocket) {
				if(rocketSelectionMenu.curRocketIndex == curMessageSetup.enumIndex) {
					curLayoutIndex = 0;
					SetMessage();
					if(curMessageSetup.secondaryState == true) {
						GUI.skin = null;
						GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty);
						GUI.skin = curMessageSetup.curGUIskin;
						if(GUI.Button(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), curMessageSetup.messageText)) {
							showingRocketTutorial = false;
							curMessageSetup.secondaryState = false;
							saveGameNeeded = true;
							rocketList.Remove(curMessageSetup);
						}
					}
				}
			}
		}
		// SetCollectibleMessage reads collectableMessageSettings at curLayoutIndex 0, not the
		// picked entry, so every collectable note uses the first entry's layout.
		if(showMessage == true && curMessageSetup.message == messageOptions.type.collectable) {
			curLayoutIndex = 0;
			SetCollectibleMessage();
			if(curMessageSetup.secondaryState == true) {
				GUI.skin = null;
				GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty);
				GUI.skin = curMessageSetup.curGUIskin;
				if(GUI.Button(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), curMessageSetup.messageText)) {
					// Unlike the tutorial, friend and rocket branches, dismissing here leaves
					// saveGameNeeded unchanged.
					curMessageSetup.secondaryState = false;
					collectableList.Remove(curMessageSetup);
				}
			}
		}
		if(showMessage == true && curMessageSetup.message == messageOptions.type.achievement) {
			curLayoutIndex = 0;
			// The layout again comes from achievementMessageSettings[0], because curLayoutIndex
			// was just set to 0.
			SetAchievementMessage();
			if(curMessageSetup.secondaryState == true) {
				GUI.skin = null;
				GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty);
				GUI.skin = curMessageSetup.curGUIskin;
				if(GUI.Button(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), curMessageSetup.messageText)) {
					curMessageSetup.secondaryState = false;
					achievementList.Remove(curMessageSetup);
				}
			}
		}
	}
	/// <summary>
	/// Scales the layout of tutorialMessageSettings[curLayoutIndex] for the current screen size
	/// class. Each horizontal value is multiplied by Screen.width and divided by curScreenMaxX, and
	/// each vertical one uses Screen.height over curScreenMaxY. For example, a buttonWidth of 200
	/// on the 960-wide medium reference at Screen.width 1920 becomes 200 * 1920 / 960 = 400 pixels.
	/// </summary>
	public void SetTutorialMessage() {
		curButtonSizeX = tutorialMessageSettings[curLayoutIndex].messageLayout[0].messageSettings[(int)menuStates.screen].buttonWidth * Screen.width / curScreenMaxX;	
		curButtonSizeY = tutorialMessageSettings[curLayoutIndex].messageLayout[0].messageSettings[(int)menuStates.screen].buttonHeight * Screen.height / curScreenMaxY;	
		curButtonPosBufferX = tutorialMessageSettings[curLayoutIndex].messageLayout[0].messageSettings[(int)menuStates.screen].buttonPosBufferX * Screen.width / curScreenMaxX;
		curButtonPosBufferY = tutorialMessageSettings[curLayoutIndex].messageLayout[0].messageSettings[(int)menuStates.screen].buttonPosBufferY * Screen.height / curScreenMaxY;
		curGUIGroupPosX = tutorialMessageSettings[curLayoutIndex].messageLayout[0].messageSettings[(int)menuStates.screen].GUIGroupPosX * Screen.width / curScreenMaxX;
		curGUIGroupPosY = tutorialMessageSettings[curLayoutIndex].messageLayout[0].messageSettings[(int)menuStates.screen].GUIGroupSizeY * Screen.height / curScreenMaxY;
		curGUIGroupSizeX = tutorialMessageSettings[curLayoutIndex].messageLayout[0].messageSettings[(int)menuStates.screen].GUIGroupSizeX * Screen.width / curScreenMaxX;
		curGUIGroupSizeY = tutorialMessageSettings[curLayoutIndex].messageLayout[0].messageSettings[(int)menuStates.screen].GUIGroupSizeY * Screen.height / curScreenMaxY;
	}
	/// <summary>
	/// Same scaling as SetTutorialMessage, but read from the picked curMessageSetup, so
	/// curLayoutIndex has no effect here.
	/// </summary>
	public void SetMessage() {
		curButtonSizeX = curMessageSetup.messageSettings[(int)menuStates.screen].buttonWidth * Screen.width / curScreenMaxX;	
		curButtonSizeY = curMessageSetup.messageSettings[(int)menuStates.screen].buttonHeight * Screen.height / curScreenMaxY;	
		curButtonPosBufferX = curMessageSetup.messageSettings[(int)menuStates.screen].buttonPosBufferX * Screen.width / curScreenMaxX;
		curButtonPosBufferY = curMessageSetup.messageSettings[(int)menuStates.screen].buttonPosBufferY * Screen.height / curScreenMaxY;
		curGUIGroupPosX = curMessageSetup.messageSettings[(int)menuStates.screen].GUIGroupPosX * Screen.width / curScreenMaxX;
		curGUIGroupPosY = curMessageSetup.messageSettings[(int)menuStates.screen].GUIGroupSizeY * Screen.height / curScreenMaxY;
		curGUIGroupSizeX = curMessageSetup.messageSettings[(int)menuStates.screen].GUIGroupSizeX * Screen.width / curScreenMaxX;
		curGUIGroupSizeY = curMessageSetup.messageSettings[(int)menuStates.screen].GUIGroupSizeY * Screen.height / curScreenMaxY;
	}
	/// <summary>
	/// Same scaling for the text slot; OnGUI calls it only after checking that curTextMessageSetup
	/// is not null.
	/// </summary>
	public void SetTextMessage() {
		curButtonSizeX = curTextMessageSetup.messageSettings[(int)menuStates.screen].buttonWidth * Screen.width / curScreenMaxX;	
		curButtonSizeY = curTextMessageSetup.messageSettings[(int)menuStates.screen].buttonHeight * Screen.height / curScreenMaxY;	
		curButtonPosBufferX = curTextMessageSetup.messageSettings[(int)menuStates.screen].buttonPosBufferX * Screen.width / curScreenMaxX;
		curButtonPosBufferY = curTextMessageSetup.messageSettings[(int)menuStates.screen].buttonPosBufferY * Screen.height / curScreenMaxY;
		curGUIGroupPosX = curTextMessageSetup.messageSettings[(int)menuStates.screen].GUIGroupPosX * Screen.width / curScreenMaxX;
		curGUIGroupPosY = curTextMessageSetup.messageSettings[(int)menuStates.screen].GUIGroupSizeY * Screen.height / curScreenMaxY;
		curGUIGroupSizeX = curTextMessageSetup.messageSettings[(int)menuStates.screen].GUIGroupSizeX * Screen.width / curScreenMaxX;
		curGUIGroupSizeY = curTextMessageSetup.messageSettings[(int)menuStates.screen].GUIGroupSizeY * Screen.height / curScreenMaxY;
	}
	/// <summary>
	/// Same scaling, read from friendMessageSettings at curLayoutIndex, which must be within that
	/// array's length.
	/// </summary>
	public void SetFriendMessage() {
		curButtonSizeX = friendMessageSettings[curLayoutIndex].messageLayout[0].messageSettings[(int)menuStates.screen].buttonWidth * Screen.width / curScreenMaxX;	
		curButtonSizeY = friendMessageSettings[curLayoutIndex].messageLayout[0].messageSettings[(int)menuStates.screen].buttonHeight * Screen.height / curScreenMaxY;	
		curButtonPosBufferX = friendMessageSettings[curLayoutIndex].messageLayout[0].messageSettings[(int)menuStates.screen].buttonPosBufferX * Screen.width / curScreenMaxX;
		curButtonPosBufferY = friendMessageSettings[curLayoutIndex].messageLayout[0].messageSettings[(int)menuStates.screen].buttonPosBufferY * Screen.height / curScreenMaxY;
		curGUIGroupPosX = friendMessageSettings[curLayoutIndex].messageLayout[0].messageSettings[(int)menuStates.screen].GUIGroupPosX * Screen.width / curScreenMaxX;
		curGUIGroupPosY = friendMessageSettings[curLayoutIndex].messageLayout[0].messageSettings[(int)menuStates.screen].GUIGroupSizeY * Screen.height / curScreenMaxY;
		curGUIGroupSizeX = friendMessageSettings[curLayoutIndex].messageLayout[0].messageSettings[(int)menuStates.screen].GUIGroupSizeX * Screen.width / curScreenMaxX;
		curGUIGroupSizeY = friendMessageSettings[curLayoutIndex].messageLayout[0].messageSettings[(int)menuStates.screen].GUIGroupSizeY * Screen.height / curScreenMaxY;
	}
	/// <summary>
	/// Same scaling, read from rocketMessageSettings at curLayoutIndex.
	/// </summary>
	public void SetRocketMessage() {
		curButtonSizeX = rocketMessageSettings[curLayoutIndex].messageLayout[0].messageSettings[(int)menuStates.screen].buttonWidth * Screen.width / curScreenMaxX;	
		curButtonSizeY = rocketMessageSettings[curLayoutIndex].messageLayout[0].messageSettings[(int)menuStates.screen].buttonHeight * Screen.height / curScreenMaxY;	
		curButtonPosBufferX = rocketMessageSettings[curLayoutIndex].messageLayout[0].messageSettings[(int)menuStates.screen].buttonPosBufferX * Screen.width / curScreenMaxX;
		curButtonPosBufferY = rocketMessageSettings[curLayoutIndex].messageLayout[0].messageSettings[(int)menuStates.screen].buttonPosBufferY * Screen.height / curScreenMaxY;
		curGUIGroupPosX = rocketMessageSettings[curLayoutIndex].messageLayout[0].messageSettings[(int)menuStates.screen].GUIGroupPosX * Screen.width / curScreenMaxX;
		curGUIGroupPosY = rocketMessageSettings[curLayoutIndex].messageLayout[0].messageSettings[(int)menuStates.screen].GUIGroupSizeY * Screen.height / curScreenMaxY;
		curGUIGroupSizeX = rocketMessageSettings[curLayoutIndex].messageLayout[0].messageSettings[(int)menuStates.screen].GUIGroupSizeX * Screen.width / curScreenMaxX;
		curGUIGroupSizeY = rocketMessageSettings[curLayoutIndex].messageLayout[0].messageSettings[(int)menuStates.screen].GUIGroupSizeY * Screen.height / curScreenMaxY;
	}
	/// <summary>
	/// Same scaling, read from collectableMessageSettings at curLayoutIndex; OnGUI calls it with
	/// index 0.
	/// </summary>
	public void SetCollectibleMessage() {
		curButtonSizeX = collectableMessageSettings[curLayoutIndex].messageLayout[0].messageSettings[(int)menuStates.screen].buttonWidth * Screen.width / curScreenMaxX;	
		curButtonSizeY = collectableMessageSettings[curLayoutIndex].messageLayout[0].messageSettings[(int)menuStates.screen].buttonHeight * Screen.height / curScreenMaxY;	
		curButtonPosBufferX = collectableMessageSettings[curLayoutIndex].messageLayout[0].messageSettings[(int)menuStates.screen].buttonPosBufferX * Screen.width / curScreenMaxX;
		curButtonPosBufferY = collectableMessageSettings[curLayoutIndex].messageLayout[0].messageSettings[(int)menuStates.screen].buttonPosBufferY * Screen.height / curScreenMaxY;
		curGUIGroupPosX = collectableMessageSettings[curLayoutIndex].messageLayout[0].messageSettings[(int)menuStates.screen].GUIGroupPosX * Screen.width / curScreenMaxX;
		curGUIGroupPosY = collectableMessageSettings[curLayoutIndex].messageLayout[0].messageSettings[(int)menuStates.screen].GUIGroupSizeY * Screen.height / curScreenMaxY;
		curGUIGroupSizeX = collectableMessageSettings[curLayoutIndex].messageLayout[0].messageSettings[(int)menuStates.screen].GUIGroupSizeX * Screen.width / curScreenMaxX;
		curGUIGroupSizeY = collectableMessageSettings[curLayoutIndex].messageLayout[0].messageSettings[(int)menuStates.screen].GUIGroupSizeY * Screen.height / curScreenMaxY;
	}
	/// <summary>
	/// Same scaling, read from achievementMessageSettings at curLayoutIndex; OnGUI calls it with
	/// index 0.
	/// </summary>
	public void SetAchievementMessage() {
		curButtonSizeX = achievementMessageSettings[curLayoutIndex].messageLayout[0].messageSettings[(int)menuStates.screen].buttonWidth * Screen.width / curScreenMaxX;	
		curButtonSizeY = achievementMessageSettings[curLayoutIndex].messageLayout[0].messageSettings[(int)menuStates.screen].buttonHeight * Screen.height / curScreenMaxY;	
		curButtonPosBufferX = achievementMessageSettings[curLayoutIndex].messageLayout[0].messageSettings[(int)menuStates.screen].buttonPosBufferX * Screen.width / curScreenMaxX;
		curButtonPosBufferY = achievementMessageSettings[curLayoutIndex].messageLayout[0].messageSettings[(int)menuStates.screen].buttonPosBufferY * Screen.height / curScreenMaxY;
		curGUIGroupPosX = achievementMessageSettings[curLayoutIndex].messageLayout[0].messageSettings[(int)menuStates.screen].GUIGroupPosX * Screen.width / curScreenMaxX;
		curGUIGroupPosY = achievementMessageSettings[curLayoutIndex].messageLayout[0].messageSettings[(int)menuStates.screen].GUIGroupSizeY * Screen.height / curScreenMaxY;
		curGUIGroupSizeX = achievementMessageSettings[curLayoutIndex].messageLayout[0].messageSettings[(int)menuStates.screen].GUIGroupSizeX * Screen.width / curScreenMaxX;
		curGUIGroupSizeY = achievementMessageSettings[curLayoutIndex].messageLayout[0].messageSettings[(int)menuStates.screen].GUIGroupSizeY * Screen.height / curScreenMaxY;	
	}
}
