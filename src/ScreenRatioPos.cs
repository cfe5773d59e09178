/*
 * Serializable data classes whose public fields Unity can store and edit in the Inspector: a
 * screenRatio lists menu layouts, and each layout holds grid, size and offset values plus options
 * for each button.
 */
using UnityEngine;

[System.Serializable]
public class screenRatio
{
	public menuLayout[] buttonLayout;
	public screenRatio (){}
}

[System.Serializable]
public class menuLayout
{
	public int row, column;
	public float buttonWidth, buttonHeight, buttonPosBufferX, buttonPosBufferY;
	public float GUIGroupPosX, GUIGroupPosY, GUIGroupSizeX, GUIGroupSizeY;
	public float metaWidth, metaHeight, metaScorePosBufferX, metaScorePosBufferY, metaScoreSpacing;
	public buttonOptions[] buttonSettings;
	public menuLayout ()
	{
		
	}
}

[System.Serializable]
public class buttonOptions
{
	public GUISkin curGUIskin, optionalGUISkin;
	public bool hasMetaSlots;
	public GUISkin metaScoreGUIskin;
	public bool secondaryState;

	/// <summary>
	/// The action is held only as a name in text.
	/// </summary>
	public string actionToRun;
	
	public buttonOptions ()
	{
		
	}
}
