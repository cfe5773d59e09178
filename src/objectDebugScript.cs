/*
 * Draws an on-screen debug readout on every GUI pass. It shows counts of loaded objects by type,
 * an estimated total texture size, repeated texture names, a slice of loaded GameObjects with
 * their scene paths, and the renderer count under the first object named crateWood. OnGUI queries
 * Resources.FindObjectsOfTypeAll on each call, so the figures cover whatever is loaded at that
 * moment, not only scene objects. The FormatSize overloads supply bytes per pixel for the size
 * estimate, and GetHierarchy turns a parent chain into a slash path.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class objectDebugScript : MonoBehaviour {

/// <summary>
/// Maps each texture name to how many loaded textures share it; cleared and rebuilt on every OnGUI
/// call, so nothing carries over between frames.
/// </summary>
Hashtable textureHash = new Hashtable();

public void Start () {
	
}

// Update is called once per frame
public void Update () {
	
}
public void  OnGUI (){
		GUILayout.Label("All "+ Resources.FindObjectsOfTypeAll(typeof(Object)).Length);//yeah this is very taxing on the system.
		GUILayout.Label("Textures "+ Resources.FindObjectsOfTypeAll(typeof(Texture)).Length);
		GUILayout.Label("AudioClips "+ Resources.FindObjectsOfTypeAll(typeof(AudioClip)).Length);
		GUILayout.Label("Meshes "+ Resources.FindObjectsOfTypeAll(typeof(Mesh)).Length);
		GUILayout.Label("Materials "+ Resources.FindObjectsOfTypeAll(typeof(Material)).Length);
		GUILayout.Label("GameObjects "+ Resources.FindObjectsOfTypeAll(typeof(GameObject)).Length);
		GUILayout.Label("Components "+ Resources.FindObjectsOfTypeAll(typeof(Component)).Length);
		//********Texture Debug
		Texture[] textureArray = Resources.FindObjectsOfTypeAll(typeof(Texture)) as Texture[];
		var textureCount = 0;
		var totalTextureSize = 0;
		var a=0;
		for(var i = 0; i < textureArray.Length; i++){

			textureCount++;
			if(textureArray[i] is RenderTexture) {
				var renderTexture = textureArray[i] as RenderTexture;
				// The estimate is height × width × bytes per pixel, truncated to int after the
				// float product: a 256×256 ARGB32 texture adds 262,144, while any format
				// FormatSize does not list adds 0.
				totalTextureSize = (int)(totalTextureSize + renderTexture.height*renderTexture.width*FormatSize(renderTexture.format));
			}
						
			else if (textureArray[i] is Texture2D) {
				Texture2D texture2D = textureArray[i] as Texture2D;
				totalTextureSize = (int)(totalTextureSize + texture2D.height*texture2D.width*FormatSize(texture2D.format));
			}
			else if (textureArray[i] is Cubemap) {		
				Cubemap cubemap = textureArray[i] as Cubemap;
				totalTextureSize = (int)(totalTextureSize + cubemap.height*cubemap.width*FormatSize(cubemap.format));
			}
			else 
				GUILayout.Label("Other Texture: "+textureArray[i].ToString());
		}
		
		// textureCount also includes textures that were only reported as Other; N0 prints the
		// total with digit group separators.
		GUILayout.Label("Texture Count: "+ textureCount.ToString() + " Total size: "+ totalTextureSize.ToString("N0"));
		textureHash.Clear();
		// Unnamed textures are skipped; every other name is counted once per texture carrying it.
		for(a = 0; a < textureArray.Length; a++)
			if(!string.IsNullOrEmpty(textureArray[a].name))
				if(textureHash.ContainsKey(textureArray[a].name))
					textureHash[textureArray[a].name] = ((int)textureHash[textureArray[a].name])+1;
				else
					textureHash[textureArray[a].name] = 1;

		IDictionaryEnumerator textureHashEnumerator;
		for(textureHashEnumerator = textureHash.GetEnumerator(); textureHashEnumerator.MoveNext();)
		{
			var textureHashEntry = (DictionaryEntry)textureHashEnumerator.Current;
			// Only names shared by three or more textures are shown; a name seen exactly twice is
			// not listed.
			if((int)textureHashEntry.Value>2)
				GUILayout.Label("Dup Texture: "+ textureHashEntry.Key + " Count: "+ textureHashEntry.Value);
		}
		//********GameObject Debug
		GameObject[] gameObjectArray = Resources.FindObjectsOfTypeAll(typeof(GameObject)) as GameObject[];
		var gameObjectCounter = 0;
		// Walks indices 10 through 19 only, so with 10 or fewer GameObjects loaded nothing is
		// drawn; the i label starts at 1 for index 10.
		for(var i2 = 10; i2<Mathf.Min(20, gameObjectArray.Length); i2++)
		{
			var gameObject = gameObjectArray[i2];
			bool hasGUITexture = false;
			gameObjectCounter++;
			if(gameObject.guiTexture == null)
				hasGUITexture=false;
				else hasGUITexture=true;
			GUILayout.Label("i: "+gameObjectCounter+"Name: "+gameObject.name + " hierarchy: "+ GetHierarchy(gameObject) + " Texture: "+hasGUITexture);
		}

		// Stops at the first GameObject named crateWood and reports how many Renderers it and its
		// children carry; if there is no such object, no label appears.
		foreach(var gameObject in gameObjectArray)
			if(gameObject.name == "crateWood")
			{
				var renderArr = gameObject.GetComponentsInChildren<Renderer>();
				GUILayout.Label("g: "+renderArr.Length.ToString());
				break;
			}

}
public string GetHierarchy (GameObject g)
{
		// Returns an empty string for a null or destroyed object.
		if (!g||g==null) 
			return "";
		string path = null;
		string gameObjectName = g.name;
		Transform t;
		// Collects ancestor names nearest first; concatenating onto null yields just the appended
		// text, and a root object leaves path null, giving /Name.
		for (t = g.transform.parent; t; t = t.parent)
			path += "/" + t.gameObject.name;
		var hierarchy = (gameObjectName)+path;
		// Example: Wheel under Car under Root gives Wheel/Car/Root, which is split, reversed and
		// joined as /Root/Car/Wheel.
		string[] names = hierarchy.Split('/');
		System.Array.Reverse(names);
		var splitNames = new List<string>();
		
		foreach(string s in names)
			splitNames.Add(s);
		return "/"+string.Join("/", splitNames.ToArray());
		
}


//Format Size functions
public float FormatSize(TextureFormat format) {
	// Bytes per pixel for the three listed formats; any other format returns 0 and so adds nothing
	// to the texture total.
	switch (format){
	case TextureFormat.ARGB32: return 4;
	case TextureFormat.RGB24: return 3;
	case TextureFormat.ARGB4444: return 2;
	default: return 0;
	}
}
/// <summary>
/// Same lookup for render texture formats, with only two formats listed.
/// </summary>
public float FormatSize(RenderTextureFormat format) {
	switch (format){
	case RenderTextureFormat.ARGB32: return 4;
	case RenderTextureFormat.ARGB4444: return 2;
	default: return 0;
	}
}
}
