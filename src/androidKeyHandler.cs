/*
 * Maps the Escape key, which is the Android back button, to one step back through the game's
 * screens, and draws an exit confirmation dialog. Awake picks a reference resolution from the
 * camera aspect. Update reads Escape each frame and, depending on the loaded scene, changes the
 * static state in menuStates, yearbookMenu or gameStates, or starts an async scene load. OnGUI
 * draws the dialog while showExitMessage is set. Before drawing each element it calls SetMessage,
 * so the shared cur* fields hold that element's rectangle scaled to the real screen.
 * OnApplicationPause ends and restarts the analytics session around app pauses.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class androidKeyHandler : MonoBehaviour {
    
    /// <summary>
    /// Only element 0 is read. Its messageLayout entries 0 to 3 are the backdrop, the text label,
    /// the quit button and the cancel button drawn in OnGUI.
    /// </summary>
    public messageScreenRatio[] exitMessage;
    public GUISkin noGUI;
    /// <summary>
    /// Toggled by Escape on the main menu and cleared by the cancel button. OnGUI draws the dialog
    /// only while it is true.
    /// </summary>
    private bool  showExitMessage;
    
    //messageSetup values
    private int  curMessageLayout;
    /// <summary>
    /// Per-element size and placement in screen pixels. SetMessage fills these and the next GUI
    /// call reads them.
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
    
    //messageOption values
    private int  curLayoutIndex;
    private float columnTotal;
    private float rowTotal;
    private int curColumn;
    private int curRow = 1;
    /// <summary>
    /// The reference resolution the layout numbers are authored for. SetMessage divides by it to
    /// scale them to the actual screen.
    /// </summary>
    private float curScreenMaxX;
    private float curScreenMaxY;
    private float curScreenRatio;

    //*********
    //screen ratio offsets and overload
    //*********
    public void Awake()
    {
        // An aspect in (0, 1.4] counts as 4:3. For example, 1.33 lands here and gives a 1024x768
        // reference.
        if (!(Camera.main.aspect<=0) && !(Camera.main.aspect>1.4))//4:3
        {
            menuStates.screen = menuStates.res.small;
            curScreenMaxX = 1024;
            curScreenMaxY = 768;
        }
        else if (!(Camera.main.aspect<=1.4) && !(Camera.main.aspect>1.6))//3:2
        {
            menuStates.screen = menuStates.res.medium;
            curScreenMaxX = 960;
            curScreenMaxY = 640;
        }
        else if (!(Camera.main.aspect<=1.6))//16:10
        {
            // Reached for any aspect above 1.6, so 16:9 (about 1.78) also uses the 1024x600
            // reference.
            menuStates.screen = menuStates.res.large;
            curScreenMaxX = 1024;
            curScreenMaxY = 600;
        }
        else //setting as default 4:3 
        {
            // Only reached for an aspect of zero or below. Here menuStates.screen is left as it
            // was and only the reference size is set.
            curScreenMaxX = 1024;
            curScreenMaxY = 768;
        }

    }

    //*********
    //key press updates
    //*********
    public void Update ()
    {
        
        // GetKeyDown fires once per press, so each press moves back exactly one step.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            
            // The scene decides the handler: the menus scene, the yearbook scene, or any scene
            // with a build index above 1 as gameplay. In menus, sub-menus return to options or
            // main, and an open reset box in credits is closed before credits is left.
            if (Application.loadedLevelName=="menus")
            {
                //main menus
                if (menuStates.curSubMenu==menuStates.subMenuEnum.main || menuStates.curSubMenu==menuStates.subMenuEnum.exitWindow)
                {
                    //main menu
                    if (menuStates.curMenu==menuStates.menu.main)
                    {
                        //exit game confirm message
                        if (showExitMessage==true)
                        {
                            // The exit window state is grouped with main above, so a second Escape
                            // reaches this branch and closes the dialog it opened.
                            showExitMessage=false;
                        menuStates.curSubMenu = menuStates.subMenuEnum.main;
                        }
                        else
                        {
                            showExitMessage=true;
                        menuStates.curSubMenu = menuStates.subMenuEnum.exitWindow;
                        }
                    }
                    
                    // Deeper menus step back by decrementing the menu enum by one.
                    if (menuStates.curMenu>menuStates.menu.main)
                    {
                        //return to previous page
                        menuStates.curMenu-=1;
                        // Landing on stageSelect also runs SwitchToStageSelect on the menuStates
                        // component.
                        if (menuStates.curMenu==menuStates.menu.stageSelect)
                            GetComponent<menuStates>().SwitchToStageSelect();
                    }
                }
                else if (menuStates.curSubMenu>menuStates.subMenuEnum.main && menuStates.curSubMenu!=menuStates.subMenuEnum.exitWindow)
                {
                    //sub menus
                    if (menuStates.curSubMenu==menuStates.subMenuEnum.options)
                    {
                        //return to main menu
                        menuStates.curSubMenu=menuStates.subMenuEnum.main;
                    }
                    else if (menuStates.curSubMenu==menuStates.subMenuEnum.credits && GetComponent<subMenuStates>().showResetBox==false)
                    {
                        //return to options from credits when resetbox closed
                        menuStates.curSubMenu=menuStates.subMenuEnum.options;
                    }
                    else if (menuStates.curSubMenu==menuStates.subMenuEnum.credits && GetComponent<subMenuStates>().showResetBox==true)
                    {
                        //close resetbox from within credits
                        GetComponent<subMenuStates>().showResetBox=false;
                    }
                    else if (menuStates.curSubMenu==menuStates.subMenuEnum.tutorial)
                    {
                        //return to options when in tutorial
                        menuStates.curSubMenu=menuStates.subMenuEnum.options;
                    }
                    else if (menuStates.curSubMenu==menuStates.subMenuEnum.online)
                    {
                        //return to main menu when in online window
                        menuStates.curSubMenu=menuStates.subMenuEnum.main;
                    }
                    else if (menuStates.curSubMenu==menuStates.subMenuEnum.rate)
                    {
                        //return to main menu when in rate window
                        menuStates.curSubMenu=menuStates.subMenuEnum.main;
                    }
                    else if (menuStates.curSubMenu==menuStates.subMenuEnum.buy)
                    {
                        //return to main menu when in buy window
                        menuStates.curSubMenu=menuStates.subMenuEnum.main;
                    }
                }
            }
            else if (Application.loadedLevelName=="yearbook")
            {
                //yearbook states
                if (yearbookMenu.currentState==yearbookMenu.displayState.thumb)
                {
                    //return to menus
                    loadScreen.curLoadState = loadScreen.loadStates.isFadingOutWithImage;
                    // From the thumbnail page, Escape fades out and loads the level index held in
                    // gameStates.curLevelNumber. Deeper yearbook pages step back one state
                    // instead.
                    StartCoroutine(LoadThatScene(gameStates.curLevelNumber));
                }
                else if (yearbookMenu.currentState>yearbookMenu.displayState.thumb)
                {
                    //return to other yearbook pages
                    yearbookMenu.currentState -= 1;
                }
            }
            else if (Application.loadedLevel > 1)
            {
                
                //main game handler
                if (gameStates.gameState==gameStates.player.play)
                {
                    //pause game
                    gameStates.gameState = gameStates.player.pause;
                }
                else if (gameStates.gameState==gameStates.player.win)
                {
                    //level win
                    loadScreen.curLoadState = loadScreen.loadStates.isFadingOutWithImage;
                    // Set before the load starts, so the static menu state already points at level
                    // select when scene 0 loads.
                    menuStates.curMenu = menuStates.menu.levelSelect;
                    StartCoroutine(LoadThatScene(0));
                }
                else if (gameStates.gameState==gameStates.player.pause)
                {
                    //resume game
                    gameStates.gameState = gameStates.player.play;
                }
                else if (gameStates.gameState==gameStates.player.rocketMenu)
                {
                    //close rocket menu, and return to normal pause state
                    
                    rocketSelectionMenu.curRocketIndex = rocketController.heldRocketIndex;
                    // Closing the rocket menu puts the wheel back on the held rocket and stops it.
                    rocketSelectionMenu.wheelState = rocketSelectionMenu.rockets.stationary;
                    // Returns to pause, not play. Because the branches form an else-if chain, no
                    // other game-state branch runs on the same press.
                    gameStates.gameState = gameStates.player.pause;
                    
                }
            }
            
        }
    }

    /// <summary>
    /// Wraps LoadLevelAsync in a coroutine, so Update can start the load without waiting for it.
    /// </summary>
    private System.Collections.IEnumerator LoadThatScene (int levelToLoad)
    {
        yield return Application.LoadLevelAsync(levelToLoad);
    }
    
    //********
    //exit message handler
    //********
    private void  SetMessage (){
        // Reads the settings for element curLayoutIndex in the resolution slot given by the
        // integer value of menuStates.screen. Each value is scaled by the real screen size over
        // the reference size. For example, a 200-wide button on a 2048-pixel-wide screen with a
        // 1024 reference becomes 400.
        var curMessage = exitMessage[0].messageLayout;
        var curResSetting = curMessage[curLayoutIndex].messageSettings[(int)menuStates.screen];
        curButtonSizeX = curResSetting.buttonWidth*Screen.width/curScreenMaxX;
        curButtonSizeY = curResSetting.buttonHeight*Screen.height/curScreenMaxY;

        curButtonPosBufferX = curResSetting.buttonPosBufferX*Screen.width/curScreenMaxX;
        curButtonPosBufferY = curResSetting.buttonPosBufferY*Screen.height/curScreenMaxY;

        curGUIGroupPosX = curResSetting.GUIGroupPosX*Screen.width/curScreenMaxX;
        curGUIGroupPosY = curResSetting.GUIGroupSizeY*Screen.height/curScreenMaxY;
        curGUIGroupSizeX = curResSetting.GUIGroupSizeX*Screen.width/curScreenMaxX;
        curGUIGroupSizeY = curResSetting.GUIGroupSizeY*Screen.height/curScreenMaxY;
    }
    
    //OnGUI handler
    //********
    public void  OnGUI (){
        // Runs on every GUI event while the dialog is shown, so all four elements are rescaled and
        // redrawn each time.
        if (showExitMessage==true){
            
            //draw exit message
            GUI.depth = 1;

            // All four elements share the same cur* fields, so each sets curLayoutIndex and calls
            // SetMessage before drawing. Drawing first would use the previous element's rectangle.
            curLayoutIndex = 0;
            SetMessage();
            // With the default skin, a full-screen empty box is drawn behind the dialog.
            GUI.skin = null;
            GUI.Box( new Rect(0,0,Screen.width,Screen.height),string.Empty);
            GUI.skin = exitMessage[0].messageLayout[curLayoutIndex].curGUIskin;
            GUI.Box(new Rect( curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), string.Empty);
            curLayoutIndex = 1;
            SetMessage();
            GUI.skin = exitMessage[0].messageLayout[curLayoutIndex].curGUIskin;
            GUI.Label(new Rect( curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), exitMessage[0].messageLayout[curLayoutIndex].messageText);
            curLayoutIndex = 2;
            SetMessage();
            GUI.skin = exitMessage[0].messageLayout[curLayoutIndex].curGUIskin;
            // Quit ends the analytics session before calling Application.Quit.
            if (GUI.Button (new Rect( curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), exitMessage[0].messageLayout[curLayoutIndex].messageText))
            {
                FlurryAndroid.onEndSession();
                Application.Quit();
            }
            curLayoutIndex = 3;
            SetMessage();
            GUI.skin = exitMessage[0].messageLayout[curLayoutIndex].curGUIskin;
            if (GUI.Button(new Rect( curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), exitMessage[0].messageLayout[curLayoutIndex].messageText))
            {
                // Cancel hides the dialog and puts the sub-menu back to main, the same result as a
                // second Escape.
                showExitMessage = false;
                menuStates.curSubMenu = menuStates.subMenuEnum.main;
            }
        }
    }


    /// <summary>
    /// Ends the analytics session when the app goes to the background and starts a new one when it
    /// resumes.
    /// </summary>
    public void OnApplicationPause(bool pause)
	{
		if(pause)
		{
			//app paused, close flurry logging
			FlurryAndroid.onEndSession();
		}
		else
		{
			//app resuming, start up flurry logging again
			FlurryAndroid.onStartSession("YOUR_FLURRY_API_KEY");
		}
	}
}
