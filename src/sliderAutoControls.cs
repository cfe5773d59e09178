using UnityEngine;

public class sliderAutoControls : MonoBehaviour {


	public bool slideOnX;
	public bool slideOnY;
	public float minSlideDist;
	public float maxSlideDist;
	public float maxTimeOnEnds;
	public float slideSpeed;
	//speed of the slider motion
	public float slideAmp;
	//height of slider motion 
	public float slideFreq;
	//wave frequency
	
	
	private Vector3 slideStartPos;
	
	private Transform heldChild;

	// Use this for initialization
	public void Awake () {
		slideStartPos = this.transform.position;
		// Optional child; when present the slider only moves while its ropeMaker has a rope.
		heldChild = transform.FindChild("ropeStarterNew");
	}
	
	// Update is called once per frame
	public void Update () {

		// Position is computed from Time.time, not accumulated, so when the rope returns the
		// slider jumps to the current phase.
		if(heldChild != null){
			//if holding down, the slider locator follow a sin curve up and down
			if(heldChild.GetComponent<ropeMaker>().rope){
				// X wins if both axes are ticked.
				if(slideOnX){
					// Example: amp 2, freq 0.5, speed 1 gives sin(t), a swing of ±2 around the
					// start with a period of about 6.28 s.
					float newXPos = slideAmp * Mathf.Sin(2.0f * slideFreq * (Time.time * slideSpeed) ) + slideStartPos.x;
					transform.position = new Vector3(newXPos,transform.position.y,transform.position.z);
				}
				else if(slideOnY){
					float newYPos = slideAmp * Mathf.Sin(2.0f * slideFreq * (Time.time * slideSpeed) ) + slideStartPos.y;
					transform.position = new Vector3(transform.position.x,newYPos,transform.position.z);
				}
			}
		}
		
		else{
			if(slideOnX){
				float newXPos = slideAmp * Mathf.Sin(2.0f * slideFreq * (Time.time * slideSpeed) ) + slideStartPos.x;
				transform.position = new Vector3(newXPos,transform.position.y,transform.position.z);
			}
			else if(slideOnY){
				float newYPos = slideAmp * Mathf.Sin(2.0f * slideFreq * (Time.time * slideSpeed) ) + slideStartPos.y;
				transform.position = new Vector3(transform.position.x,newYPos,transform.position.z);
			}
		}

		
	}

}
