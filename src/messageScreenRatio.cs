using UnityEngine;
using System;

/// <summary>
/// One message and its layouts; the message twin of loadScreenRatio.
/// </summary>
[Serializable]
public class messageScreenRatio{
	
	public messageOptions[] messageLayout;
	
}

[Serializable]
public class messageOptions{
	public enum type{tutorial, text, friend, rocket, collectable, achievement};
	
	public type message;
	public GUISkin curGUIskin;
	/// <summary>
	/// True while the message is still to be shown; cleared once it has been tapped away.
	/// </summary>
	public bool secondaryState;
	public string levelToRunOn;
	public string messageText;
	public int enumIndex;
	
	/// <summary>
	/// Indexed by (int)menuStates.screen, so entries must follow that enum's order and cover every
	/// value in use.
	/// </summary>
	public menuLayout[] messageSettings;
}
