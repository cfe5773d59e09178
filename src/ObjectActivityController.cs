/*
 * Stores this object's lose, active or win state, but only while gameStates reports play or start,
 * then has cameraMain recompute the activity of all objects.
 */
using System;
using UnityEngine;

[Serializable]
public class objectActivityController : MonoBehaviour
{
	[Serializable]
	public enum objState
	{
		lose,
		active,
		win
	}

	public objState curObjState;

	public void SetCurrenObjectState(objState obj)
	{
		if (gameStates.gameState == gameStates.player.play || gameStates.gameState == gameStates.player.start)
		{
			curObjState = obj;
			cameraMain.SetCurrentActivityOfObjects();
		}
	}
}
