/*
 * Draws the Android buy menu with immediate-mode GUI and runs the in-app purchase of the full game
 * through the IABAndroid plugin. Start attaches handlers to IABAndroidManager events and asks
 * whether billing is available. Those handlers only write canBill or the shared static
 * subMenuStates.buyState. While the buy submenu is active, OnGUI redraws the panel that matches
 * that state on every pass. Every element takes its size and position from
 * SetAndroidBuyMenuButtons, which scales the layout named by curLayoutIndex, so curLayoutIndex
 * must be set right before each call. A completed purchase or restore is stored in PlayerPrefs and
 * sets menuStates.fullGame.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class androidMarket : MonoBehaviour
{
	/// <summary>
	/// Stays false until billingSupportedAndroid reports support. While it is false, both the buy
	/// and restore buttons go to the showCantBuy panel instead of calling the store.
	/// </summary>
	private bool canBill;

	/// <summary>
	/// Fetched in Start. It holds the layouts, skins and string table that every GUI method reads,
	/// so OnGUI depends on it being assigned.
	/// </summary>
	private subMenuStates subMenuStatesObject;

	/// <summary>
	/// Sent to purchaseProduct, and also the value that purchaseSignatureVerified compares against.
	/// </summary>
	private const string fullGameProductID = "rw_android_fullgame";

	/// <summary>
	/// This field and the scaled size, buffer and group fields below are overwritten by each
	/// SetAndroidBuyMenuButtons call for whatever layout curLayoutIndex names. Read them before the
	/// next call replaces them.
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
	/// Index into buttonLayout for the current screen class. GUIBuyMenuAndroid uses 0 for the
	/// decorative box, 2 for the back button, 1 for the button grid, 3 for the message label and 4
	/// for the confirm button.
	/// </summary>
	private int curLayoutIndex;

	/// <summary>
	/// Float copies of the grid's column and row counts, so the cell-size division in the grid loop
	/// is done in floating point.
	/// </summary>
	private float columnTotal;

	private float rowTotal;

	private int curColumn;

	private int curRow = 1;

	/// <summary>
	/// Reference resolution that the layout values are scaled against, picked in Awake.
	/// </summary>
	private float curScreenMaxX;

	private float curScreenMaxY;

	private float curScreenRatio;

	public void Awake()
	{
		// Sorts the camera aspect into a size class. 4:3 (about 1.33) gives small with 1024x768,
		// 3:2 (1.5) gives medium with 960x640, and 16:9 (about 1.78) gives large with 1024x600.
		if (Camera.main.aspect > 0f && Camera.main.aspect <= 1.4f)
		{
			menuStates.screen = menuStates.res.small;
			curScreenMaxX = 1024f;
			curScreenMaxY = 768f;
		}
		else if (Camera.main.aspect > 1.4f && Camera.main.aspect <= 1.6f)
		{
			menuStates.screen = menuStates.res.medium;
			curScreenMaxX = 960f;
			curScreenMaxY = 640f;
		}
		else if (Camera.main.aspect > 1.6f)
		{
			menuStates.screen = menuStates.res.large;
			curScreenMaxX = 1024f;
			curScreenMaxY = 600f;
		}
		else
		{
			// Reached only for an aspect of zero or below. Here menuStates.screen keeps its
			// previous value and the 1024x768 reference size is used.
			curScreenMaxX = 1024f;
			curScreenMaxY = 768f;
		}
	}

	public void Start()
	{
		// Handlers are attached before init and the availability request, so the reply to that
		// request finds billingSupportedAndroid already attached.
		IABAndroidManager.billingSupportedEvent += billingSupportedAndroid;
		IABAndroidManager.purchaseSignatureVerifiedEvent += purchaseSignatureVerified;
		IABAndroidManager.purchaseSucceededEvent += purchaseSuccessful;
		IABAndroidManager.purchaseCancelledEvent += purchaseCancelled;
		IABAndroidManager.purchaseFailedEvent += purchaseFailed;
		IABAndroidManager.transactionsRestoredEvent += transactionsRestored;
		IABAndroidManager.transactionRestoreFailedEvent += transactionRestoreFailed;
		IABAndroid.init("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
		IABAndroid.startCheckBillingAvailableRequest();
		subMenuStatesObject = GetComponent<subMenuStates>();
	}

	public void OnDisable()
	{
		// Detaches the same seven handlers attached in Start and stops the billing service, so
		// these events no longer reach this component once it is disabled.
		IABAndroidManager.billingSupportedEvent -= billingSupportedAndroid;
		IABAndroidManager.purchaseSignatureVerifiedEvent -= purchaseSignatureVerified;
		IABAndroidManager.purchaseSucceededEvent -= purchaseSuccessful;
		IABAndroidManager.purchaseCancelledEvent -= purchaseCancelled;
		IABAndroidManager.purchaseFailedEvent -= purchaseFailed;
		IABAndroidManager.transactionsRestoredEvent -= transactionsRestored;
		IABAndroidManager.transactionRestoreFailedEvent -= transactionRestoreFailed;
		IABAndroid.stopBillingService();
	}

	public void Update()
	{
	}

	public void SetAndroidBuyMenuButtons()
	{
		// Widths and X values are scaled by Screen.width / curScreenMaxX, and heights and Y values
		// by Screen.height / curScreenMaxY. For example, a buttonWidth of 200 in the medium class
		// (960 wide) on a 1920-pixel screen gives 200*1920/960 = 400.
		curButtonSizeX = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonWidth * Screen.width / curScreenMaxX;
		curButtonSizeY = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonHeight * Screen.height / curScreenMaxY;
		curButtonPosBufferX = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonPosBufferX * Screen.width / curScreenMaxX;
		curButtonPosBufferY = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonPosBufferY * Screen.height / curScreenMaxY;
		curGUIGroupPosX = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].GUIGroupPosX * Screen.width / curScreenMaxX;
		curGUIGroupPosY = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].GUIGroupPosY * Screen.height / curScreenMaxY;
		curGUIGroupSizeX = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].GUIGroupSizeX * Screen.width / curScreenMaxX;
		curGUIGroupSizeY = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].GUIGroupSizeY * Screen.height / curScreenMaxY;
	}

	public void OnGUI()
	{
		// Only the buy submenu is drawn here; any other submenu draws nothing from this component.
		if (menuStates.curSubMenu == menuStates.subMenuEnum.buy)
		{
			GUIBuyMenuAndroid();
		}
	}

	public void GUIBuyMenuAndroid()
	{
		// Draws a full-screen background, the layout 0 box and the layout 2 back button, then one
		// panel chosen by buyState. Clicks and plugin events only change buyState, and the next
		// pass draws the matching panel.
		GUI.skin = subMenuStatesObject.credits.background;
		GUI.Box(new Rect(0f, 0f, Screen.width, Screen.height), string.Empty);
		curLayoutIndex = 0;
		SetAndroidBuyMenuButtons();
		GUI.skin = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
		GUI.Box(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), string.Empty);
		curLayoutIndex = 2;
		SetAndroidBuyMenuButtons();
		GUI.skin = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
		if (GUI.Button(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), string.Empty))
		{
			// Resets the state so the next visit to the buy menu starts at the button grid.
			subMenuStates.buyState = subMenuStates.buyEnum.start;
			menuStates.curSubMenu = menuStates.subMenuEnum.main;
		}
		if (subMenuStates.buyState == subMenuStates.buyEnum.start)
		{
			// Grid of action buttons from layout 1. Positions inside it are relative to the group
			// rectangle begun below.
			curLayoutIndex = 1;
			SetAndroidBuyMenuButtons();
			columnTotal = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].column;
			rowTotal = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].row;
			GUI.BeginGroup(new Rect(curGUIGroupPosX, curGUIGroupPosY, curGUIGroupSizeX, curGUIGroupSizeY));
			int rowCounter = 0;
			int rowLimit = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].row;
			int rowStep = 1;
			// Counts from 0 toward the row count one step at a time, so a count of 0 draws no
			// rows. The column loop below works the same way.
			if (rowLimit < rowCounter)
			{
				rowStep = -1;
			}
			while (rowCounter != rowLimit)
			{
				int rowIndex = rowCounter;
				rowCounter += rowStep;
				int columnCounter = 0;
				int columnLimit = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].column;
				int columnStep = 1;
				if (columnLimit < columnCounter)
				{
					columnStep = -1;
				}
				while (columnCounter != columnLimit)
				{
					int columnIndex = columnCounter;
					columnCounter += columnStep;
					// Row-major index into buttonSettings: with 2 columns, row 1 column 0 is
					// button 2.
					int buttonIndex = rowIndex * subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].column + columnIndex;
					// Cell offset is group size divided by count, times the index, plus the
					// buffer. For example, group width 600, 2 columns, column 1 and buffer 20 give
					// 600/2*1+20 = 320.
					buttonPosX = curGUIGroupSizeX / columnTotal * columnIndex + curButtonPosBufferX;
					buttonPosY = curGUIGroupSizeY / rowTotal * rowIndex + curButtonPosBufferY;
					// A button flagged secondaryState is drawn with its optional skin instead of
					// its normal one.
					if (subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[buttonIndex].secondaryState)
					{
						GUI.skin = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[buttonIndex].optionalGUISkin;
					}
					else
					{
						GUI.skin = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[buttonIndex].curGUIskin;
					}
					string text = null;
					// Button 0 takes its label from the "buy" string and every other button from
					// "alreadyHave". What a click does comes from actionToRun, not from the index.
					if (buttonIndex == 0)
					{
						text = (string)subMenuStatesObject.stringTable["buy"];
					}
					else
					{
						text = (string)subMenuStatesObject.stringTable["alreadyHave"];
					}
					if (GUI.Button(new Rect(buttonPosX, buttonPosY, curButtonSizeX, curButtonSizeY), text))
					{
						if (subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[buttonIndex].actionToRun == "buy")
						{
							// Without billing support this goes to showCantBuy. Otherwise it
							// starts the purchase and opens a progress dialog, which the
							// buySucess, buyCancel and buyError panels later hide.
							FlurryAndroid.logEvent("MainMenu:Buy:Full", false);
							if (!canBill)
							{
								subMenuStates.buyState = subMenuStates.buyEnum.showCantBuy;
							}
							else
							{
								subMenuStates.buyState = subMenuStates.buyEnum.buyStart;
								IABAndroid.purchaseProduct(fullGameProductID);
								EtceteraAndroid.showProgressDialog(string.Empty, (string)subMenuStatesObject.stringTable["buyStart"]);
							}
						}
						else if (subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[buttonIndex].actionToRun == "getTran")
						{
							// Asks the store to restore earlier purchases. The
							// purchaseSignatureVerified, transactionsRestored and
							// transactionRestoreFailed handlers then move buyState on from
							// transactionsStart.
							FlurryAndroid.logEvent("MainMenu:Buy:AlreadyPaid", false);
							if (!canBill)
							{
								subMenuStates.buyState = subMenuStates.buyEnum.showCantBuy;
							}
							else
							{
								subMenuStates.buyState = subMenuStates.buyEnum.transactionsStart;
								IABAndroid.restoreTransactions();
								EtceteraAndroid.showProgressDialog(string.Empty, (string)subMenuStatesObject.stringTable["getTrans"]);
							}
						}
					}
				}
			}
			// Pairs with BeginGroup above and runs even on a pass where a button was clicked.
			GUI.EndGroup();
		}
		else if (subMenuStates.buyState == subMenuStates.buyEnum.showCantBuy)
		{
			// A message label from layout 3 plus a confirm button from layout 4. Every result
			// panel below repeats this pattern.
			curLayoutIndex = 3;
			SetAndroidBuyMenuButtons();
			GUI.skin = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			GUI.Label(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), subMenuStatesObject.stringTable["cantBuy"].ToString());
			curLayoutIndex = 4;
			SetAndroidBuyMenuButtons();
			GUI.skin = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			if (GUI.Button(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), string.Empty))
			{
				menuStates.curSubMenu = menuStates.subMenuEnum.main;
				FlurryAndroid.logEvent("MainMenu:Buy:ShowCantBuy", false);
			}
		}
		else if (subMenuStates.buyState == subMenuStates.buyEnum.buyStart)
		{
			// No confirm button here; this panel stays until a purchase event changes buyState.
			curLayoutIndex = 3;
			SetAndroidBuyMenuButtons();
			GUI.skin = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			GUI.Label(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), subMenuStatesObject.stringTable["buyStart"].ToString());
		}
		else if (subMenuStates.buyState == subMenuStates.buyEnum.buySucess)
		{
			// Called on every pass while this panel shows, closing the dialog opened when the
			// purchase started.
			EtceteraAndroid.hideProgressDialog();
			curLayoutIndex = 3;
			SetAndroidBuyMenuButtons();
			GUI.skin = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			GUI.Label(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), subMenuStatesObject.stringTable["buySuccess"].ToString());
			curLayoutIndex = 4;
			SetAndroidBuyMenuButtons();
			GUI.skin = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			if (GUI.Button(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), string.Empty))
			{
				// Records the purchase under PurchasedGame with this device's identifier, then
				// sets fullGame for the running session.
				PlayerPrefs.SetString("PurchasedGame", SystemInfo.deviceUniqueIdentifier);
				PlayerPrefs.Save();
				menuStates.fullGame = true;
				menuStates.curSubMenu = menuStates.subMenuEnum.main;
				FlurryAndroid.logEvent("MainMenu:Buy:BuyComplete", false);
				Dictionary<string, string> parameters = new Dictionary<string, string>();
				// Reports the first level index, counting from 1, whose entry in row 1 of
				// levelsComplete is true, or "0" when none is; index 0 of that row is never
				// checked. The return only ends this GUI pass, since nothing follows this branch
				// in the method.
				int levelCount = scoreSubController.levelsComplete.GetLength(1);
				for (int level = 1; level < levelCount; level++)
				{
					if ((bool)scoreSubController.levelsComplete.GetValue(1, level))
					{
						parameters["Level"] = level.ToString();
						FlurryAndroid.logEvent("BuyAtLevel", parameters, false);
						return;
					}
				}
				parameters["Level"] = "0";
				FlurryAndroid.logEvent("BuyAtLevel", parameters, false);
			}
		}
		else if (subMenuStates.buyState == subMenuStates.buyEnum.buyCancel)
		{
			EtceteraAndroid.hideProgressDialog();
			curLayoutIndex = 3;
			SetAndroidBuyMenuButtons();
			GUI.skin = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			GUI.Label(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), subMenuStatesObject.stringTable["buyCancelled"].ToString());
			curLayoutIndex = 4;
			SetAndroidBuyMenuButtons();
			GUI.skin = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			if (GUI.Button(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), string.Empty))
			{
				menuStates.curSubMenu = menuStates.subMenuEnum.main;
				FlurryAndroid.logEvent("MainMenu:Buy:BuyCancelled", false);
			}
		}
		else if (subMenuStates.buyState == subMenuStates.buyEnum.buyError)
		{
			EtceteraAndroid.hideProgressDialog();
			curLayoutIndex = 3;
			SetAndroidBuyMenuButtons();
			GUI.skin = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			GUI.Label(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), subMenuStatesObject.stringTable["buyError"].ToString());
			curLayoutIndex = 4;
			SetAndroidBuyMenuButtons();
			GUI.skin = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			if (GUI.Button(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), string.Empty))
			{
				menuStates.curSubMenu = menuStates.subMenuEnum.main;
				FlurryAndroid.logEvent("MainMenu:Buy:BuyError", false);
			}
		}
		else if (subMenuStates.buyState == subMenuStates.buyEnum.transactionsStart)
		{
			// Like buyStart, this panel waits without a button until a restore event changes
			// buyState.
			curLayoutIndex = 3;
			SetAndroidBuyMenuButtons();
			GUI.skin = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			GUI.Label(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), subMenuStatesObject.stringTable["getTrans"].ToString());
		}
		else if (subMenuStates.buyState == subMenuStates.buyEnum.transactionSucess)
		{
			EtceteraAndroid.hideProgressDialog();
			curLayoutIndex = 3;
			SetAndroidBuyMenuButtons();
			GUI.skin = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			GUI.Label(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), subMenuStatesObject.stringTable["tranOk"].ToString());
			curLayoutIndex = 4;
			SetAndroidBuyMenuButtons();
			GUI.skin = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			if (GUI.Button(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), string.Empty))
			{
				// Same unlock as a completed purchase, logged under a different event name.
				PlayerPrefs.SetString("PurchasedGame", SystemInfo.deviceUniqueIdentifier);
				PlayerPrefs.Save();
				menuStates.fullGame = true;
				menuStates.curSubMenu = menuStates.subMenuEnum.main;
				FlurryAndroid.logEvent("MainMenu:Buy:PurchaseFound", false);
			}
		}
		else if (subMenuStates.buyState == subMenuStates.buyEnum.transactionError)
		{
			EtceteraAndroid.hideProgressDialog();
			curLayoutIndex = 3;
			SetAndroidBuyMenuButtons();
			GUI.skin = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			GUI.Label(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), subMenuStatesObject.stringTable["tranError"].ToString());
			curLayoutIndex = 4;
			SetAndroidBuyMenuButtons();
			GUI.skin = subMenuStatesObject.buyMenuSettings[(int)menuStates.screen].buttonLayout[curLayoutIndex].buttonSettings[0].curGUIskin;
			if (GUI.Button(new Rect(curButtonPosBufferX, curButtonPosBufferY, curButtonSizeX, curButtonSizeY), string.Empty))
			{
				menuStates.curSubMenu = menuStates.subMenuEnum.main;
				FlurryAndroid.logEvent("MainMenu:Buy:FindPurchaseFailed", false);
			}
		}
	}

	/// <summary>
	/// Only place canBill is set; it receives the answer to the availability request sent in Start.
	/// </summary>
	public void billingSupportedAndroid(bool isSupported)
	{
		Debug.Log("billingSupported: " + isSupported);
		canBill = isSupported;
	}

	public void purchaseFailed(string error)
	{
		// This and the handlers below only set buyState; GUIBuyMenuAndroid shows the matching
		// panel on its next pass.
		Debug.Log("purchase failed with error: " + error);
		subMenuStates.buyState = subMenuStates.buyEnum.buyError;
	}

	public void purchaseCancelled(string error)
	{
		Debug.Log("purchase cancelled with error: " + error);
		subMenuStates.buyState = subMenuStates.buyEnum.buyCancel;
	}

	public void purchaseSuccessful(string productIdentifier)
	{
		Debug.Log("purchased product: " + productIdentifier);
		subMenuStates.buyState = subMenuStates.buyEnum.buySucess;
	}

	public void transactionRestoreFailed(string error)
	{
		Debug.Log("transactionRestoreFailed: " + error);
		subMenuStates.buyState = subMenuStates.buyEnum.transactionError;
	}

	public void purchaseSignatureVerified(string signedData, string signature)
	{
		Debug.Log("signedData: " + signedData + " signature: " + signature);
		// buyState moves to transactionSucess only when signature equals fullGameProductID;
		// otherwise it is left unchanged.
		if (signature == fullGameProductID)
		{
			subMenuStates.buyState = subMenuStates.buyEnum.transactionSucess;
		}
	}

	public void transactionsRestored()
	{
		Debug.Log("transactionsRestored");
		// If the state is still transactionsStart when this fires, the restore counts as having
		// found nothing and the error panel shows. A state already moved to transactionSucess is
		// left alone.
		if (subMenuStates.buyState == subMenuStates.buyEnum.transactionsStart)
		{
			subMenuStates.buyState = subMenuStates.buyEnum.transactionError;
		}
	}
}
