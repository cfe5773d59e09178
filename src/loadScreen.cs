using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class loadScreenRatio{	
	
	public string name;	
		
	public loadScreenOptions[] loadScreenLayout;
	
}

[Serializable]
public class loadScreenSetup{	
	public string aspect;
	
	public int row;
	public int column;
	
	public float buttonWidth;
	public float buttonHeight;
	public float buttonPosBufferX;
	public float buttonPosBufferY;		
	public float GUIGroupPosX;
	public float GUIGroupPosY;	
	public float GUIGroupSizeX;
	public float GUIGroupSizeY;
}

[Serializable]
public class loadScreenOptions{    
	public GUISkin curGUIskin;
	public GUISkin optionalGUISkin;
	public string loadItemName;	
	public bool secondaryState;
	public string loadScreenText;
	public float fadeInSpeed;
	public float sustainLength;
	public float fadeOutSpeed;	
	
	/// <summary>
	/// Indexed by (int)menuStates.screen, so entries must follow that enum's order and cover every
	/// value in use.
	/// </summary>
	public loadScreenSetup[] loadLayout;	
}

[Serializable]
public class loadScreen : MonoBehaviour {
	
	public enum loadStates{isIdle, isLoading, flashToBlack, isFadingIn, isFadingOutReset, isFadingOutWithImage, isFadingOutNoImage, isDone}; //load buttons are onclick events
	public enum loadingFrom{mainMenu, levels, yearbook}; //load buttons are onclick events
	
	/// <summary>
	/// Static fields survive scene loads, so they carry the fade and the target level into the
	/// loadScreen scene and back.
	/// </summary>
	public static loadingFrom lastScene;													// the scene that you are loading from
	public static Color loadFadeColor = new Color(1, 1, 1, 0);
	public static loadStates curLoadState;													//the load state that you are in
	public static int levelThatIsLoadingInt;												//the game level you are trying to load
	public static string levelThatIsLoadingStr;
	public static float loadProgress;														//the percentage that your game is actually processing
	public static Material passableFadeInOutMat;
	
	private loadScreenOptions curLoadScreenOptions;
	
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
	
	private float columnTotal;														//the total amount of columns that exist
	private float rowTotal;															//the total amount of rows that exist
	
	private int curColumn;															//total amount of selectable options in the setup
	private int curRow = 1;															//total amount of rows for your menu
	
	private float curScreenMaxX;
	private float curScreenMaxY;
	
	private float curScreenRatio;
	
	public loadScreenRatio[] loadScreenSettings;
	
	public Material loadFadeInOutMat;														//the fadeIn and Out material
	public Texture2D loadFadeInOutTexture;													//black in 16:9
		
	private float loadFadeCount = 1;
											
	void Awake () {
		// Aspect picks the reference resolution. For example, 16:9 is about 1.78, which gives
		// large at 1024x600, and 4:3 is about 1.33, which gives small at 1024x768.
		if(Camera.main.aspect > 0 && Camera.main.aspect <= 1.4){
			
			menuStates.screen = menuStates.res.small;
			curScreenMaxX = 1024;
			curScreenMaxY = 768;
		}
		else if(Camera.main.aspect > 1.4 && Camera.main.aspect <= 1.6){
					
			menuStates.screen = menuStates.res.medium;
			curScreenMaxX = 960;
			curScreenMaxY = 640;
		}
		else if (Camera.main.aspect > 1.6){
						
			menuStates.screen = menuStates.res.large;
			curScreenMaxX = 1024;
			curScreenMaxY = 600;
		}
		else{ //error catch in case it does not match one of our resolution formats
			// Here menuStates.screen keeps whatever value it already held.
			curScreenMaxX = 1024;
			curScreenMaxY = 768;
		}
	}
	
	// Use this for initialization
	void Start () {
		
		// Only the first ratio and its first layout are used, so both arrays must be non-empty.
		curLoadScreenOptions = loadScreenSettings[0].loadScreenLayout[0];
		
		//find what level you are loading from 
		
		if(Application.loadedLevelName == "loadScreen")
			StartCoroutine(LoadThatScene()); 	//load the actual scene that you want to play
		else{
			loadFadeColor = new Color(1, 1, 1, 0);
			curLoadState = loadScreen.loadStates.isIdle;							//force the start state on players first load screen
			// The static fade methods use this shared material, so a loadScreen must have started
			// outside the loadScreen scene before they run.
			passableFadeInOutMat = loadFadeInOutMat;								// make the fade in and out material generic
		}
	}
	
	// Update is called once per frame
	void Update () {}
	
	void OnGUI(){
		// GUI.color keeps this alpha for the rest of OnGUI, so later drawing inherits the fade.
		if(loadFadeColor.a > 0){
			Color	fadeColor = GUI.color;
					fadeColor.a = loadFadeColor.a;
			GUI.color = fadeColor;
	
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), loadFadeInOutTexture);
		}
		if(curLoadState == loadStates.isFadingIn){
			if(loadFadeColor.a > 0)
				FadeIn();
			else if (loadFadeColor.a <= 0)
				curLoadState = loadScreen.loadStates.isIdle;
		}
		else if(curLoadState == loadStates.isFadingOutReset){
			// On a win the reset fade is skipped and the screen snaps clear.
			if(gameStates.gameState != gameStates.player.win){
				FadeOutReset();
				if(loadFadeColor.a >= 1)
					curLoadState = loadScreen.loadStates.isIdle;
			}else{
				FlashToGame();
				curLoadState = loadScreen.loadStates.isIdle;
			}
		}
		else if(curLoadState == loadStates.flashToBlack){
			if(loadFadeColor.a < 1f)
				FlashToBlack();
		}
		else if(curLoadState == loadStates.isFadingOutWithImage){		
			FadeOut();
			SetMessage();
	
			// Full alpha draws the message box opaque over the fade.
			Color fadeColor = GUI.color;
				  fadeColor.a = 1f;
				  
			GUI.color = fadeColor;
			GUI.skin = curLoadScreenOptions.curGUIskin;
			
			GUI.Box(new Rect (curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), "");
		}
		else if(curLoadState == loadStates.isFadingOutNoImage){		
			FadeOut();
			
			SetMessage();	
		}
	}
	
	#region Scene Specific Methods
	IEnumerator LoadThatScene(){
		AsyncOperation async = null;
		// From the main menu the level loads by name; from level select and yearbook it loads by
		// index.
		if(lastScene == loadingFrom.mainMenu){			//mainMenu
			async = Application.LoadLevelAsync(levelThatIsLoadingStr);	
		}
		if(lastScene == loadingFrom.levels){				//level select
			async = Application.LoadLevelAsync(levelThatIsLoadingInt);	
		}
		if(lastScene == loadingFrom.yearbook){				//yearbook
			async = Application.LoadLevelAsync(levelThatIsLoadingInt);	
		}
		
		yield return async;
	}
	
	public static void FlashToGame(){
		loadFadeColor.a = 0;
		passableFadeInOutMat.SetColor("_Color", loadFadeColor);
	}
	
	public static void FlashToBlack(){
		loadFadeColor.a = 1;
		passableFadeInOutMat.SetColor("_Color", loadFadeColor);
	}
	
	public void FadeOutReset(){											//fade black image out
		// Alpha rises by 0.5 per second, so going from 0 to 1 takes 2 seconds.
		loadFadeColor.a = Mathf.MoveTowards(loadFadeColor.a, 1, Time.deltaTime / 2);
		loadFadeInOutMat.SetColor("_Color", loadFadeColor);
	}
		
	public static void FadeOut(){										//fade black image out
		// Alpha rises by 1.8 per second, so going from 0 to 1 takes about 0.56 seconds.
		loadFadeColor.a = Mathf.MoveTowards(loadFadeColor.a, 1, (float)(Time.deltaTime * 1.8));
		passableFadeInOutMat.SetColor("_Color", loadFadeColor);
	}
	
	public void FadeIn(){												//Fade black image in
		// Alpha falls by 2 per second, so going from 1 to 0 takes 0.5 seconds.
		loadFadeColor.a = Mathf.MoveTowards(loadFadeColor.a, 0, Time.deltaTime * 2);
		loadFadeInOutMat.SetColor("_Color", loadFadeColor);
	}
	
	public void SetMessage(){
		// Worked: buttonWidth 200 on a 2048-wide screen with curScreenMaxX 1024 gives 200 * 2048 /
		// 1024 = 400.
		curButtonSizeX = curLoadScreenOptions.loadLayout[((int)menuStates.screen)].buttonWidth  * Screen.width/curScreenMaxX;
		curButtonSizeY = curLoadScreenOptions.loadLayout[((int)menuStates.screen)].buttonHeight * Screen.height/curScreenMaxY; 
	
		curButtonPosBufferX = curLoadScreenOptions.loadLayout[((int)menuStates.screen)].buttonPosBufferX * Screen.width/curScreenMaxX;
		curButtonPosBufferY = curLoadScreenOptions.loadLayout[((int)menuStates.screen)].buttonPosBufferY * Screen.height/curScreenMaxY;			
		
		curGUIGroupPosX = curLoadScreenOptions.loadLayout[((int)menuStates.screen)].GUIGroupPosX * Screen.width/curScreenMaxX;
		curGUIGroupPosY = curLoadScreenOptions.loadLayout[((int)menuStates.screen)].GUIGroupPosY * Screen.height/curScreenMaxY;		
		curGUIGroupSizeX = curLoadScreenOptions.loadLayout[((int)menuStates.screen)].GUIGroupSizeX * Screen.width/curScreenMaxX;
		curGUIGroupSizeY = curLoadScreenOptions.loadLayout[((int)menuStates.screen)].GUIGroupSizeY * Screen.height/curScreenMaxY;
	}
	
	#endregion
}
