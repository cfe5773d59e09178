using UnityEngine;

/// <summary>
/// Credit section.
/// </summary>
[System.Serializable]
public class creditSection 
{
		/// <summary>
		/// Member string name; 
		/// </summary>
		public string name;
		/// <summary>
		/// Member texture2D image; 
		/// </summary>
		public Texture2D image;
		/// <summary>
		/// Member string title; 
		/// </summary>
		public string title;
		/// <summary>
		/// Member string text; 
		/// </summary>
		public string text;
}

/// <summary>
/// Credit layout.
/// </summary>
[System.Serializable]
public class creditLayout 
{
		/// <summary>
		/// Member GUISkin background; 
		/// </summary>
		public GUISkin background;
		/// <summary>
		/// array creditSection[] creditSections; 
		/// </summary>
		public creditSection[] creditSections;
}

/// <summary>
/// Holds a background GUISkin and an array of frame textures; Serializable so both can be filled in
/// the Unity inspector when used as a component field.
/// </summary>
[System.Serializable]
public class tutorialLayout 
{
		/// <summary>
		/// Member GUISkin background; 
		/// </summary>
		public GUISkin background;
		/// <summary>
		/// array Texture2D[] frames; 
		/// </summary>
		public Texture2D[] frames;
}
