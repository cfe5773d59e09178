/*
 * When the tip's trigger touches an object named "vultureCollision", "hedgehog", "ball01(Clone)"
 * or "wagonWheel", it parents that object under the tip so it follows the tongue, and clears ball
 * and wheel velocity first.
 */
using UnityEngine;

[System.Serializable]
public class frogTongueTip : MonoBehaviour 
{
	
	protected GameObject thisTongueTip;
	
	public void Awake () 
	{
		thisTongueTip = this.gameObject;
	}
		
	public void Update () 
	{
	}
	
	public void OnTriggerEnter (Collider other) 
	{
		if (other.gameObject.name == "vultureCollision") 
		{
			Transform vultureRoot;
			// The root is reparented, so the whole vulture hierarchy follows, not just the
			// collision child.
			vultureRoot = other.gameObject.transform.root;
			vultureRoot.parent = thisTongueTip.transform;
		} 
		else if (other.gameObject.name == "hedgehog") 
		{
			other.gameObject.transform.parent = thisTongueTip.transform;
		}
		else if (other.gameObject.name == "ball01(Clone)")
		{
			//clear the balls velocity
			other.gameObject.rigidbody.velocity = Vector3.zero;
			other.gameObject.transform.parent = thisTongueTip.transform;
		}
		else if (other.gameObject.name == "wagonWheel")
		{
			//clear the wagon wheel's velocity
			other.gameObject.rigidbody.velocity = Vector3.zero;
			
			other.gameObject.transform.parent = thisTongueTip.transform;
		}
	}
}
