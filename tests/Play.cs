using System;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as a fresh process would, in its own data folder, and records what it prints.</summary>
public static class Play
{
	static StringWriter output = new StringWriter();

	/// <summary>A first run: a new empty data folder, then the start.</summary>
	public static void FirstRun()
	{
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", Directory.CreateTempSubdirectory("game-test").FullName);
		Restart();
	}

	/// <summary>The program started again on the same data folder: every static as a new process has it.</summary>
	public static void Restart()
	{
		if (initial == null)
		{
			initial = new Dictionary<FieldInfo, object>();
			foreach (Assembly a in new[] { typeof(menuStates).Assembly, typeof(OpenFeintController).Assembly })
				foreach (Type t in a.GetTypes().Where(t => t.Namespace == null && !t.IsGenericTypeDefinition))
				{
					RuntimeHelpers.RunClassConstructor(t.TypeHandle);
					foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
						if (!f.IsLiteral && !f.IsInitOnly) initial[f] = Copy(f.GetValue(null));
				}
		}
		foreach (KeyValuePair<FieldInfo, object> field in initial) field.Key.SetValue(null, Copy(field.Value));
		output = new StringWriter();
		Console.SetOut(output);
		Host.Boot();
	}

	// Every static as its initializer left it, kept from before the first start.
	static Dictionary<FieldInfo, object> initial;

	static object Copy(object value)
	{
		if (value is Array) return ((Array)value).Clone();
		if (value is IDictionary)
		{
			IDictionary copy = (IDictionary)Activator.CreateInstance(value.GetType());
			foreach (DictionaryEntry e in (IDictionary)value) copy.Add(e.Key, e.Value);
			return copy;
		}
		return value;
	}

	/// <summary>What was printed since the last call.</summary>
	public static string Printed()
	{
		string s = output.ToString();
		output.GetStringBuilder().Clear();
		return s;
	}

	public static string DataFile(string name) { return Path.Combine(Application.persistentDataPath, name); }

	/// <summary>The first active component of a type in the scene.</summary>
	public static T Find<T>() where T : UnityEngine.Object { return (T)UnityEngine.Object.FindObjectOfType(typeof(T)); }

	/// <summary>Taps the middle of the first button drawn whose text or place matches.</summary>
	public static void TapButton(Func<GUI.Drawn, bool> which)
	{
		GUI.Drawn d = GUI.drawn.First(x => x.kind == "Button" && which(x));
		Host.Tap(d.rect.x + d.rect.width / 2, UnityEngine.Screen.height - (d.rect.y + d.rect.height / 2));
	}

	/// <summary>Typed commands, one a line, as the start takes them.</summary>
	public static void Type(params string[] lines) { foreach (string l in lines) Host.Command(l); }
	public static bool Shows(string text) { return GUI.drawn.Any(d => d.text == text); }
	public static AudioSource Sound(string name) { return soundController.sounds[(int)soundController.soundsD[name]].audio; }
	public static savedGameData Saved() { return new saveLoad().LoadFromFile("savegame.frz"); }

	/// <summary>Runs frames while the condition holds, at most that many.</summary>
	public static void FramesWhile(Func<bool> condition, int most = 300) { for (int i = 0; i < most && condition(); i++) Engine.Frame(); }

	/// <summary>Runs frames until the scene is loaded (again, if it is the one loaded now), naming each scene passed on the way.</summary>
	public static List<string> FramesUntil(string scene)
	{
		List<string> seen = new List<string>();
		string from = Application.loadedLevelName;
		bool left = from != scene;
		for (int i = 0; i < 150 && !(left && Application.loadedLevelName == scene); i++)
		{
			Engine.Frame();
			left |= Application.loadedLevelName != from;
			if (!seen.Contains(Application.loadedLevelName)) seen.Add(Application.loadedLevelName);
		}
		return seen;
	}
}
