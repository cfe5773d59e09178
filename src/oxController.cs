using System;
using UnityEngine;

[Serializable]
public class oxController : MonoBehaviour
{
	public void Update()
	{
		// The eating sound plays in every action but grounded (from preflight on) and stops once grounded.
		// The isPlaying checks keep it from restarting every frame.
		if (characterController.curAction != characterController.action.grounded)
		{
			if (soundController.sounds[(int)soundController.soundsD["oxEating"]].audio.isPlaying == false)
			{
				soundController.PlaySound((int)soundController.soundsD["oxEating"], new Vector3(transform.position.x, transform.position.y, characterController.staticCamPos.z));
				return;
			}
		}

		if (characterController.curAction == characterController.action.grounded)
		{
			if (soundController.sounds[(int)soundController.soundsD["oxEating"]].audio.isPlaying == true)
				soundController.StopSound((int)soundController.soundsD["oxEating"]);
		}
	}

	public void OnCollisionEnter(Collision collider)
	{
		// Matched by exact name, so a renamed rocket plays no hit sound.
		if (collider.gameObject.name == "rocketWeasel")
			soundController.PlaySound((int)soundController.soundsD["oxHit"], transform.position);
	}
}
