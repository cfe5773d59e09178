using UnityEngine;

public class seeSawScript : MonoBehaviour {
	
	public GameObject seeSawSound;
	private Vector3 curRot;
	
	// Use this for initialization
	public void Start () {
		//set seeSaw soundObj to the pivot point of the seeSaw
		seeSawSound.transform.position =  new Vector3(transform.position.x, transform.position.y, -20);
		//last frame's angle, so the creak plays only while the angle is changing
		curRot.z = transform.eulerAngles.z;
	}
	
	// Update is called once per frame
	public void Update () {
		// When the angle is unchanged since last frame the seesaw is at rest, so the creak pauses
		// and can resume from the same point.
		if(transform.eulerAngles.z == curRot.z){
			Debug.Log("isRotating");
			seeSawSound.audio.Pause();
		}
		
		if(transform.eulerAngles.z != curRot.z && !seeSawSound.audio.isPlaying)
			seeSawSound.audio.Play();
			
		// Stored after both checks so next frame compares against this frame's angle.
		curRot.z = transform.eulerAngles.z;
		
		if(seeSawSound.audio.isPlaying)
			Debug.Log("should be Creaking");
	}
}
