using UnityEngine;

/// <summary>
/// The flight arrow that characterController makes and shows while a flick is dragged. Each frame
/// while shown it turns to the drag's angle and stretches its fill with the drag's length against
/// the launch limit. Like the ghost arrow, it needs a child "flightArrowFillScaleSpot" holding the
/// fill sprite "flightArrowFill".
/// </summary>
[System.Serializable]
public class flightArrowController : MonoBehaviour {
	
	/// <summary>
	/// The last angle, fill scale and fill ratio shown. Statics, so they outlive a restart, when
	/// characterController draws the last flight's ghost arrow with them.
	/// </summary>
	public static Vector3 arrowAnglePassBack;
	public static Vector3 arrowScalePassBack;
	public static float arrowDeltaPassBack;
	
	private Transform scaleSpot;
	private Transform fillSprite;
	private Vector3 fullScale;
	
	public void Awake () {
		scaleSpot = transform.Find("flightArrowFillScaleSpot");
		fillSprite = scaleSpot.Find("flightArrowFill");
		fullScale = scaleSpot.localScale;
	}
	
	public void Update () {
		// 0 for no drag, 1 for a drag as long as magLaunchLimiter, to which the delta is clamped.
		float fill = characterController.flightArrowDelta / characterController.magLaunchLimiter;
		
		transform.eulerAngles = characterController.flightArrowAngle;
		scaleSpot.localScale = new Vector3(fullScale.x * fill, fullScale.y, fullScale.z);
		fillSprite.gameObject.renderer.material.SetTextureScale("_MainTex", new Vector2(fill, 1));
		
		arrowAnglePassBack = transform.eulerAngles;
		arrowScalePassBack = scaleSpot.localScale;
		arrowDeltaPassBack = fill;
	}
}
