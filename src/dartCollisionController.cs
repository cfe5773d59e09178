using UnityEngine;

/// <summary>
/// On the dart rocket's model. When the flying dart hits something it sticks there:
/// characterController.DartStuck holds the weasel and grounds it.
/// </summary>
[System.Serializable]
public class dartCollisionController : MonoBehaviour {
	
	/// <summary>
	/// Static, so characterController can read it; cleared when the dart is made at a level's
	/// start.
	/// </summary>
	public static bool dartStuck;
	
	public void Awake () {
		dartStuck = false;
	}
	
	public void OnCollisionEnter (Collision other) {
		// DartStuck grounds the weasel, so a dart sticks only once per flight.
		if(characterController.curAction == characterController.action.flying)
		{
			dartStuck = true;
			characterController.DartStuck(other.gameObject.transform);
		}
	}
}
