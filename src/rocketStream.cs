using UnityEngine;

[System.Serializable]
public class rocketStream : MonoBehaviour
{

	public rocketStream ()
	{
	}
	
	//make sure poof doesn't face the wrong way depending on boy's direction
	public void Update ()
	{
		if (characterController.rocketsOn) {
			Particle[] particles = particleEmitter.particles;
			for (int i = 0; i < particles.Length; i++) {
				particles [i].rotation = transform.eulerAngles.z;
			}
			// The particles property hands back a copy, so edits count only once assigned back.
			particleEmitter.particles = particles;
		}
	}

}
