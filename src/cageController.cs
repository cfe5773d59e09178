using UnityEngine;

/// <summary>
/// A cage holding one friend as its child. When something with a rigidbody from outside the cage
/// hits it, it lets the friend out (friendController sees its parent cleared), takes itself off
/// cameraMain.totalCages and hides.
/// </summary>
[System.Serializable]
public class cageController : MonoBehaviour {
	
	/// <summary>
	/// The friend's name; friendController picks the texture "friend" + curFriend + "SpriteSheet",
	/// e.g. "friendLittleEsmeSpriteSheet".
	/// </summary>
	public string curFriend;
	
	private bool isOpen;
	
	public void OnCollisionEnter (Collision other) {
		// The friend inside has a rigidbody of its own, so the cage's own children are not hits.
		if(!isOpen && other.gameObject.rigidbody != null && other.gameObject.transform.parent != transform)
		{
			isOpen = true;
			GetComponentInChildren<friendController>().transform.parent = null;
			cameraMain.totalCages -= 1;
			gameObject.SetActiveRecursively(false);
		}
	}
}
