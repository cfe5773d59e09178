/*
 * Draws a yearbook menu with Unity's immediate-mode GUI, either as a thumbnail grid or as a detail
 * page for one entry. Awake picks a screen class and a reference resolution from the camera
 * aspect, and each OnGUI pass draws the background, then branches on the static currentState. Each
 * section of a panel sets curLayoutIndex and calls a setter that scales that layout into shared
 * fields, then reads those fields to place its controls, so these three steps must stay in that
 * order. Clicking a freed thumbnail opens the detail page, and the back buttons return to the grid
 * or start loading a level.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class yearbookMenu : MonoBehaviour {

	public Texture2D yearbookBackground;
	public Texture2D yearbookTextBackground;
	
	/// <summary>
	/// Entries shown in the grid in row-major order; the detail view indexes each picture array
	/// from 0 to 2.
	/// </summary>
	public yearbookData[] yearbookList;
	
	/// <summary>
	/// Indexed first by the screen class cast to int, then by layout index 0 to 2: back button,
	/// thumbnail grid, title label.
	/// </summary>
	public screenRatio[] thumbMenuSettings;
	/// <summary>
	/// Same indexing for the detail view: back button, picture and text area, name and text labels.
	/// </summary>
	public screenRatio[] menuSettings;
	
	
	
	[System.Serializable]
	public enum displayState {
		thumb,
		detail
	}

	/// <summary>
	/// Static, so it is shared by all instances and outlives a scene; Awake resets it to thumb.
	/// </summary>
	public static displayState currentState = displayState.thumb;
	/// <summary>
	/// Index into yearbookList of the entry shown in the detail view.
	/// </summary>
	public int curPage = 0;
	/// <summary>
	/// Which of the entry's pictures is shown; it cycles through 0, 1 and 2.
	/// </summary>
	public int curImage = 0;
	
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
	
	private int curLayoutIndex;
	
	private float columnTotal;
	private float rowTotal;
	
	private int curColumn = 0;
	private int curRow = 1;
	
	/// <summary>
	/// Reference resolution that the layout values are authored against, chosen in Awake.
	/// </summary>
	private float curScreenMaxX;
	private float curScreenMaxY;
	
	private float curScreenRatio;
	
	// Use this for initialization
	public void Awake () {
		
		// Aspect up to 1.4 uses 1024x768, up to 1.6 uses 960x640, and above that 1024x600; a 16:9
		// camera (about 1.78) gets the large layout.
		if(Camera.main.aspect > 0 && Camera.main.aspect <= 1.4) {
			menuStates.screen = menuStates.res.small;
			curScreenMaxX = 1024;
			curScreenMaxY = 768;
		}
		else if(Camera.main.aspect > 1.4 && Camera.main.aspect <= 1.6) {
			menuStates.screen = menuStates.res.medium;
			curScreenMaxX = 960;
			curScreenMaxY = 640;
		}
		else if(Camera.main.aspect > 1.6) {
			menuStates.screen = menuStates.res.large;
			curScreenMaxX = 1024;
			curScreenMaxY = 600;
		}
		
		currentState = displayState.thumb;
		
		// WaitForSeconds in LoadThatScene runs on scaled time, so a timeScale left at zero would
		// stall the scene change.
		Time.timeScale = 1;
		
	}
	
	// Update is called once per frame
	public void Update () {
		
	}
	
	/// <summary>
	/// Records the source and the target level in loadScreen's static fields, starts its fade,
	/// waits one second for it, then opens the loading scene.
	/// </summary>
	private IEnumerator LoadThatScene(int levelToLoad) {
		
		loadScreen.lastScene = loadScreen.loadingFrom.yearbook;
		loadScreen.levelThatIsLoadingInt = levelToLoad;
		loadScreen.FadeOut();
		yield return new WaitForSeconds(1);
		Application.LoadLevel("loadScreen");
		
	}
	
	public void OnGUI () {
		
		// Drawn first so that every later control in this pass lies on top of it.
		GUI.DrawTexture( new Rect(0,0, Screen.width, Screen.height), yearbookBackground);
		
		if(currentState == displayState.thumb)
			ThumbGUI ();
		else if(currentState == displayState.detail)
			DetailGUI();
	}
	
	public void ThumbGUI () {
		
		curLayoutIndex = 0;
		SetThumbMenuButtons();
		
		// GUI.skin is global, so each section sets its own skin before drawing.
		GUI.skin = thumbMenuSettings[ (int)menuStates.screen ].buttonLayout[ curLayoutIndex ].buttonSettings[0].curGUIskin;
	
		// Empty-text button styled entirely by the skin; it starts loading the current level.
		if(GUI.Button(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), string.Empty)) {
			loadScreen.curLoadState = loadScreen.loadStates.isFadingOutWithImage;
				StartCoroutine(LoadThatScene(gameStates.curLevelNumber));
		}
		
		curLayoutIndex = 1;
		SetThumbMenuButtons();
		
		GUI.skin = thumbMenuSettings[ (int)menuStates.screen ].buttonLayout[ curLayoutIndex ].buttonSettings[0].curGUIskin;
		
		// Rects inside the group are relative to its top-left corner and are clipped to its size.
		GUI.BeginGroup ( new Rect( curGUIGroupPosX, curGUIGroupPosY, curGUIGroupSizeX, curGUIGroupSizeY) );
		
		// The stride between cells is one cell plus the buffer; with size 100 and buffer 10, row 1
		// column 2 sits at (230, 120).
		float spawnPosX = curButtonSizeX + curButtonPosBufferX;
		float spawnPosY = curButtonSizeY + curButtonPosBufferY;
		
		Texture2D curTexture = null;
		
		int i = 0;
		
		bool isFriendFreed = false;
		
		// Cells are filled row by row; cells past the end of the list stay empty, and entries past
		// rows times columns are not drawn.
		for (int rows = 0; rows < (int)rowTotal; rows++) {
			for (int columns = 0; columns < (int)columnTotal; columns++) {
				if(i < yearbookList.Length) {	//Only load a certain amount of yearbook images, based on the length of array
					// The same index i reads the message settings, so that list needs at least as
					// many entries as are drawn.
					if(menuStates.messageScript.friendMessageSettings[i].messageLayout[0].secondaryState == true) {	//Checks to see if this yearbook image should load with the secondary look
						curTexture = yearbookList[i].picture[0];
						isFriendFreed = false;
					}
					else {
						curTexture = yearbookList[i].picture[1];
						isFriendFreed = true;
					}
					
					GUI.DrawTexture(new Rect( curButtonPosBufferX + (spawnPosX * columns), curButtonPosBufferY + (spawnPosY * rows), curButtonSizeX, curButtonSizeY), curTexture);
					
					// The invisible button exists only for freed entries, so locked ones are
					// pictures that ignore clicks; a click opens the detail view on the second
					// picture.
					if( isFriendFreed && GUI.Button(new Rect(curButtonPosBufferX + (spawnPosX * columns), curButtonPosBufferY + (spawnPosY * rows), curButtonSizeX, curButtonSizeY), string.Empty)) {
						curPage = i;
						curImage = 1;
						currentState = displayState.detail;
					}
						
					i++;
				}
			}
		}
		
		
		GUI.EndGroup ();
		
		curLayoutIndex = 2;
		SetThumbMenuButtons();
		
		GUI.skin = thumbMenuSettings[ (int)menuStates.screen ].buttonLayout[ curLayoutIndex ].buttonSettings[0].curGUIskin;
	
		// The label text comes from the layout's actionToRun field after StringFix.
		GUI.Label(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), StringFix(thumbMenuSettings[ (int)menuStates.screen ].buttonLayout[ curLayoutIndex ].buttonSettings[0].actionToRun ));
		
		
	}
	
	public void DetailGUI() {
		
		curLayoutIndex = 0;
		SetMenuButtons();
		
		GUI.skin = menuSettings[ (int)menuStates.screen ].buttonLayout[ curLayoutIndex ].buttonSettings[0].curGUIskin;
	
		// Returns to the grid; curPage and curImage keep their values until the next thumbnail
		// click.
		if(GUI.Button(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), string.Empty)) {
			currentState = displayState.thumb;
		}
		
		curLayoutIndex = 1;
		SetMenuButtons();
		
		GUI.skin = menuSettings[ (int)menuStates.screen ].buttonLayout[ curLayoutIndex ].buttonSettings[0].curGUIskin;
		
		GUI.DrawTexture(new Rect( curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), yearbookList[curPage].picture[curImage]);
		
		// Invisible button over the picture; each click advances curImage 1, 2, 0, 1, so picture
		// needs at least three entries.
		if( GUI.Button(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), string.Empty)) {
			curImage++;
			
			if(curImage > 2)
				curImage = 0;
		}
		
		// Placed directly to the right of the picture by offsetting x by one picture width.
		GUI.DrawTexture(new Rect( curButtonPosBufferX + curButtonSizeX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), yearbookTextBackground);
		
		curLayoutIndex = 2;
		SetMenuButtons();
		
		// The name uses the layout's optional skin and the body text uses its main skin.
		GUI.skin = menuSettings[ (int)menuStates.screen ].buttonLayout[ curLayoutIndex ].buttonSettings[0].optionalGUISkin;
	
		GUI.Label(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), StringFix( yearbookList[ curPage ].name ));
		
		GUI.skin = menuSettings[ (int)menuStates.screen ].buttonLayout[ curLayoutIndex ].buttonSettings[0].curGUIskin;
	
		// The 50-pixel drop is not scaled by the screen ratio.
		GUI.Label(new Rect(curButtonPosBufferX, curButtonPosBufferY + 50, curButtonSizeX, curButtonSizeY), StringFix( yearbookList[ curPage ].text ));
		
	}
	
	/// <summary>
	/// Scales layout curLayoutIndex of the current screen class into the shared fields, multiplying
	/// each value by real screen size over reference size; a width of 100 on a 2048-wide screen
	/// with reference 1024 becomes 200. It also copies the grid's column and row counts.
	/// </summary>
	public void SetThumbMenuButtons() {
		
		curButtonSizeX = thumbMenuSettings[ (int)menuStates.screen ].buttonLayout[ curLayoutIndex ].buttonWidth * Screen.width / curScreenMaxX;
		curButtonSizeY = thumbMenuSettings[ (int)menuStates.screen ].buttonLayout[ curLayoutIndex ].buttonHeight * Screen.height / curScreenMaxY; ;
			
		curButtonPosBufferX = thumbMenuSettings[ (int)menuStates.screen ].buttonLayout[ curLayoutIndex ].buttonPosBufferX * Screen.width / curScreenMaxX;
		curButtonPosBufferY = thumbMenuSettings[ (int)menuStates.screen ].buttonLayout[ curLayoutIndex ].buttonPosBufferY * Screen.height / curScreenMaxY; ;
			
		curGUIGroupPosX = thumbMenuSettings[ (int)menuStates.screen ].buttonLayout[ curLayoutIndex ].GUIGroupPosX * Screen.width / curScreenMaxX;
		curGUIGroupPosY = thumbMenuSettings[ (int)menuStates.screen ].buttonLayout[ curLayoutIndex ].GUIGroupPosY * Screen.height / curScreenMaxY; ;
			
		curGUIGroupSizeX = thumbMenuSettings[ (int)menuStates.screen ].buttonLayout[ curLayoutIndex ].GUIGroupSizeX * Screen.width / curScreenMaxX;
		curGUIGroupSizeY = thumbMenuSettings[ (int)menuStates.screen ].buttonLayout[ curLayoutIndex ].GUIGroupSizeY * Screen.height / curScreenMaxY; ;
			
		columnTotal = thumbMenuSettings[ (int)menuStates.screen ].buttonLayout[ curLayoutIndex ].column;
		rowTotal = thumbMenuSettings[ (int)menuStates.screen ].buttonLayout[ curLayoutIndex ].row;
	}
	
	/// <summary>
	/// Applies the same scaling to the detail settings, without column and row counts.
	/// </summary>
	public void SetMenuButtons() {
		
		curButtonSizeX = menuSettings[ (int)menuStates.screen ].buttonLayout[ curLayoutIndex ].buttonWidth * Screen.width / curScreenMaxX;
		curButtonSizeY = menuSettings[ (int)menuStates.screen ].buttonLayout[ curLayoutIndex ].buttonHeight * Screen.height / curScreenMaxY; ;
			
		curButtonPosBufferX = menuSettings[ (int)menuStates.screen ].buttonLayout[ curLayoutIndex ].buttonPosBufferX * Screen.width / curScreenMaxX;
		curButtonPosBufferY = menuSettings[ (int)menuStates.screen ].buttonLayout[ curLayoutIndex ].buttonPosBufferY * Screen.height / curScreenMaxY; ;
			
		curGUIGroupPosX = menuSettings[ (int)menuStates.screen ].buttonLayout[ curLayoutIndex ].GUIGroupPosX * Screen.width / curScreenMaxX;
		curGUIGroupPosY = menuSettings[ (int)menuStates.screen ].buttonLayout[ curLayoutIndex ].GUIGroupPosY * Screen.height / curScreenMaxY; ;
			
		curGUIGroupSizeX = menuSettings[ (int)menuStates.screen ].buttonLayout[ curLayoutIndex ].GUIGroupSizeX * Screen.width / curScreenMaxX;
		curGUIGroupSizeY = menuSettings[ (int)menuStates.screen ].buttonLayout[ curLayoutIndex ].GUIGroupSizeY * Screen.height / curScreenMaxY; ;
			
	}
	
	/// <summary>
	/// Turns each two-character sequence /n in the text into a real line break.
	/// </summary>
	public string StringFix ( string s ) {
		
		s = s.Replace ("/n", "\n");
		return s;
	}
	

	
	
}
