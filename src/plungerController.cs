/*
 * On a single-touch tap whose ray hits this object's root, spawns a ball at launchSpot and sends
 * it at launchSpeed along the cannon pivot's current z angle.
 */
using System;
using UnityEngine;

[Serializable]
public class plungerController : MonoBehaviour
{
	public GameObject ball;
	public GameObject cannonPivot;
	public Transform launchSpot;
	public float launchSpeed;

	GameObject ballShot;

	Vector3 startRotation;
	Vector3 finalRotation;

	GameObject thisLauncher;

	float convertedRotation;

	public void Awake()
	{
		thisLauncher = gameObject;

		startRotation = Vector3.zero;
	}

	public void ShootBall()
	{
		finalRotation = cannonPivot.transform.eulerAngles;

		ballShot = (GameObject)Instantiate(ball, launchSpot.position, Quaternion.identity);

		// startRotation is zero, so the angle is just -z in radians. At z = 90 it is -π/2, giving
		// sin -1 and cos 0, so the ball flies along -x; at z = 0 it flies straight up.
		convertedRotation = ((-finalRotation.z - startRotation.z) * Mathf.Deg2Rad);

		ballShot.rigidbody.velocity = new Vector3(
			Mathf.Sin(convertedRotation) * launchSpeed,
			Mathf.Cos(convertedRotation) * launchSpeed,
			0);

		print("startRotation.z: " + startRotation.z + " | finalRotation.z: " + finalRotation.z + "convertedRotation: " + convertedRotation);
	}

	public void ActivateObject()
	{
	}

	public void Update()
	{
		foreach (Touch touch in Input.touches)
		{
			Ray ray = Camera.main.ScreenPointToRay(new Vector3(touch.position.x, touch.position.y, 0));
			RaycastHit hit = new RaycastHit();
			// Only single-touch frames are handled, so the loop acts at most once; two fingers at
			// once shoot nothing.
			if (Input.touchCount == 1)
			{
				if (Input.GetTouch(0).phase == TouchPhase.Began)
				{
					if (Physics.Raycast(ray, out hit) && hit.collider.gameObject == thisLauncher.transform.root.gameObject)
						ShootBall();
				}
			}
		}
	}
}
