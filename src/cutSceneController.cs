/*
 * Holds the same settings for each of two slides: start position, end Transform, speed and stay
 * time. Start and Update have empty bodies.
 */
using UnityEngine;

[System.Serializable]
public class cutSceneController : MonoBehaviour
{
	protected GameObject slide01, slide02;
	protected Vector3 startPos01, startPos02;
	protected Transform endPos01, endPos02;
	protected float slideSpeed01, slideSpeed02;
	protected float stayTime01, stayTime02;
	
	public void Start ()
	{
	}
	
	public void Update ()
	{
		
	}
}
