/*
 * Sets a rope segment on fire. Start spawns a hidden burn-particle clone under curParentTransform,
 * and Update keeps the clone on the segment. Either a particle hit or the flying character's
 * rocketCollision trigger plays the ropeFlame sound, shows the clone and sets burnNow on the
 * parent's ropeMaker.
 */
using UnityEngine;

[System.Serializable]
public class ropeBurn : MonoBehaviour
{
	public float changeSpeed;
	public GameObject burnParticle;
	public float snapTime;
	public GameObject burnSound;
	public GameObject burnClone;
	public Transform curParentTransform;
	private Color startColor = Color.green;
	private Color endColor = Color.red;
	private GameObject thisRope;


	public void Start ()
	{
		thisRope = gameObject;
		burnClone = (GameObject)Instantiate (burnParticle, transform.position, new Quaternion (0, 180, 0, 0));
		burnClone.transform.parent = curParentTransform;
		burnClone.active = false;
	}

	//make particle stay at burned position
	public void Update ()
	{
		burnClone.transform.position = transform.position;
	}

	//when colliding with fire
	public void OnParticleCollision (GameObject other)
	{
		//starts on contact
		if (other) {
			soundController.PlaySound ((int)soundController.soundsD ["ropeFlame"], transform.position);
			burnClone.active = true;
			// Requires the segment's parent to carry a ropeMaker; repeat hits replay the sound and
			// set the same flag again.
			transform.parent.gameObject.GetComponent<ropeMaker> ().burnNow = true;
		}
	}

	public void OnTriggerEnter (Collider other)
	{
		//rope gets burned by rocket
		if (characterController.curAction == characterController.action.flying && other.gameObject.name == "rocketCollision") {
			soundController.PlaySound ((int)soundController.soundsD ["ropeFlame"], transform.position);
			burnClone.active = true;
			transform.parent.gameObject.GetComponent<ropeMaker> ().burnNow = true;
		}
	}
}
