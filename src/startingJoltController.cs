using UnityEngine;

public class startingJoltController : MonoBehaviour {

	//this gameObject this script is on;
	private GameObject thisObj;
	
	/// <summary>
	/// Torque about z is drawn between these; float Random.Range can return either end.
	/// </summary>
	public float randRotMin;
	public float randRotMax;
	
	
	// Use this for initialization
	public void Start () {
		//set thisObj so i can use it one liners
		thisObj = gameObject;
		
		//set it into a spin of different orinetation
		if(this.gameObject.rigidbody != null)
			thisObj.rigidbody.AddTorque(Vector3.forward * Random.Range(randRotMin,randRotMax));
	}
}
