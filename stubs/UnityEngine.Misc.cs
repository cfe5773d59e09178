// Stand-in for the Unity engine's services that scripts call: Time, Input (touches, mouse, keys set
// by the host), Screen, Application, Debug, PlayerPrefs (a file in persistentDataPath), Resources,
// SystemInfo, iPhoneUtils, and the plain-data assets and components (cameras, audio, animation,
// renderers, materials, textures, fonts, meshes, particles, line renderers, GUI textures).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime;
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
		public static int frameCount;
		internal static void Reset() { time = 0; deltaTime = 0; timeScale = 1; frameCount = 0; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public float deltaTime;
		public int tapCount;
		public TouchPhase phase;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		static Touch[] current = new Touch[0];
		static readonly bool[] buttons = new bool[3], down = new bool[3], up = new bool[3];
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static Vector3 mousePosition;

		/// <summary>Host: the touches of the coming frame (screen pixels, y up).</summary>
		public static void SetTouches(params Touch[] touches) { current = touches; }
		/// <summary>Host: mouse position and whether the left button is held in the coming frame.</summary>
		public static void SetMouse(Vector3 position, bool held)
		{
			mousePosition = position;
			if (held && !buttons[0]) down[0] = true;
			if (!held && buttons[0]) up[0] = true;
			buttons[0] = held;
		}
		/// <summary>Host: a key pressed in the coming frame.</summary>
		public static void PressKey(KeyCode key) { keysDown.Add(key); }

		public static Touch[] touches { get { return (Touch[])current.Clone(); } }
		public static int touchCount { get { return current.Length; } }
		public static Touch GetTouch(int index) { return current[index]; }
		public static bool GetMouseButton(int button) { return buttons[button]; }
		public static bool GetMouseButtonDown(int button) { return down[button]; }
		public static bool GetMouseButtonUp(int button) { return up[button]; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

		internal static void EndFrame()
		{
			for (int i = 0; i < 3; i++) { down[i] = false; up[i] = false; }
			keysDown.Clear();
		}
		internal static void Reset()
		{
			current = new Touch[0];
			for (int i = 0; i < 3; i++) buttons[i] = false;
			EndFrame();
			mousePosition = Vector3.zero;
		}
	}

	public enum ScreenOrientation { LandscapeLeft, AutoRotation }

	public static class Screen
	{
		/// <summary>
		/// These stay at 1024 by 768 unless the host assigns them, while Unity reports the real
		/// screen size.
		/// </summary>
		public static int width = 1024, height = 768;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, Android }

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}

	public static class Application
	{
		/// <summary>
		/// This is fixed at Android here and by Reset, whatever machine runs the code.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static bool isLoadingLevel { get; internal set; }
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		public static string persistentDataPath
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
				if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".weasel-game");
				Directory.CreateDirectory(dir);
				return dir;
			}
		}

		public static void LoadLevel(int index) { Engine.RequestLoad(index, null); }
		public static void LoadLevel(string name) { Engine.RequestLoad(Index(name), null); }
		public static AsyncOperation LoadLevelAsync(int index) { AsyncOperation op = new AsyncOperation(); Engine.RequestLoad(index, op); return op; }
		public static AsyncOperation LoadLevelAsync(string name) { return LoadLevelAsync(Index(name)); }
		static int Index(string name)
		{
			int i = Engine.SceneIndex(name);
			if (i < 0) Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			return i;
		}
		/// <summary>
		/// This prints the URL to the console instead of opening it as Unity does.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("[OpenURL] " + url); }
		public static void Quit() { Console.WriteLine("[Application] Quit"); Engine.quitRequested = true; }
		internal static void Reset() { platform = RuntimePlatform.Android; isLoadingLevel = false; loadedLevel = 0; loadedLevelName = ""; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier
		{
			get
			{
				string id = Environment.MachineName;
				if (File.Exists("/etc/machine-id")) id = File.ReadAllText("/etc/machine-id").Trim();
				return id;
			}
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }
		static Dictionary<string, string> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, string>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						int tab = line.IndexOf('\t');
						if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
					}
				return values;
			}
		}
		/// <summary>Forgets the values in memory; they are read again from the file when next asked.</summary>
		public static void Reload() { values = null; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		/// <summary>
		/// Any stored text that parses as an integer is returned, so a value stored with
		/// SetString("k", "5") reads as 5, while Unity keeps the types apart and returns
		/// defaultValue.
		/// </summary>
		public static int GetInt(string key, int defaultValue) { string v; int i; return Values.TryGetValue(key, out v) && int.TryParse(v, out i) ? i : defaultValue; }
		public static void SetInt(string key, int value) { Values[key] = value.ToString(); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { string v; return Values.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetString(string key, string value) { Values[key] = value; }
		/// <summary>
		/// The file is written only here, while Unity also writes preferences to disk when the
		/// application quits, which Quit in this stub does not do.
		/// </summary>
		public static void Save() { File.WriteAllLines(FilePath, Values.Select(p => p.Key + "\t" + p.Value)); }
	}

	public static class Resources
	{
		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			return Object.Typed(Object.all.Where(o => !o.destroyed && type.IsInstanceOfType(o)).ToList(), type);
		}
	}

	public enum iPhoneMovieControlMode { CancelOnTouch, CancelOnInput }

	public static class iPhoneUtils
	{
		/// <summary>
		/// This only prints the path and mode, and no movie plays.
		/// </summary>
		public static void PlayMovie(string path, Color bgColor, iPhoneMovieControlMode controlMode)
		{
			Console.WriteLine("[PlayMovie] " + path + " (" + controlMode + ")");
		}
	}

	// ---- assets: plain data ----

	public class Texture : Object
	{
		public int width = 64, height = 64;
	}
	public enum TextureFormat { ARGB32, RGB24, ARGB4444 }
	public class Texture2D : Texture
	{
		public TextureFormat format = TextureFormat.ARGB32;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}
	public enum RenderTextureFormat { ARGB32, ARGB4444 }
	public class RenderTexture : Texture
	{
		public RenderTextureFormat format = RenderTextureFormat.ARGB32;
	}
	public class Cubemap : Texture { public TextureFormat format = TextureFormat.ARGB32; }
	public class Font : Object { }
	public class Mesh : Object { }
	public class AudioClip : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		readonly Dictionary<string, object> properties = new Dictionary<string, object>();
		public void SetColor(string property, Color value) { if (property == "_Color") color = value; properties[property] = value; }
		public void SetTexture(string property, Texture value) { if (property == "_MainTex") mainTexture = value; properties[property] = value; }
		public void SetTextureScale(string property, Vector2 scale) { properties[property + "_Scale"] = scale; }
	}

	// ---- components: plain data with the members called ----

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public float depth;
		public float nearClipPlane = 0.3f;
		public float aspect { get { return (float)Screen.width / Screen.height; } }
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault(g => g.camera != null);
				return go == null ? null : go.camera;
			}
		}
		/// <summary>
		/// The mapping here is always orthographic and built from orthographicSize, while Unity
		/// uses perspective unless the camera is orthographic. With a height of 768 and a size of
		/// 5, one pixel is 5/384 world units.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float unit = orthographicSize / (Screen.height / 2f);
			return transform.position + transform.right * ((p.x - Screen.width / 2f) * unit) + transform.up * ((p.y - Screen.height / 2f) * unit) + transform.forward * p.z;
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			float unit = orthographicSize / (Screen.height / 2f);
			Vector3 d = p - transform.position;
			return new Vector3(Vector3.Dot(d, transform.right) / unit + Screen.width / 2f, Vector3.Dot(d, transform.up) / unit + Screen.height / 2f, Vector3.Dot(d, transform.forward));
		}
		public Ray ScreenPointToRay(Vector3 p)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane)), transform.forward);
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public float pitch = 1;
		bool playing;
		public bool isPlaying { get { return playing; } }
		/// <summary>
		/// isPlaying stays true until Stop or Pause is called, even after the clip's length has
		/// passed, while in Unity it turns false when a non-looping clip ends.
		/// </summary>
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		public void Pause() { playing = false; }
	}

	/// <summary>A call a clip makes to its object's scripts when playback passes its time.</summary>
	public class AnimationEvent
	{
		public string functionName;
		public float time;
	}

	public class AnimationClip : Object
	{
		internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
		// No curves: each clip plays for 1 s.
		public float length { get { return 1; } }
		public void AddEvent(AnimationEvent evt) { events.Add(evt); }
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		string playing;
		float started, sampled;
		int plays;
		public bool isPlaying { get { return playing != null; } }
		public bool IsPlaying(string name) { return playing == name; }
		public void AddClip(AnimationClip clip, string newName) { clips[newName] = clip; }
		// A name the scene gave no clip plays for 1 s with no events.
		public bool Play(string name)
		{
			playing = name;
			started = Time.time;
			sampled = -1;
			plays++;
			return true;
		}

		// Once a frame, after the scripts' Update: the events whose time playback has passed since
		// the last sample, in time order, until one of them plays another clip; then the clip ends
		// once it has played for its length.
		internal void Sample()
		{
			if (playing == null) return;
			AnimationClip clip;
			float from = sampled, to = Time.time - started + 1e-4f;
			sampled = to;
			int play = plays;
			if (clips.TryGetValue(playing, out clip))
				foreach (AnimationEvent e in clip.events.OrderBy(e => e.time).ToArray())
					if (e.time > from && e.time <= to && play == plays) gameObject.SendMessage(e.functionName, null);
			if (play == plays && to >= 1) playing = null;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}
	public class MeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[0];
		public Color startColor = Color.white, endColor = Color.white;
		public void SetVertexCount(int count) { Array.Resize(ref positions, count); }
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
	}

	public class GUITexture : Behaviour { }

	public struct Particle
	{
		public Vector3 position, velocity;
		public float rotation, size, energy;
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public float minSize = 0.1f, maxSize = 0.1f, minEnergy = 1, maxEnergy = 1, minEmission = 10, maxEmission = 10;
		public Vector3 localVelocity, worldVelocity;
		List<Particle> live = new List<Particle>();
		float emitDebt;
		public Particle[] particles { get { return live.ToArray(); } set { live = value.ToList(); } }
		public int particleCount { get { return live.Count; } }
		public void Emit(int count)
		{
			for (int i = 0; i < count; i++)
			{
				float energy = Random.Range(minEnergy, maxEnergy);
				live.Add(new Particle { position = transform.position, velocity = worldVelocity + transform.TransformDirection(localVelocity), size = Random.Range(minSize, maxSize), energy = energy });
			}
		}
		// Ages and moves the particles, and emits while emit is on; the loop calls it every frame.
		internal void Simulate(float dt)
		{
			for (int i = live.Count - 1; i >= 0; i--)
			{
				Particle p = live[i];
				p.energy -= dt;
				p.position += p.velocity * dt;
				if (p.energy <= 0) live.RemoveAt(i); else live[i] = p;
			}
			if (!emit || dt <= 0) return;
			emitDebt += Random.Range(minEmission, maxEmission) * dt;
			int n = (int)emitDebt;
			emitDebt -= n;
			Emit(n);
		}
	}
	public class ParticleAnimator : Component
	{
		public Color[] colorAnimation = new Color[5];
	}
	public class ParticleSystem : Component { }
}
