// The scenes in build order, built in code as the editor would have saved them, and the blank
// placeholder art (textures, skins, sounds) that they hold.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	public static void Register()
	{
		Engine.AddScene("menus", Menus);
		Engine.AddScene("yearbook", Yearbook);
		Engine.AddScene("s1lvl1", Level1);
		Engine.AddScene("s1lvl2", Level2);
		Engine.AddScene("loadScreen", LoadScreen);
	}

	// ---- blank placeholder art ----

	static readonly Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D>();

	/// <summary>A blank texture with the given name (one per name).</summary>
	public static Texture2D Tex(string name)
	{
		Texture2D t;
		if (!textures.TryGetValue(name, out t) || !t) { t = new Texture2D(64, 64); t.name = name; textures[name] = t; }
		return t;
	}

	/// <summary>A blank skin with the given name; its box background is a blank texture.</summary>
	public static GUISkin Skin(string name)
	{
		GUISkin s = new GUISkin();
		s.name = name;
		s.box.normal.background = Tex(name + "Box");
		return s;
	}

	public static Font FontNamed(string name) { Font f = new Font(); f.name = name; return f; }

	/// <summary>A new object at a place, with a parent if given.</summary>
	public static GameObject Obj(string name, Vector3 position, Transform parent)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		go.transform.position = position;
		return go;
	}

	/// <summary>A sound object: its name is the sound's name.</summary>
	public static GameObject Sound(string name, Transform parent)
	{
		GameObject go = Obj(name, Vector3.zero, parent);
		AudioSource a = go.AddComponent<AudioSource>();
		a.clip = new AudioClip();
		a.clip.name = name;
		return go;
	}

	/// <summary>A clip on the object's Animation as its asset holds it: its events call the named
	/// methods, evenly spaced over the clip, the last at its end.</summary>
	public static void Clip(GameObject go, string name, params string[] events)
	{
		AnimationClip clip = new AnimationClip();
		clip.name = name;
		for (int i = 0; i < events.Length; i++)
		{
			AnimationEvent e = new AnimationEvent();
			e.functionName = events[i];
			e.time = clip.length * (i + 1) / events.Length;
			clip.AddEvent(e);
		}
		go.animation.AddClip(clip, name);
	}

	/// <summary>The same layout for each of the three screen sizes (small, medium, large).</summary>
	public static T[] PerScreen<T>(System.Func<T> make) { return new[] { make(), make(), make() }; }
}
