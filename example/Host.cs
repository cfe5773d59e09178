// The start: does the engine's part for the game's scripts. It registers the scenes in build order,
// starts the first one, turns typed commands into touches, clicks and keys for the coming frames,
// runs the frames and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Host
{
	/// <summary>A fresh engine with the game's scenes, started at scene 0 ("menus").</summary>
	public static void Boot()
	{
		Engine.Reset();
		Scenes.Register();
		Engine.Start(0);
		Engine.Frame();
	}

	static Touch At(float x, float y, TouchPhase phase, Vector2 delta)
	{
		return new Touch { fingerId = 0, position = new Vector2(x, y), deltaPosition = delta, phase = phase, tapCount = 1, deltaTime = Engine.frameStep };
	}

	/// <summary>One finger down and up at a screen point (pixels, y up).</summary>
	public static void Tap(float x, float y)
	{
		Input.SetTouches(At(x, y, TouchPhase.Began, Vector2.zero));
		Engine.Frame();
		Input.SetTouches(At(x, y, TouchPhase.Ended, Vector2.zero));
		Engine.Frame();
		Input.SetTouches();
		Engine.Frame();
	}

	/// <summary>One finger down at the first point, dragged over a few frames, and lifted at the second.</summary>
	public static void Swipe(float x1, float y1, float x2, float y2)
	{
		const int steps = 6;
		Input.SetTouches(At(x1, y1, TouchPhase.Began, Vector2.zero));
		Engine.Frame();
		Vector2 step = new Vector2((x2 - x1) / steps, (y2 - y1) / steps);
		for (int i = 1; i <= steps; i++)
		{
			Input.SetTouches(At(x1 + step.x * i, y1 + step.y * i, TouchPhase.Moved, step));
			Engine.Frame();
		}
		Input.SetTouches(At(x2, y2, TouchPhase.Ended, Vector2.zero));
		Engine.Frame();
		Input.SetTouches();
		Engine.Frame();
	}

	/// <summary>The mouse pressed and released at a screen point.</summary>
	public static void Click(float x, float y)
	{
		Input.SetMouse(new Vector3(x, y, 0), true);
		Engine.Frame();
		Input.SetMouse(new Vector3(x, y, 0), false);
		Engine.Frame();
		Engine.Frame();
	}

	public static void Key(KeyCode key)
	{
		Input.PressKey(key);
		Engine.Frame();
	}

	public static void Wait(float seconds) { Engine.RunSeconds(seconds); }

	/// <summary>What the last frame drew, one control a line.</summary>
	public static List<string> Screen()
	{
		List<string> lines = new List<string>();
		lines.Add("--- screen " + UnityEngine.Screen.width + "x" + UnityEngine.Screen.height + ", scene " + Application.loadedLevelName + " ---");
		foreach (GUI.Drawn d in GUI.drawn) lines.Add(d.ToString());
		return lines;
	}

	/// <summary>Carries out one typed command; false when the program should end.</summary>
	public static bool Command(string line)
	{
		string[] w = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return true;
		Func<int, float> f = i => float.Parse(w[i], CultureInfo.InvariantCulture);
		switch (w[0])
		{
			case "tap": Tap(f(1), f(2)); break;
			case "swipe": Swipe(f(1), f(2), f(3), f(4)); break;
			case "click": Click(f(1), f(2)); break;
			case "key": if (w.Length > 1 && w[1] == "escape") Key(KeyCode.Escape); else Console.WriteLine("keys: escape"); break;
			case "pause": Engine.Pause(true); break;
			case "resume": Engine.Pause(false); break;
			case "wait": Wait(f(1)); break;
			case "screen": foreach (string s in Screen()) Console.WriteLine(s); break;
			case "quit": return false;
			default: Console.WriteLine("commands: tap X Y | swipe X1 Y1 X2 Y2 | click X Y | key escape | pause | resume | wait SECONDS | screen | quit"); break;
		}
		return !Engine.quitRequested;
	}

	public static void Main()
	{
		Boot();
		string line;
		while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
		{
			try { if (!Command(line)) break; }
			catch (FormatException) { Console.WriteLine("bad number in: " + line); }
			catch (IndexOutOfRangeException) { Console.WriteLine("missing argument in: " + line); }
		}
	}
}
