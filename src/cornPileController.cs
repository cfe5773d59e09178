using UnityEngine;

/// <summary>
/// The corn pile under the silo. It starts at zero scale and, once siloController raises startGrowing,
/// grows to the size it was placed at; then the silo has run out of corn (siloController.particleOff).
/// </summary>
[System.Serializable]
public class cornPileController : MonoBehaviour {
	
	/// <summary>
	/// Static, so siloController can raise it; cleared when a level starts.
	/// </summary>
	public static bool startGrowing;
	
	/// <summary>
	/// Seconds the pile takes to grow from nothing to its full size.
	/// </summary>
	private float growTime = 2.0f;
	private Vector3 fullScale;
	
	public void Start () {
		startGrowing = false;
		fullScale = transform.localScale;
		transform.localScale = Vector3.zero;
	}
	
	public void Update () {
		if(startGrowing)
		{
			transform.localScale = Vector3.MoveTowards(transform.localScale, fullScale, fullScale.magnitude / growTime * Time.deltaTime);
			if(transform.localScale == fullScale)
				siloController.particleOff = true;
		}
	}
}
