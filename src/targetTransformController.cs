/*
 * Drives one axis of another object's transform from the movement of this object's own transform.
 * Start records a baseline with SetStartPos. Each Update then caches this object's Transform. When
 * the selected axis of the selected property differs from that baseline, the difference becomes a
 * scaled magnitude that is added to the selected axis of the target's selected property. Only the
 * world-position target path clamps the result and records the baseline again, so for the other
 * target kinds the baseline keeps its first value and the offset is added again every frame while
 * the source stays moved.
 */
using UnityEngine;
using System;

[Serializable]
public class targetTransformController : MonoBehaviour {
	public enum transformType{position, localPosition, rotation, localRotation, scale, localscale}
	/// <summary>
	/// Values are cast to int and used as vector indices, so x, y and z map to 0, 1 and 2, and w
	/// (3) is only valid on a Vector4.
	/// </summary>
	public enum axis{x, y, z, w}
	
	public transformType thisTransform; 
	public axis thisTransformAxis; 
	public GameObject targetTransformObj;
	public transformType targetTransform; 
	public axis targetTransformAxis; 
	
	public float targetTransformMin; 
	public float targetTransformMax; 
	
	public float magnitudeDivider;
	/// <summary>
	/// Multiplies the delta, so -1 reverses the direction and 0 turns the effect off.
	/// </summary>
	public float axisDirection;
	
	private GameObject thisTransformer;  	
	/// <summary>
	/// Compared with and subtracted from the current value of the property chosen by thisTransform.
	/// </summary>
	private Vector3 startTransform;   

	private Transform curTransform;
	private float curMag;
		
	void Start(){
		thisTransformer = gameObject;
		SetStartPos();
	}	
	
	void Update () {
		// Must run first, because the comparison reads curTransform.
		GetCurrentTransformation();
		DiffBetweenStartAndCurTransforms();
	}
	
	/// <summary>
	/// Records the baseline that each delta is measured from, read as the delta reads it: scale
	/// from lossyScale, localscale from localScale.
	/// </summary>
	public void SetStartPos () {
		
		if(thisTransform == transformType.position){ 
			startTransform = thisTransformer.transform.position;} 
		else if(thisTransform == transformType.localPosition){
			startTransform = thisTransformer.transform.localPosition;}
		else if(thisTransform == transformType.rotation){
			startTransform = thisTransformer.transform.eulerAngles;}
		else if(thisTransform == transformType.localRotation){
			startTransform = thisTransformer.transform.localEulerAngles;}
		else if(thisTransform == transformType.scale){
			startTransform = thisTransformer.transform.lossyScale;} 
		else if(thisTransform == transformType.localscale){
			startTransform = thisTransformer.transform.localScale;}
			
	}

	public void DiffBetweenStartAndCurTransforms () {

		if(thisTransform == transformType.position){ 
			// Static object.Equals compares the floats exactly, so any change on the axis triggers
			// a delta. thisTransformAxis must be x, y or z here, because startTransform is a
			// Vector3.
			if(!Equals(startTransform[(int)thisTransformAxis], curTransform.position[(int)thisTransformAxis])){
					TakeDeltaOfThisTransformation(startTransform, curTransform.position);
				}
			} 
		else if(thisTransform == transformType.localPosition){
			if(!Equals(startTransform[(int)thisTransformAxis], curTransform.localPosition[(int)thisTransformAxis])){
					TakeDeltaOfThisTransformation(startTransform, curTransform.localPosition);
				}
		}
		else if(thisTransform == transformType.rotation){
			// eulerAngles come back in the 0 to 360 range, so a rotation that crosses 0 gives a
			// delta near 360.
			if(!Equals(startTransform[(int)thisTransformAxis], curTransform.eulerAngles[(int)thisTransformAxis])){
					TakeDeltaOfThisTransformation(startTransform, curTransform.eulerAngles);
				}
			}
		else if(thisTransform == transformType.localRotation){
			if(!Equals(startTransform[(int)thisTransformAxis], curTransform.localEulerAngles[(int)thisTransformAxis])){
					TakeDeltaOfThisTransformation(startTransform, curTransform.localEulerAngles);	
				}
			}
		else if(thisTransform == transformType.scale){
			if(!Equals(startTransform[(int)thisTransformAxis], curTransform.lossyScale[(int)thisTransformAxis])){
					TakeDeltaOfThisTransformation(startTransform, curTransform.lossyScale);
				}
			} 
		else if(thisTransform == transformType.localscale){
			if(!Equals(startTransform[(int)thisTransformAxis], curTransform.localScale[(int)thisTransformAxis])){
					TakeDeltaOfThisTransformation(startTransform, curTransform.localScale);
				}
			}
	}
		
	
	public void GetCurrentTransformation () {
		// Holds the live Transform rather than a snapshot of its values.
		curTransform = thisTransformer.transform;
	}

	/// <summary>
	/// Vector3 arguments convert implicitly with w set to 0. Worked: end 5, start 2, divider 2
	/// gives (2 - 5) / 2 = -1.5, then times axisDirection. A divider of 0 yields infinity or NaN.
	/// </summary>
	public void TakeDeltaOfThisTransformation (Vector4 start, Vector4 end) {
		curMag = (start[(int)thisTransformAxis] - end[(int)thisTransformAxis])/magnitudeDivider;
		curMag *= axisDirection;		
		SetThisDeltaToTargetTransform(curMag);
	}
		
	public void SetThisDeltaToTargetTransform (float mag) {
		// Only x and y are handled for world position, and a z or w axis leaves the target
		// unchanged.
		if(targetTransform == transformType.position){
			if(targetTransformAxis == axis.x){ 
				// Vector3.left points toward negative x, so a positive mag lowers x. x is then
				// clamped to targetTransformMin..targetTransformMax, and SetStartPos resets the
				// baseline so the next frame measures only new movement.
				targetTransformObj.transform.position += Vector3.left * mag;
				float clamper = Mathf.Clamp(targetTransformObj.transform.position.x, targetTransformMin, targetTransformMax);
				
				Vector3 newPos = targetTransformObj.transform.position;
					newPos.x = clamper;
				targetTransformObj.transform.position = newPos;
				SetStartPos();
			}
			else if(targetTransformAxis == axis.y){
				targetTransformObj.transform.position += Vector3.up * mag;
				
				// Worked: mag 0.5 with y at 2.8 and a range of 0 to 3 gives 3.3, which is clamped
				// to 3.
				float clamper = Mathf.Clamp(targetTransformObj.transform.position.y, targetTransformMin, targetTransformMax);

				Vector3 newPos = targetTransformObj.transform.position;
					newPos.y = clamper;
				targetTransformObj.transform.position = newPos;		  
				SetStartPos();
			}
		}
		else if(targetTransform == transformType.localPosition){
			// These branches add mag without clamping and without resetting the baseline.
			Vector3 newLocalPos = targetTransformObj.transform.localPosition;
			newLocalPos[(int)targetTransformAxis] += mag;
			targetTransformObj.transform.localPosition = newLocalPos;
		}
		else if(targetTransform == transformType.rotation){
			Vector3 newRot = targetTransformObj.transform.eulerAngles;
			newRot[(int)targetTransformAxis] += mag;
			targetTransformObj.transform.eulerAngles = newRot;
		}
		else if(targetTransform == transformType.localRotation){
			print("mag: " + mag);
			Vector3 newLocalRot = targetTransformObj.transform.localEulerAngles;
			newLocalRot[(int)targetTransformAxis] += mag;
			targetTransformObj.transform.localEulerAngles = newLocalRot;
		}
		else if(targetTransform == transformType.scale){
			print("mag: " + mag);
			// The scale and localscale targets both read and write localScale.
			Vector3 newScale = targetTransformObj.transform.localScale;
			newScale[(int)targetTransformAxis] += mag;
			targetTransformObj.transform.localScale = newScale;
		} 
		else if(targetTransform == transformType.localscale){
			print("mag: " + mag);
			Vector3 newLocalScale = targetTransformObj.transform.localScale;
			newLocalScale[(int)targetTransformAxis] += mag;
			targetTransformObj.transform.localScale = newLocalScale;
		}
	}
}
