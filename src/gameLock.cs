using UnityEngine;

/// <summary>
/// Answers whether the full game is owned.
/// </summary>
[System.Serializable]
public class gameLock : MonoBehaviour {
	
	public bool IsUnlocked () {
		return menuStates.fullGame;
	}
}
