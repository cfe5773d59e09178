/*
 * Serializable record for one yearbook entry: name, text and picture textures.
 */
using UnityEngine;

[System.Serializable]
public class yearbookData {
	public string name;
	public string text;
	public Texture2D[] picture;
}
