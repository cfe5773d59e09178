/*
 * Shifts the object's color from green to red as particles hit it, and deactivates the object once
 * it is fully red.
 */
using UnityEngine;
using System;

[Serializable]
public class timber : MonoBehaviour {
	
   	public float changeSpeed = 0;    	
	private float burnCount = 0;
    private Color startColor = Color.green;
    private Color endColor = Color.red;
   
    void OnParticleCollision(GameObject other) {
    	
		if(other){
			
			// Lerp clamps burnCount at 1, so the object turns red once the summed deltaTime
			// reaches changeSpeed.
			burnCount += Time.deltaTime / changeSpeed;
			renderer.material.color = Color.Lerp(startColor, endColor, burnCount);
			
			if(renderer.material.color == Color.red){ 
				gameObject.active=false;
			}
		}
    }
}
