using UnityEngine;
using System.Collections;

[System.Serializable]
public class friendController : MonoBehaviour
{
	public Texture2D[] friendTextures;
	public friendAnimate curFriendAnim;
	public float jumpHeightMin, jumpHeightMax;
	public GameObject[] friendParticles;
	
	Renderer thisFriend;
	float freq = 4, amp = 4;
	Vector3 startScale;
	
	float scaleSpeed = 1;
	
	GameObject[] thisFriendParticles;
	
	[System.Serializable]
	public enum friendAnimate{
		trapped, 	//friend animation is that its trapped
		free,		//friend is freed, happy, riding above the cage
		runAway		//friend runs away
	}
	
	public void Awake()
	{
		thisFriend = transform.GetComponentInChildren<Renderer>();
		// Floor for the pump scale: the child renderer's world scale, read once.
		startScale = thisFriend.transform.lossyScale;
		
		//instantiate the friend particle / effect at this friends position
		thisFriendParticles = new GameObject[friendParticles.Length];
		
		for (int i = 0; i < thisFriendParticles.Length; i++)
		{
			// Particles are not parented to the friend; while free, Update moves them to it every
			// frame.
			thisFriendParticles[i] = (GameObject)Instantiate(friendParticles[i], gameObject.transform.position, Quaternion.Euler(0, 180, 0) );
			// Held off until the friend is freed.
			thisFriendParticles[i].particleEmitter.emit = false;	//stops the particle emition as of right now, start is when we want it start
		}
	}

	public void Start () 
	{
		curFriendAnim = friendAnimate.trapped;
		
		// Needs a parent carrying a cageController at Start. If no texture name matches, the
		// material keeps its own texture.
		for (int i = 0; i < friendTextures.Length; i++)
		{
			//the correct friend is the one with the string comparison "friend + current friend name + SpriteSheet" in the textures 
			//(EX: "friendLittleEsmeSpriteSheet")
			if ("friend" + transform.parent.gameObject.GetComponent<cageController>().curFriend.ToString() + "SpriteSheet" == friendTextures[i].name)
			{
				thisFriend.material.SetTexture("_MainTex", friendTextures[i]);
			}
		}
	}
	
	public void Update ()
	{
		// Having a parent (the cage) counts as trapped.
		if (transform.parent != null)	//if the freind has a parent, then the friend is currently trapped
		{
			curFriendAnim = friendAnimate.trapped;
		}
		else if (transform.parent == null)	//if the friend doesnt have a parent, the friend is free
		{
			gameObject.collider.isTrigger = true;	//set the collider to be a trigger so the player collider doesnt collide with it
			// A new coroutine starts every frame while unparented; only one started while still
			// trapped sets free and adds the jump.
			StartCoroutine (GetOutOfThere());		//tell the friend to run away, now that is is free
		}
		
		//turning on and off the different animations based on the current state of the friend
		if (curFriendAnim == friendAnimate.trapped)
		{
			animation.Play("friendTrapped");
		}
		else if (curFriendAnim == friendAnimate.free)
		{
			animation.Play("friendFree");
			
			//the particles that define the happiness are "attached" to the happy friend
			for (int i = 0; i < thisFriendParticles.Length; i++)
			{
				thisFriendParticles[i].transform.position = new Vector3(
					gameObject.transform.position.x,
					gameObject.transform.position.y,
					3);
				
				if (thisFriendParticles[i].particleEmitter.emit == false) {
					thisFriendParticles[i].particleEmitter.emit = true;
				}
			}
			
			//the perpetual pump of the friend after being freed
			gameObject.transform.localScale = new Vector3(
				amp * Mathf.Sin(2f * freq * (Time.time * scaleSpeed)) + startScale.x,
				amp * Mathf.Sin(2f * freq * (Time.time * scaleSpeed)) + startScale.y, 0);
			
			// Example: amp 4, freq 4, scaleSpeed 1 gives 4 * sin(8 t), a pump of up to 4 above
			// startScale every 0.79 s. The clamp keeps each axis between startScale and startScale +
			// 100.
			gameObject.transform.localScale = new Vector3(
				Mathf.Clamp (gameObject.transform.localScale.x, startScale.x, startScale.x + 100),
				Mathf.Clamp (gameObject.transform.localScale.y, startScale.y, startScale.y + 100), 0);
		}
		else if (curFriendAnim == friendAnimate.runAway)
		{
			animation.Play("friendRun");			
		}
	}
	
	public IEnumerator GetOutOfThere()
	{
		if (curFriendAnim == friendAnimate.trapped)
		{
			curFriendAnim = friendAnimate.free;
			
			//set the velocity to zero and add the jump force
			gameObject.rigidbody.velocity = Vector3.zero; 
			gameObject.rigidbody.AddForce(Vector3.up * Random.Range(jumpHeightMin, jumpHeightMax));
		}
			
		// After 1.5 s physics is switched off, so only the transform moves the friend.
		yield return new WaitForSeconds(1.5f);
		gameObject.rigidbody.isKinematic = true;
		gameObject.rigidbody.useGravity = false;
		
		curFriendAnim = friendAnimate.runAway;
		
		for (int i = 0; i < thisFriendParticles.Length; i++)
		{	
			thisFriendParticles[i].particleEmitter.emit = false;
		}
		
		Vector3 runPosition = gameObject.transform.position;
		// Fixed depth for the run; the particles sit at z 3.
		runPosition.z = -6;
		gameObject.transform.position = runPosition;
		
		//make the friend run away
		gameObject.transform.Translate(Vector3.right * (Time.deltaTime * (-40)));		
	}
}
