using UnityEngine;

public class springTop : MonoBehaviour {

	//limit of stretch in y direction
	public float stretchLimit;
	
	private Vector3 springTopStartPos;
	private Vector3 springTopTotalPos;

	public void OnCollisionEnter(Collision collider){
		if(collider.gameObject.tag == "Player")
			//set the initial position of the spring			
			springTopStartPos = transform.position;
	}
	
	/// <summary>
	/// The offset is measured from where the top was when the Player first touched it, and only
	/// the Player's contact springs it.
	/// </summary>
	public void OnCollisionStay(Collision collider){
		if(collider.gameObject.tag == "Player"){
			//this has to update frequently so we know we have reached the total pos
			springTopTotalPos = transform.position - springTopStartPos;
			Debug.Log("springTopTotalPos is " + springTopTotalPos);
			
			//limit the spriungTopTotalPos to stretchLimit
			if(Mathf.Abs(springTopTotalPos.y) > stretchLimit){
				// A fixed upward speed of 20 replaces the current y velocity.
				rigidbody.velocity = new Vector3(rigidbody.velocity.x,20,rigidbody.velocity.z);
			}
		}
		
	}		

	// Use this for initialization
	public void Start () {
		
	}
	
	// Update is called once per frame
	public void Update () {
		
	}
}
