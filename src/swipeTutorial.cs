/*
 * Runs a tutorial hand animation as a small state machine and turns the hand's on-screen motion
 * into a clamped magnitude and angle. The current state is static, so all instances share it, and
 * each change is followed by SetAnim, which plays that state's clip. During preflight play, Update
 * moves idleOff to switchOn, samples the hand's screen position in either swipe state, and
 * switches off once flicking starts. GetStartPos must run before sampling, since offsets are
 * measured from the point it records.
 */
using UnityEngine;

[System.Serializable]
public class swipeTutorial : MonoBehaviour
{
	public Vector3 curHandPos;
	public Transform thisHand;
	public GameObject arrowToDrive;
	
	public static tutorialStates curTutorial;
	[System.Serializable]
	public enum tutorialStates
	{
		none=0,
		idleOn,
		idleOff,
		switchOn,
		switchOff,
		moveHandInPlace,
		diagonalSwipe,
		aimSwipe,
	}
	
	public static float handPosMag;
	public static Vector3 handleAngle;
	
	private Vector3 startPos;
	private GameObject thisTutorial;
	
	public void Start()
	{
		thisTutorial = gameObject;
	
		curTutorial = tutorialStates.idleOff;
		SetAnim();
		thisHand = transform.Find("swipeHand/handPointerSpot");
	}
	
	public void Update()
	{
		if(!arrowToDrive)
		{
			// Looked up again each frame until found, taken from the flight arrow on the
			// rocketWeasel's characterController.
			arrowToDrive = characterController.rocketWeasel.GetComponent<characterController>().flightArrow;
		}
		if(gameStates.gameState==gameStates.player.play && characterController.curAction==characterController.action.preflight)
		{
			if(!cameraMain.isFirstPan && !characterController.isFlicking)
			{
				if(curTutorial==tutorialStates.idleOff)
				{
					curTutorial = tutorialStates.switchOn;
					SetAnim();
				}
				else if(curTutorial==tutorialStates.diagonalSwipe)
				{
					curHandPos = Camera.main.WorldToScreenPoint(thisHand.position);
					// Both swipe states sample the hand the same way; only their clips differ.
					GetSwipeHandPosMagnitude();
					
				}
				else if(curTutorial==tutorialStates.aimSwipe)
				{
					curHandPos = Camera.main.WorldToScreenPoint(thisHand.position);
					GetSwipeHandPosMagnitude();
				}
			}
			else if(characterController.isFlicking)
			{
				curTutorial = tutorialStates.switchOff;
				SetAnim();
			}
		}
	}
	
	public void GetSwipeHandPosMagnitude()
	{
		
		// curHandPos holds the hand's screen position; startPos is where it stood when the swipe
		// began.
		curHandPos.y = curHandPos.y - startPos.y;
		curHandPos.x = curHandPos.x - startPos.x;
		
		// For an offset of (30, 40), Atan2 gives about 0.927 radians (53.13 degrees), and the
		// magnitude below is 50 before clamping.
		float angle = Mathf.Atan2(curHandPos.y,curHandPos.x);
		
		float mag = Mathf.Sqrt((curHandPos.x)*(curHandPos.x)+(curHandPos.y)*(curHandPos.y));
		
		// Caps the magnitude at the controller's launch limit; a zero offset gives magnitude 0 and
		// angle 0.
		mag = Mathf.Clamp(mag,0,characterController.magLaunchLimiter);
		
		handPosMag = mag;
		// Only z of the static handleAngle is written; x and y keep whatever they held before.
		handleAngle.z = Mathf.Rad2Deg*angle;	
	}
	public void GetStartPos()
	{
		arrowToDrive.SetActiveRecursively(true);
		startPos = Camera.main.WorldToScreenPoint(thisHand.position);
	}
	
	public void TurnOn()
	{
		curTutorial = tutorialStates.idleOn;
		SetAnim();
	}
	
	public void TurnOff()
	{
		// Deactivates the whole hierarchy from the root, not just this object; the state and clip
		// are still reset to idleOff afterwards.
		thisTutorial.transform.root.gameObject.SetActiveRecursively(false);
		curTutorial = tutorialStates.idleOff;
		SetAnim();
	}
	
	public void PutHandInPlace()
	{
		curTutorial = tutorialStates.moveHandInPlace;
		SetAnim();
	}
	
	public void SetSwipeTutorial()
	{

		// Only these two level names choose a swipe state; in any other level the state is left as
		// it was and no clip is played.
		if(Application.loadedLevelName=="s1lvl1")
		{
			curTutorial = tutorialStates.diagonalSwipe;
			SetAnim();
		}
		if(Application.loadedLevelName=="s1lvl2")
		{
			curTutorial = tutorialStates.aimSwipe;
			SetAnim();
		}
	}
	
	public void SetAnim()
	{
		// With none, no clip is played and the current animation is left untouched.
		if(curTutorial==tutorialStates.none)
			return;
		if(curTutorial==tutorialStates.idleOn)
		{
			animation.Play("tutorialOnIdle");
		}
		else if(curTutorial==tutorialStates.idleOff)
		{
			animation.Play("tutorialOffIdle");
		}
		else if(curTutorial==tutorialStates.switchOn)
		{
			animation.Play("tutorialOn");
		}
		else if(curTutorial==tutorialStates.switchOff)
		{
			animation.Play("tutorialOff");
		}
		else if(curTutorial==tutorialStates.moveHandInPlace)
		{
			animation.Play("tutorialHandInPlace");
		}
		else if(curTutorial==tutorialStates.diagonalSwipe)
		{
			animation.Play("tutorialDiagonalSwipe");
		}
		else if(curTutorial==tutorialStates.aimSwipe)
		{
			animation.Play("tutorialSwipeAim");
		}
	}
}
