/*
 * Drives the rocket selection screen's GUI. Awake spawns the shared background and cloud sprites
 * and picks a screen size band from the camera aspect. OnGUI, while the game state is the rocket
 * menu, draws four layout slots in turn. For each slot it sets curLayoutIndex and then calls
 * SetRocketMenuButtons, which rescales that slot's authored rectangle into the pixel fields the
 * next GUI call reads, so those two steps must stay paired and in that order.
 */
using UnityEngine;

[System.Serializable]
public class rocketSelectionCamController : MonoBehaviour
{
	/// <summary>
	/// Indexed by the integer value of menuStates.screen; each entry needs at least four
	/// buttonLayout slots, since OnGUI reads indices 0 to 3.
	/// </summary>
	public screenRatio[] rocketMenuSettings;
	public GameObject rocketMenuBG;
	public GameObject rocketMenuCloud;
	public Texture2D rocketMenuBackButton;
	public GUISkin acceptButton;
	public GUISkin rocketNoGUI;
	public GUISkin rocketNameFont;
	public GUISkin rocketDescriptionFont;
	/// <summary>
	/// Static, so every instance shares the sprites across scene loads; Awake creates them only
	/// while they are null.
	/// </summary>
	public static GameObject menuBGSprite;
	public static GameObject menuCloudSprite;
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
	private int curLayoutIndex = 2;
	private float columnTotal;
	private float rowTotal;
	private int curColumn;
	private int curRow = 1;
	/// <summary>
	/// Reference resolution the layout values are authored against; every branch of Awake sets it,
	/// and SetRocketMenuButtons divides by it.
	/// </summary>
	private float curScreenMaxX;
	private float curScreenMaxY;
	private float curScreenRatio;
	
	
	
	public rocketSelectionCamController ()
	{
	}


	
	public void Awake ()
	{
		if (menuBGSprite == null) {
			menuBGSprite = (GameObject)Instantiate (rocketMenuBG, new Vector3 (transform.position.x, transform.position.y, transform.position.z + 15), Quaternion.Euler (0, 180, 0));
		}
		// Both sprites start hidden on every Awake, even when an earlier instance already created
		// them.
		menuBGSprite.active = false;
		if (menuCloudSprite == null) {
			menuCloudSprite = (GameObject)Instantiate (rocketMenuCloud, new Vector3 (transform.position.x, transform.position.y - 2, transform.position.z + 10), Quaternion.Euler (0, 180, 0));
		}
		menuCloudSprite.active = false;
		DontDestroyOnLoad (menuBGSprite);
		DontDestroyOnLoad (menuCloudSprite);

		// A 4:3 screen (1.33) falls in the small band at 1024x768, 3:2 (1.5) in the medium band at
		// 960x640, and 16:9 (1.78) in the large band at 1024x600.
		if (Camera.main.aspect > 0 && Camera.main.aspect <= 1.4) {
			menuStates.screen = menuStates.res.small;
			curScreenMaxX = 1024;
			curScreenMaxY = 768;
		} else if (Camera.main.aspect > 1.4 && Camera.main.aspect <= 1.6) {
			menuStates.screen = menuStates.res.medium;
			curScreenMaxX = 960;
			curScreenMaxY = 640;
		} else if (Camera.main.aspect > 1.6) {
			menuStates.screen = menuStates.res.large;
			curScreenMaxX = 1024;
			curScreenMaxY = 600;
		} else {
			curScreenMaxX = 1024;
			curScreenMaxY = 768;
		}
	}
	
	
	
	
	public void Update ()
	{
		
	}
	
	
	
	
	public void OnGUI ()
	{
		if (gameStates.gameState == gameStates.player.rocketMenu) {
			// Slot 0 is the back button.
			curLayoutIndex = 0;
			SetRocketMenuButtons ();
			GUI.skin = rocketMenuSettings [(int)menuStates.screen].buttonLayout [curLayoutIndex].buttonSettings [0].curGUIskin;
			if (GUI.Button (new Rect (curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), "")) {
				// Backing out restores the index of the rocket already held, stops the wheel and
				// pauses.
				rocketSelectionMenu.curRocketIndex = rocketController.heldRocketIndex;
				rocketSelectionMenu.wheelState = rocketSelectionMenu.rockets.stationary;
				gameStates.gameState = gameStates.player.pause;
			}
			if (rocketSelectionMenu.rayHitRocket) {
				// The accept button (slot 1) appears only when a rocket was hit and it is not the
				// placeholder entry.
				if (rocketSelectionMenu.rocketCollection [rocketSelectionMenu.curRocketIndex].name != "Coming Soon!") {
					curLayoutIndex = 1;
					SetRocketMenuButtons ();
					GUI.skin = rocketMenuSettings [(int)menuStates.screen].buttonLayout [curLayoutIndex].buttonSettings [0].curGUIskin;
					if (GUI.Button (new Rect (curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), "")) {
						rocketSelectionMenu.rocketMenuStartRotation = gameStates.rocketWheel.transform.eulerAngles;
						// The wheel's rotation is saved first, and the chosen index comes from
						// looking up curRocketString in rocketD rather than from curRocketIndex.
						rocketSelectionMenu.curRocketIndex = (int)rocketSelectionMenu.rocketD [rocketSelectionMenu.curRocketString];

						gameStates.gameState = gameStates.player.play;
					}
				}
			}
			// Slot 2 shows the rocket's name, or Locked when isLocked is set.
			curLayoutIndex = 2;
			SetRocketMenuButtons ();
			GUI.skin = rocketMenuSettings [(int)menuStates.screen].buttonLayout [curLayoutIndex].buttonSettings [0].curGUIskin;
			if (rocketSelectionMenu.rocketCollection [rocketSelectionMenu.curRocketIndex].isLocked)
				GUI.Label (new Rect (curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), "Locked");
			else
				GUI.Label (new Rect (curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), rocketSelectionMenu.rocketCollection [rocketSelectionMenu.curRocketIndex].name);
			// Slot 3 shows the description, or the stage that unlocks a locked rocket.
			curLayoutIndex = 3;
			SetRocketMenuButtons ();
			GUI.skin = rocketMenuSettings [(int)menuStates.screen].buttonLayout [curLayoutIndex].buttonSettings [0].curGUIskin;
			if (rocketSelectionMenu.rocketCollection [rocketSelectionMenu.curRocketIndex].isLocked)
				GUI.Label (new Rect (curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), "Unlock this rocket in Stage " + rocketSelectionMenu.rocketCollection [rocketSelectionMenu.curRocketIndex].stageAquired);
			else
				GUI.Label (new Rect (curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), rocketSelectionMenu.rocketCollection [rocketSelectionMenu.curRocketIndex].descriptionStr);
		}
		
	}
	
	
	
	/// <summary>
	/// Scales the current slot's authored values to screen pixels: x values by Screen.width /
	/// curScreenMaxX, y values by Screen.height / curScreenMaxY. For example, buttonWidth 200 on a
	/// 2048-wide screen in the small band gives 200 * 2048 / 1024 = 400.
	/// </summary>
	public void SetRocketMenuButtons ()
	{
		curButtonSizeX = rocketMenuSettings [(int)menuStates.screen].buttonLayout [curLayoutIndex].buttonWidth * Screen.width / curScreenMaxX;
		curButtonSizeY = rocketMenuSettings [(int)menuStates.screen].buttonLayout [curLayoutIndex].buttonHeight * Screen.height / curScreenMaxY;
		curButtonPosBufferX = rocketMenuSettings [(int)menuStates.screen].buttonLayout [curLayoutIndex].buttonPosBufferX * Screen.width / curScreenMaxX;
		curButtonPosBufferY = rocketMenuSettings [(int)menuStates.screen].buttonLayout [curLayoutIndex].buttonPosBufferY * Screen.height / curScreenMaxY;
		curGUIGroupPosX = rocketMenuSettings [(int)menuStates.screen].buttonLayout [curLayoutIndex].GUIGroupPosX * Screen.width / curScreenMaxX;
		curGUIGroupPosY = rocketMenuSettings [(int)menuStates.screen].buttonLayout [curLayoutIndex].GUIGroupPosY * Screen.height / curScreenMaxY;
		curGUIGroupSizeX = rocketMenuSettings [(int)menuStates.screen].buttonLayout [curLayoutIndex].GUIGroupSizeX * Screen.width / curScreenMaxX;
		curGUIGroupSizeY = rocketMenuSettings [(int)menuStates.screen].buttonLayout [curLayoutIndex].GUIGroupSizeY * Screen.height / curScreenMaxY;
	}
}
