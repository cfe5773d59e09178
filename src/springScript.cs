using UnityEngine;

public class springScript : MonoBehaviour {

	/// <summary>
	/// Each spring's own scale, taken at its first Player hit, before any squish.
	/// </summary>
	public Vector3 defaultSpringScale;
	
	//impact speed, clamped per axis between defaultSpringScale and scaleLimit
	public Vector3 springSquish;
	public Vector3 scaleLimit;
	
	public bool resize;
	
	private Transform spring;

	// Use this for initialization
	public void start () {resize = false;}
	
	// resize the spring based on the actual velocity of the weasel
	public void OnCollisionEnter(Collision collider){
		
		if(collider.gameObject.tag == "Player"){
			spring = gameObject.transform;
			
			//set the default scale
			if(defaultSpringScale == Vector3.zero)
				defaultSpringScale = spring.transform.localScale;
			//set the limit
			scaleLimit = defaultSpringScale * 1.5f;
			
			//multiply the magnitude of the resulting collision velocity vector
			springSquish.x = Mathf.Clamp(collider.relativeVelocity.magnitude,defaultSpringScale.x,scaleLimit.x);
			// Impact speed clamped between default and 1.5x default; e.g. default 1 and speed 4
			// give 1.5.
			springSquish.y = Mathf.Clamp(collider.relativeVelocity.magnitude,defaultSpringScale.y,scaleLimit.y);
			springSquish.z = Mathf.Clamp(collider.relativeVelocity.magnitude,defaultSpringScale.z,scaleLimit.z);

			// The step is Time.time, normally large enough to jump straight to the target: x goes
			// to twice the clamped speed, y to half.
			spring.transform.localScale = new Vector3(Mathf.MoveTowards(defaultSpringScale.x,springSquish.x * 2,Time.time),
			Mathf.MoveTowards(defaultSpringScale.y,springSquish.y/2,Time.time),defaultSpringScale.z);
		}
	}
	public void OnCollisionExit(Collision collider){
		if(collider.gameObject.tag == "Player"){
			resize = true;	
		}	
	}
	
	public void Update(){
		
		// resize only becomes true after a Player leaves, by which time spring has been set.
		if(resize)
			spring.transform.localScale = new Vector3(Mathf.MoveTowards(spring.transform.localScale.x,defaultSpringScale.x,Time.time/6),
			Mathf.MoveTowards(spring.transform.localScale.y,defaultSpringScale.y,Time.time/6),defaultSpringScale.z);
			
		// Cleared once the scale matches exactly, which MoveTowards reaches without overshoot.
		if(resize && spring.transform.localScale == defaultSpringScale)
			resize = false;
		
	}
}
