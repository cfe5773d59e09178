/*
 * Draws a full-screen purchase menu with Unity's immediate-mode GUI and turns store callbacks into
 * on-screen states. Awake picks a screen-size bucket from the camera aspect and a reference
 * resolution. SetBuyMenuButtons scales the authored layout for the chosen bucket and
 * curLayoutIndex to the real screen, and GUIBuyMenu reads those results straight away. The store
 * callbacks write the static subMenuStates.buyState, and GUIBuyMenu reads it on each GUI pass to
 * choose which message and buttons to show. Because the scaled rectangles live in shared fields,
 * curLayoutIndex must be set and SetBuyMenuButtons called before each element is drawn.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class appleMarket : MonoBehaviour
{
	//-- Private Properties ------------------
	
	private subMenuStates subMenuStatesObject;
	const string fullGameProductID = "rw_fullgame_unlock";

	/// <summary>
	/// The cur* sizes, offsets and buffers are scratch outputs of SetBuyMenuButtons, already scaled
	/// to screen pixels; each call overwrites them for the current curLayoutIndex.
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
	//BUFFERS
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
	/// Picks which buttonLayout entry SetBuyMenuButtons reads: 0 is the backdrop box, 1 the buy
	/// grid, 2 the back button, 3 the status label and 4 the dismiss button.
	/// </summary>
	private int curLayoutIndex;
	
	
	/// <summary>
	/// Kept as floats so that the per-cell width and height in the grid use float division rather
	/// than integer division.
	/// </summary>
	private float columnTotal;
	private float rowTotal;
	private int curColumn;
	private int curRow = 1;
	
	
	/// <summary>
	/// Reference resolution that the authored layout values are expressed in; set in Awake and used
	/// as the divisor when scaling to Screen.width and Screen.height.
	/// </summary>
	private float curScreenMaxX;
	private float curScreenMaxY;
	private float curScreenRatio;

	//-- MonoDevelop Functions ---------------
	
	
	public void Awake()
	{
		print("Apple Awake");
		// The aspect buckets are (0, 1.4], (1.4, 1.6] and above 1.6. For example, aspect 1.5
		// selects medium with a 960x640 reference. The final else only runs for a non-positive
		// aspect; it leaves menuStates.screen unchanged and uses the 1024x768 reference.
		if(Camera.main.aspect > 0 && Camera.main.aspect <= 1.4)
		{
			menuStates.screen = menuStates.res.small;
			curScreenMaxX = 1024f;
			curScreenMaxY = 768f;			
		}
		else if(Camera.main.aspect > 1.4 && Camera.main.aspect <= 1.6)
		{
			menuStates.screen = menuStates.res.medium;
			curScreenMaxX = 960f;
			curScreenMaxY = 640f;						
		}
		else if(Camera.main.aspect > 1.6)
		{
			menuStates.screen = menuStates.res.large;
			curScreenMaxX = 1024f;
			curScreenMaxY = 600f;												
		}
		else
		{
			curScreenMaxX = 1024f;
			curScreenMaxY = 768f;						
		}
	}
	
	public void Start ()
	{
		print("Apple Start");
		// Only components on this same GameObject are searched; the printed flag shows whether the
		// lookup found nothing.
		subMenuStatesObject = gameObject.GetComponent<subMenuStates>();
		print("subMenuStatesObject is null: " + (subMenuStatesObject == null));
	}
	
	public void OnDisable()
	{

	}
	
	
	public void Update ()
	{
	
	}
	
	public void OnGUI()
	{
	}
	
	/// <summary>
	/// Scales one layout entry from reference units to pixels: X values are multiplied by
	/// Screen.width / curScreenMaxX and Y values by Screen.height / curScreenMaxY. Example:
	/// buttonWidth 200 on a 2048-pixel-wide screen with a 1024 reference gives 400. The entry is
	/// chosen by menuStates.screen and curLayoutIndex, so both must be set before the call.
	/// </summary>
	public void SetBuyMenuButtons()
	{
		curButtonSizeX = subMenuStatesObject.buyMenuSettings[((int)menuStates.screen)].buttonLayout[curLayoutIndex].buttonWidth * Screen.width / curScreenMaxX;
		curButtonSizeY = subMenuStatesObject.buyMenuSettings[((int)menuStates.screen)].buttonLayout[curLayoutIndex].buttonHeight * Screen.height / curScreenMaxY;
		curButtonPosBufferX = subMenuStatesObject.buyMenuSettings[((int)menuStates.screen)].buttonLayout[curLayoutIndex].buttonPosBufferX * Screen.width / curScreenMaxX;
		curButtonPosBufferY = subMenuStatesObject.buyMenuSettings[((int)menuStates.screen)].buttonLayout[curLayoutIndex].buttonPosBufferY * Screen.height / curScreenMaxY;
		curGUIGroupPosX = subMenuStatesObject.buyMenuSettings[((int)menuStates.screen)].buttonLayout[curLayoutIndex].GUIGroupPosX * Screen.width / curScreenMaxX;
		curGUIGroupPosY = subMenuStatesObject.buyMenuSettings[((int)menuStates.screen)].buttonLayout[curLayoutIndex].GUIGroupPosY * Screen.height / curScreenMaxY;
		curGUIGroupSizeX = subMenuStatesObject.buyMenuSettings[((int)menuStates.screen)].buttonLayout[curLayoutIndex].GUIGroupSizeX * Screen.width / curScreenMaxX;
		curGUIGroupSizeY = subMenuStatesObject.buyMenuSettings[((int)menuStates.screen)].buttonLayout[curLayoutIndex].GUIGroupSizeY * Screen.height / curScreenMaxY;
	}
	
	public void GUIBuyMenu()
	{
		// The backdrop uses the credits skin and fills the whole screen before any layout-driven
		// element is drawn.
		GUI.skin = subMenuStatesObject.credits.background;
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty);
			
		curLayoutIndex = 0;
		SetBuyMenuButtons();
		GUI.skin = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
		GUI.Box(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), string.Empty);
		
		// The back button is drawn in every buy state. Clicking it resets buyState to start, so
		// the next visit opens on the purchase grid again.
		curLayoutIndex = 2;
		SetBuyMenuButtons();
		GUI.skin = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
		if(GUI.Button(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), string.Empty))
		{
			subMenuStates.buyState = subMenuStates.buyEnum.start;
			menuStates.curSubMenu = menuStates.subMenuEnum.main;
		}
		
		// Exactly one branch runs for the current buyState. Each non-start branch shows a status
		// label from layout 3, and most add a dismiss button from layout 4. getProductStart,
		// buyStart and transactionsStart show only the label, so they wait for a store callback to
		// change the state.
		if(subMenuStates.buyState == subMenuStates.buyEnum.start)
		{
			curLayoutIndex = 1;
			int i;
			string buttonText = null;
			SetBuyMenuButtons();
			// Read separately from the loop bounds so that the per-cell spacing below can use them
			// as float divisors.
			columnTotal = subMenuStatesObject.buyMenuSettings[((int)menuStates.screen)].buttonLayout[curLayoutIndex].column;
			rowTotal = subMenuStatesObject.buyMenuSettings[((int)menuStates.screen)].buttonLayout[curLayoutIndex].row;
			// Inside the group, rectangles are relative to the group's top-left corner, so the
			// button positions below are offsets within the scaled group area.
			GUI.BeginGroup(new Rect(curGUIGroupPosX, curGUIGroupPosY, curGUIGroupSizeX, curGUIGroupSizeY));
			// Each loop steps toward the configured count in the direction of its sign and stops
			// exactly when it reaches it; a count of zero draws no buttons.
			for (int j = 0; j != subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].row; j += (subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].row >= 0 ? 1 : -1))
			{
				for (int h = 0; h != subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].column; h += (subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].column >= 0 ? 1 : -1))
				{
					// Row-major index into buttonSettings. With 2 columns, row 0 gives 0 and 1,
					// and row 1 gives 2 and 3. checked makes an int overflow throw
					// OverflowException instead of wrapping.
					i = checked(j * subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].column + h);
					// Each cell is the group size divided by the cell count, plus the layout
					// buffer. Example: a group 600 wide with 2 columns and a buffer of 20 places
					// column 1 at 600/2*1+20 = 320.
					buttonPosX = (curGUIGroupSizeX/columnTotal * h + curButtonPosBufferX);
					buttonPosY = (curGUIGroupSizeY/rowTotal * j + curButtonPosBufferY);
					// secondaryState swaps in the optional skin for that button; otherwise its
					// normal skin is used.
					if(subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[i].secondaryState == true)
					{
						GUI.skin = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[i].optionalGUISkin;
					}
					else
					{
						GUI.skin = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[i].curGUIskin;
					}
					
					// Only the first cell gets the "buy" caption; every other cell shows the
					// "alreadyHave" caption, whatever its actionToRun is.
					if(i == 0)
					{
						buttonText = (string)subMenuStatesObject.stringTable["buy"];
					}
					else
					{						
						buttonText = (string)subMenuStatesObject.stringTable["alreadyHave"];
					}
						
					if(GUI.Button(new Rect(buttonPosX, buttonPosY, curButtonSizeX, curButtonSizeY), buttonText))
					{
						// The click branches on actionToRun, and the only thing run for "buy" or
						// "getTran" is an analytics event; any other value does nothing.
						if(subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[i].actionToRun == "buy")
							FlurryBinding.logEvent("MainMenu:Buy:Full", false);
						else if(subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[i].actionToRun == "getTran")
							FlurryBinding.logEvent("MainMenu:Buy:AlreadyPaid", false);
					}
				}				
			}
			GUI.EndGroup();
		}
		else if(subMenuStates.buyState == subMenuStates.buyEnum.showCantBuy)
		{			
			curLayoutIndex = 3;
			SetBuyMenuButtons();
			GUI.skin = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			GUI.Label(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), subMenuStatesObject.stringTable["cantBuy"].ToString());
			curLayoutIndex = 4;
			SetBuyMenuButtons();
			GUI.skin = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			if(GUI.Button(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), string.Empty))
			{
				menuStates.curSubMenu = menuStates.subMenuEnum.main;	
				FlurryBinding.logEvent("MainMenu:Buy:ShowCantBuy", false);
			}			
		}
		else if(subMenuStates.buyState == subMenuStates.buyEnum.getProductFailed)
		{
			// The activity indicator is hidden on each GUI pass while this state lasts, not only
			// once.
			EtceteraBinding.hideActivityView();
			curLayoutIndex = 3;
			SetBuyMenuButtons();
			GUI.skin = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			GUI.Label(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), subMenuStatesObject.stringTable["buyError"].ToString());
			curLayoutIndex = 4;
			SetBuyMenuButtons();
			GUI.skin = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			if(GUI.Button(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), string.Empty))
			{
				menuStates.curSubMenu = menuStates.subMenuEnum.main;	
				FlurryBinding.logEvent("MainMenu:Buy:GetProductFailed", false);
			}
		}
		else if(subMenuStates.buyState == subMenuStates.buyEnum.getProductStart)
		{
			curLayoutIndex = 3;
			SetBuyMenuButtons();
			GUI.skin = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			GUI.Label(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), subMenuStatesObject.stringTable["getProductStart"].ToString());
		}
		else if(subMenuStates.buyState == subMenuStates.buyEnum.buyStart)
		{
			curLayoutIndex = 3;
			SetBuyMenuButtons();
			GUI.skin = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			GUI.Label(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), subMenuStatesObject.stringTable["buyStart"].ToString());		
		}
		else if(subMenuStates.buyState == subMenuStates.buyEnum.buySucess)
		{
			EtceteraBinding.hideActivityView();
			curLayoutIndex = 3;
			SetBuyMenuButtons();
			GUI.skin = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			GUI.Label(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), subMenuStatesObject.stringTable["buySuccess"].ToString());
			curLayoutIndex = 4;
			SetBuyMenuButtons();
			GUI.skin = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			if(GUI.Button(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), string.Empty))
			{
				// Unlocking stores the device identifier under "PurchasedGame", saves preferences
				// at once so the unlock survives a restart, and sets the in-memory fullGame flag
				// for the running session.
				PlayerPrefs.SetString("PurchasedGame", EtceteraBinding.uniqueDeviceIdentifier());
				PlayerPrefs.Save();
				menuStates.fullGame = true;
				menuStates.curSubMenu = menuStates.subMenuEnum.main;
				FlurryBinding.logEvent("MainMenu:Buy:BuyComplete", false);
				Dictionary<string, string> parameters = new Dictionary<string, string>();
				// Looks for the first index whose levelsComplete entry at first index 1 is true
				// and logs it as the purchase level. The return leaves GUIBuyMenu right after that
				// single event, so the fallback "0" event is logged only when no entry matched.
				foreach(int i in Boo.Lang.Builtins.range(1, scoreSubController.levelsComplete.GetLength(1)))
				{
					if((bool)scoreSubController.levelsComplete.GetValue(new int[] {1, i}))
					{
						parameters["Level"] = i.ToString();
						FlurryBinding.logEventWithParameters("BuyAtLevel", parameters, false);					
						return;
					}
				}
				parameters["Level"] = "0";
				FlurryBinding.logEventWithParameters("BuyAtLevel", parameters, false);
			}			
		}
		else if(subMenuStates.buyState == subMenuStates.buyEnum.buyCancel)
		{
			EtceteraBinding.hideActivityView();
			curLayoutIndex = 3;
			SetBuyMenuButtons();
			GUI.skin = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			GUI.Label(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), subMenuStatesObject.stringTable["buyCancelled"].ToString());
			curLayoutIndex = 4;
			SetBuyMenuButtons();
			GUI.skin = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			if(GUI.Button(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), string.Empty))
			{
				menuStates.curSubMenu = menuStates.subMenuEnum.main;
				FlurryBinding.logEvent("MainMenu:Buy:BuyCancelled", false);				
			}
		}
		else if(subMenuStates.buyState == subMenuStates.buyEnum.buyError)
		{
			EtceteraBinding.hideActivityView();
			curLayoutIndex = 3;
			SetBuyMenuButtons();
			GUI.skin = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			GUI.Label(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), subMenuStatesObject.stringTable["buyError"].ToString());
			curLayoutIndex = 4;
			SetBuyMenuButtons();
			GUI.skin = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			if(GUI.Button(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), string.Empty))
			{
				menuStates.curSubMenu = menuStates.subMenuEnum.main;	
				FlurryBinding.logEvent("MainMenu:Buy:BuyError", false);			
			}
		}
		else if(subMenuStates.buyState == subMenuStates.buyEnum.transactionsStart)
		{
			curLayoutIndex = 3;
			SetBuyMenuButtons();
			GUI.skin = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			GUI.Label(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), subMenuStatesObject.stringTable["getTrans"].ToString());
		}
		else if(subMenuStates.buyState == subMenuStates.buyEnum.transactionSucess)
		{
			EtceteraBinding.hideActivityView();
			curLayoutIndex = 3;
			SetBuyMenuButtons();
			GUI.skin = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			GUI.Label(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), subMenuStatesObject.stringTable["tranOk"].ToString());
			curLayoutIndex = 4;
			SetBuyMenuButtons();
			GUI.skin = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			if(GUI.Button(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), string.Empty))
			{
				// Unlocks the game in the same way as a completed purchase, but without the level
				// analytics.
				PlayerPrefs.SetString("PurchasedGame", EtceteraBinding.uniqueDeviceIdentifier());
				PlayerPrefs.Save();
				menuStates.fullGame = true;
				menuStates.curSubMenu = menuStates.subMenuEnum.main;
				FlurryBinding.logEvent("MainMenu:Buy:PurchaseFound", false);			
			}			
		}
		else if(subMenuStates.buyState == subMenuStates.buyEnum.transactionError)
		{
			EtceteraBinding.hideActivityView();
			curLayoutIndex = 3;
			SetBuyMenuButtons();
			GUI.skin = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			GUI.Label(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), subMenuStatesObject.stringTable["tranError"].ToString());
			curLayoutIndex = 4;
			SetBuyMenuButtons();
			GUI.skin = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			if(GUI.Button(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), string.Empty))
			{
				menuStates.curSubMenu = menuStates.subMenuEnum.main;	
				FlurryBinding.logEvent("MainMenu:Buy:FindPurchaseFailed", false);			
			}
		}
	}
	
	/// <summary>
	/// Store callback. Switching to buyError makes the next GUIBuyMenu pass show the error label
	/// and dismiss button.
	/// </summary>
	public void purchaseFailed( string error )
	{
		Debug.Log("purchase failed with error: " + error);
		subMenuStates.buyState = subMenuStates.buyEnum.buyError;
	}

	/// <summary>
	/// Store callback for a user cancel; moves to buyCancel, whose branch hides the activity view
	/// and offers a dismiss button.
	/// </summary>
	public void purchaseCancelled( string error )
	{
		Debug.Log("purchase cancelled with error: " + error );
		subMenuStates.buyState = subMenuStates.buyEnum.buyCancel;
	}
	
	/// <summary>
	/// Only the state changes here. Persisting the unlock waits until the player clicks the dismiss
	/// button in the buySucess branch, so if the menu is never drawn again nothing is saved. The
	/// receipt is not used.
	/// </summary>
	public void purchaseSuccessful( string productIdentifier, string receipt, int quantity )
	{
		Debug.Log("purchased product: " + productIdentifier + ", quantity: " + quantity );
		subMenuStates.buyState = subMenuStates.buyEnum.buySucess;
	}

	/// <summary>
	/// The list is only counted and logged. When the state is getProductStart it moves to
	/// getProductFailed; in any other state it stays as it is.
	/// </summary>
	public void productListReceived( List<StoreKitProduct> productList )
	{
		Debug.Log("total productsReceived: " + productList.Count );
		
		if(subMenuStates.buyState != subMenuStates.buyEnum.getProductStart)
		{
			Debug.Log("Not in getProductStart state");
		}
		else
		{
			subMenuStates.buyState = subMenuStates.buyEnum.getProductFailed;
		}
	}
	
	
	/// <summary>
	/// Moves to getProductFailed, which shows the buyError text, the same text as a failed
	/// purchase.
	/// </summary>
	public void productListRequestFailed( string error )
	{
		Debug.Log("productListRequestFailed: " + error );
		subMenuStates.buyState = subMenuStates.buyEnum.getProductFailed;
	}

	/// <summary>
	/// Moves to transactionError, whose branch hides the activity view and shows the tranError
	/// label with a dismiss button.
	/// </summary>
	public void restoreTransactionsFailed( string error )
	{
		Debug.Log("restoreTransactionsFailed: " + error );
		subMenuStates.buyState = subMenuStates.buyEnum.transactionError;
	}

	/// <summary>
	/// Only logs; buyState is left as it was, so the menu keeps showing whatever state it was
	/// already in.
	/// </summary>
	public void restoreTransactionsFinished()
	{
		Debug.Log( "restoreTransactionsFinished" );
	}
}
