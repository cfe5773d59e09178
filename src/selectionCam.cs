using UnityEngine;

/// <summary>
/// Holds a target object set in the inspector.
/// </summary>
public class selectionCam : MonoBehaviour {
	
	//camera takes note of the target so it can get out of the way of the targeting.
	public GameObject target;
	
	// Use this for initialization
	public void start(){
		
	}
	
	// Update is called once per frame
	public void Update () {
	

	}
}
