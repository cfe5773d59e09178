using UnityEngine;

public class shrapnelBlast : MonoBehaviour {
	
	private bool isBlasting;
	private GameObject thisObj;
	
	// Use this for initialization
	public void Start () {
		isBlasting = true;
		thisObj = this.gameObject;
	}
	
	// Update is called once per frame
	public void Update () {
		// Integer Random.Range excludes its max, so x speed is -10..9 and y speed 1..9, always
		// upward; this runs on the first frame only.
		if(isBlasting){
			transform.Rotate(0,0,Random.Range(0,360));
			rigidbody.velocity = new Vector3(Random.Range(-10,10),Random.Range(1,10),0);
			
			isBlasting = false;
		}				
	}
}
