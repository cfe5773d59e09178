using UnityEngine;

[System.Serializable]
public class pushDirectionController : MonoBehaviour
{
	
	[System.Serializable]
	public enum pushType {pig,accelerator,hedgeHogMound,sheep,sheepAngular}
	
	private Vector3 startAngle;
	
	private Vector3 lastAngle;
	
	private float convertedAngle;
	
	private float pushTimeCount;
	
	public GameObject animSource;
	
	public float pushSpeed;
	public float pushDelay;
	
	public GameObject hedgeHog;
	public GameObject pigObj;
	
	public GameObject pushParticles;
	public float totalPushTime;
		
	public pushType thisPusher;
		
	private bool isPushed;
	public bool isFanOn;
	
	private bool isClogged;
	
	//Utility
	private GameObject thisObj;
	
	private Ray pushRay;
	private RaycastHit pushRayHit;
	
	private float pushTime;
	
	// Use this for initialization
	public  void Start ()
	{
		isPushed = false;
		
		isFanOn = false;
		isClogged = false;
		
		pushTimeCount = 0;
		
		startAngle = Vector3.zero;
		
		thisObj = this.gameObject;
	}
	
	// Update is called once per frame
	public  void Update ()
	{
		// The angle is refreshed before any push so that rotating the pusher changes the push
		// direction.
		GetFanDirection();
		
		//Controls pig GameObject
		if(thisPusher == pushType.pig)
		{
			//Controls pig burp
			if(isFanOn)
			{
				animSource.animation.Play ("pigBurp");
				
				TurnParticlesOn();
				
				if(pushTimeCount < totalPushTime)
				{
					// The doubled delta makes a burp last totalPushTime / 2 seconds, e.g. 3 gives
					// 1.5 seconds, then the pig returns to idle.
					pushTimeCount += Time.deltaTime * 2;
				}
				if(pushTimeCount >= totalPushTime)
				{
						isFanOn = false;
						pushTimeCount = 0;
				}
					
			}
			else
			{
				animSource.animation.Play ("pigIdle");
				
				TurnParticlesOff();
			}
			
			//Controls pig activation + pushing
			if(gameStates.gameState == gameStates.player.play)
			{
				foreach(Touch thisTouch in Input.touches)
				{
					pushRay = Camera.main.ScreenPointToRay(new Vector3(thisTouch.position.x, thisTouch.position.y, 0));
					
					//if an object is tapped and the action grounded is possible
					//else if an object was already tapped and the action rocket launch possible
					if(Input.touchCount == 1 && isFanOn == false)
					{
						
						// The pig's collider is on the parent object, so the hit is compared with
						// the parent. A new burp needs a single-touch tap and cannot start
						// mid-burp.
						if(Input.GetTouch(0).phase == TouchPhase.Began && Physics.Raycast(pushRay, out pushRayHit) && pushRayHit.collider.gameObject == thisObj.transform.parent.gameObject)
						{
							soundController.PlaySound ((int)soundController.soundsD["burp"],new Vector3(transform.position.x, transform.position.y, characterController.staticCamPos.z));
							
							isFanOn = true;
						}
					}
				}
			}
		}
		else if(thisPusher == pushType.sheep)
		{
			if(isFanOn)
			{
				thisObj.animation.Play ("sheepJump");
			}
			else
			{
				thisObj.animation.Play ("sheepIdle");
			}
			
			if(gameStates.gameState == gameStates.player.play)
			{
				foreach(Touch thisTouch in Input.touches)
				{
					pushRay = Camera.main.ScreenPointToRay(new Vector3(thisTouch.position.x, thisTouch.position.y, 0));
					
					//if an object is tapped and the action grounded is possible
					//else if an object was already tapped and the action rocket launch possible
					if(Input.touchCount == 1 && isFanOn == false)
					{
						if(Input.GetTouch(0).phase == TouchPhase.Began && Physics.Raycast(pushRay, out pushRayHit) && pushRayHit.collider.gameObject == thisObj)
						{
							// This is a one-frame nudge upward. isFanOn means "jumping" for sheep
							// and is cleared in OnCollisionEnter.
							thisObj.transform.Translate(Vector3.up * (Time.deltaTime * pushSpeed));
							
							soundController.PlaySound ((int)soundController.soundsD["sheep"],new Vector3(transform.position.x, transform.position.y, characterController.staticCamPos.z));
							
							isFanOn = true;
						}
					}
				}
			}
		}
		else if(thisPusher == pushType.sheepAngular)
		{
			if(isFanOn)
			{
				thisObj.animation.Play ("sheepAngularJump");
			}
			else
			{
				thisObj.animation.Play ("sheepAngularIdle");
			}
			
			if(gameStates.gameState == gameStates.player.play)
			{
				foreach(Touch thisTouch in Input.touches)
				{
					pushRay = Camera.main.ScreenPointToRay(new Vector3(thisTouch.position.x, thisTouch.position.y, 0));
					
					//if an object is tapped and the action grounded is possible
					//else if an object was already tapped and the action rocket launch possible
					if(Input.touchCount == 1 && isFanOn == false)
					{
						
						if(Input.GetTouch(0).phase == TouchPhase.Began && Physics.Raycast(pushRay, out pushRayHit) && pushRayHit.collider.gameObject == thisObj)
						{	
							isFanOn = true;
							
							thisObj.transform.Translate(Vector3.up * (Time.deltaTime * pushSpeed));
							
							soundController.PlaySound ((int)soundController.soundsD["sheep"],new Vector3(transform.position.x, transform.position.y, characterController.staticCamPos.z));
						}
					}
				}
			}
		}
		
		//Controls hedgehog GameObject
		else if(thisPusher == pushType.hedgeHogMound)
		{
			if (isPushed == true && isClogged == false) ObjectPushLaunchPrep(hedgeHog.collider);
		}
	}
	
	public void OnCollisionEnter(Collision other)
	{
		if(thisPusher == pushType.sheep || thisPusher == pushType.sheepAngular)
		{
			//sheep jump stop if ground hit
			if(other.gameObject.tag == "ground" && isFanOn)
			{
				isFanOn = false;
			}
			else if(other.gameObject.name == "ram" && isFanOn)
			{
				isFanOn = false;
			}
			else if(other.gameObject.transform.root.name == "sheep" && isFanOn)
			{
				other.rigidbody.velocity = Vector3.zero;
				
				isFanOn = false;
			}
			else if(other.gameObject.transform.root.name == "sheepSmall")
			{
				other.rigidbody.velocity = Vector3.zero;
			}
			else if(other.gameObject.transform.root.name == "sheepAngular" && isFanOn)
			{
				isFanOn = false;
			}
		}
	}
	
	//controls activation when triggered
	public void OnTriggerEnter(Collider other)
	{
		//Accelerator
		if(thisPusher == pushType.accelerator && other.gameObject.rigidbody != null)
		{
			// The accelerator pushes only once, on entry, along the direction computed in
			// GetFanDirection.
			other.gameObject.rigidbody.AddForce(new Vector3(Mathf.Sin (convertedAngle) * pushSpeed,Mathf.Cos (convertedAngle) * pushSpeed,0));
		}
		else if(thisPusher == pushType.hedgeHogMound && other.gameObject.rigidbody != null)
		{
			// Any rigidbody entering the mound cancels a pending launch. OnTriggerStay sets
			// isPushed again on the next physics step if the hedgehog is still inside, but
			// pushTime keeps counting.
			isPushed = false;
		}
		else if(thisPusher == pushType.pig && isFanOn)
		{
			//BUG FIX: onTriggerEnter and onTriggerStay in the pushDir script is causing weird fan behavior in combo with the pigPush that causes the wagon wheel to jerk.
			//Ultimate fix would be to add constant force with OnTriggerStay but give the objects force in a direction ONE time in OnTriggerEnter, this could cause another problem.
			//Workaround to this fix that allows for a ball to be pushed on top of an existing wagon wheel but will throw the wagon like it was before if hit on the side.
			if(other.gameObject.name == "wagonWheel")
			{
				
				print("other.gameObject.name: " + other.gameObject.name);
				other.gameObject.rigidbody.isKinematic = false;
				other.gameObject.rigidbody.AddForce(new Vector3(Mathf.Sin (convertedAngle) * pushSpeed,Mathf.Cos (convertedAngle) * pushSpeed,0));
			}
		}
	}
	
	public void OnTriggerStay(Collider other)
	{
		
		//Pusher
		if(thisPusher == pushType.pig && isFanOn)
		{
			
			//BUG FIX: onTriggerEnter and onTriggerStay in the pushDir script is causing weird fan behavior in combo with the pigPush that causes the wagon wheel to jerk.
			//Ultimate fix would be to add constant force with OnTriggerStay but give the objects force in a direction ONE time in OnTriggerEnter, this could cause another problem.
			//Workaround to this fix that allows for a ball to be pushed on top of an existing wagon wheel but will throw the wagon like it was before if hit on the side.
			if(other.gameObject.name == "rocketWeasel" && characterController.curAction == characterController.action.parachuteDeployed)
			{
				other.gameObject.rigidbody.AddForce(new Vector3(Mathf.Sin (convertedAngle) * pushSpeed,Mathf.Cos (convertedAngle) * pushSpeed,0));
			}
			else if(other.gameObject.name == "wagonWheel")
			{
				print("other.gameObject.name: " + other.gameObject.name);
				other.gameObject.rigidbody.isKinematic = false;
				if(other.gameObject.transform.parent != null)
				{
					// The wheel is detached so it moves on its own rather than with a former
					// parent.
					other.gameObject.transform.parent = null;
				}
				other.gameObject.rigidbody.AddForce(new Vector3(Mathf.Sin (convertedAngle) * pushSpeed,Mathf.Cos (convertedAngle) * pushSpeed,0));
			}
			else if(other.gameObject.name == "weight")
			{
				other.gameObject.rigidbody.isKinematic = false;
				other.gameObject.rigidbody.AddForce(new Vector3(Mathf.Sin (convertedAngle) * pushSpeed,Mathf.Cos (convertedAngle) * pushSpeed,0));
			}
			else if(other.gameObject.name == "fireCracker")
			{
				other.gameObject.rigidbody.isKinematic = false;
				other.gameObject.rigidbody.AddForce(new Vector3(Mathf.Sin (convertedAngle) * pushSpeed,Mathf.Cos (convertedAngle) * pushSpeed,0));
			}
			else if(other.gameObject.name == "balloon")
			{
				// Translate works in the balloon's own local axes and moves it every physics step
				// while it stays inside the trigger.
				other.gameObject.transform.Translate(new Vector3(Mathf.Sin (convertedAngle) * pushSpeed,Mathf.Cos (convertedAngle) * pushSpeed,0));
			}
			else if(other.gameObject.name == "lighter")
			{
				other.gameObject.transform.Translate(new Vector3(Mathf.Sin (convertedAngle) * pushSpeed,Mathf.Cos (convertedAngle) * pushSpeed,0));
			}
		}
		else if(thisPusher == pushType.hedgeHogMound && other.gameObject.rigidbody != null)
		{
			if(gameStates.gameState == gameStates.player.start || gameStates.gameState == gameStates.player.play)
			{
				//Controls hedgehog
				if(other.gameObject == hedgeHog && isPushed == false && isClogged == false) isPushed = true;
				
				//clogs the mound and keeps the hedgehog from breaching onto the track if the wheel rolls through
				if(other.gameObject.name == "wagonWheel" && isPushed)
				{
					// The wheel is frozen in the mound as a kinematic body. A pig push later makes
					// it non-kinematic again so it can move.
					isClogged = true;
					other.gameObject.rigidbody.velocity = Vector3.zero;
					other.gameObject.rigidbody.isKinematic = true;
					isPushed = false;
				}
			}
			
		}
	}
	
	public void OnTriggerExit(Collider other)
	{
		// A hedgehog that leaves before its launch waits the whole delay when it comes back.
		if(thisPusher == pushType.hedgeHogMound && other.gameObject == hedgeHog && isPushed == true) { isPushed = false; pushTime = 0; }
		
	}
	
	public void GetFanDirection()
	{
		lastAngle = transform.eulerAngles;
		
		// The factor is pi/180, turning degrees into radians, and sin/cos of it give the object's
		// rotated up axis. For example, eulerAngles.z = 90 gives -1.5708 rad, so the push is
		// (-pushSpeed, 0, 0). startAngle is only ever zero, so only the current rotation counts.
		convertedAngle = (-lastAngle.z - startAngle.z) * Mathf.Deg2Rad;
	}
	
	public void ObjectPushLaunchPrep(Collider other)
	{
		// The doubled delta means the launch fires after pushDelay / 2 seconds inside the mound,
		// e.g. pushDelay 2 gives 1 second.
		pushTime += Time.deltaTime * 2;
		
		if(pushTime >= pushDelay)
		{
			// The launch also happens in the start state, but the sound plays only during play.
			if(gameStates.gameState == gameStates.player.play)
			{
				soundController.PlaySound ((int)soundController.soundsD["hedgehog"],thisObj.transform.position);
			}
			
			// Zeroing velocity first makes the launch height independent of how the hedgehog was
			// moving. The force is applied for one step only.
			other.rigidbody.velocity = Vector3.zero;
			
			other.rigidbody.AddForce(Vector3.up * pushSpeed);
			
			if(thisPusher == pushType.hedgeHogMound)
			{
				isPushed = false;
			}
			
			pushTime = 0;
		}

	}
	
	//emits particles from pig
	public void TurnParticlesOn()
	{
		// pushParticles must carry a legacy ParticleEmitter.
		pushParticles.particleEmitter.emit = true;
	}

	//Stops emitting particles from pig
	public void TurnParticlesOff()
	{
		pushParticles.particleEmitter.emit = false;
	}
}
