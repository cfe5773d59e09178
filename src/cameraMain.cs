using UnityEngine;

/// <summary>
/// The level's main camera. On a level's first load it pans from the weasel to the first cage and
/// back before play begins; in play it follows the weasel and ends the level as won once every
/// cage is open. It works in LateUpdate, after every Update of the frame has seen the state.
/// </summary>
[System.Serializable]
public class cameraMain : MonoBehaviour {
	
	/// <summary>
	/// The cages still shut: counted when the level starts, and each cage takes itself off once.
	/// </summary>
	public static int totalCages;
	/// <summary>
	/// Statics, so they survive a restart: a restarted level skips the pan. gameStates sets them
	/// back when the player leaves for another level.
	/// </summary>
	public static bool isFirstPan = true;
	public static bool hasShownTarget = false;
	
	/// <summary>
	/// World units per second that the opening pan moves.
	/// </summary>
	private float panSpeed = 15.0f;
	private Vector3 cageSpot;
	private bool isPanningBack;
	
	public void Start () {
		Object[] cages = FindObjectsOfType(typeof(cageController));
		totalCages = cages.Length;
		cageSpot = ((cageController)cages[0]).transform.position;
		isPanningBack = false;
	}
	
	public void LateUpdate () {
		if(gameStates.gameState == gameStates.player.start)
		{
			if(hasShownTarget)
				gameStates.gameState = gameStates.player.play;
			else if(!isPanningBack)
			{
				// Out to the cage at panSpeed, then back to the weasel.
				if(PanTo(cageSpot))
					isPanningBack = true;
			}
			else if(PanTo(characterController.rocketWeasel.transform.position))
			{
				isFirstPan = false;
				hasShownTarget = true;
				gameStates.gameState = gameStates.player.play;
			}
		}
		else if(gameStates.gameState == gameStates.player.play)
		{
			Vector3 weaselPos = characterController.rocketWeasel.transform.position;
			transform.position = new Vector3(weaselPos.x, weaselPos.y, transform.position.z);
			
			if(totalCages == 0)
			{
				gameStates.gameState = gameStates.player.win;
				gameStates.youWon = true;
			}
		}
	}
	
	/// <summary>
	/// Moves the camera one frame's step toward the spot in x and y, keeping its depth; true once
	/// it is there.
	/// </summary>
	private bool PanTo(Vector3 spot) {
		Vector3 target = new Vector3(spot.x, spot.y, transform.position.z);
		transform.position = Vector3.MoveTowards(transform.position, target, panSpeed * Time.deltaTime);
		return transform.position == target;
	}
	
	/// <summary>
	/// Called by objectActivityController whenever an object reports a new state. In play, when no
	/// object is active any more and cages are left, the level is lost.
	/// </summary>
	public static void SetCurrentActivityOfObjects () {
		bool anyActive = false;
		foreach(objectActivityController obj in FindObjectsOfType(typeof(objectActivityController)))
		{
			if(obj.curObjState == objectActivityController.objState.active)
				anyActive = true;
		}
		
		if(gameStates.gameState == gameStates.player.play && !anyActive && totalCages > 0)
			gameStates.gameState = gameStates.player.lose;
	}
}
