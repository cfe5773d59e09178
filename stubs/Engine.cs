// Stand-in for the Unity engine's player loop and scene manager. The host program (example/)
// registers scenes with a builder each, starts one, and runs frames; this class wakes the objects,
// sends the engine's messages by name, steps coroutines, physics and clip events, draws the GUI and
// carries out destroys and scene loads at the end of each frame, as shared/DESIGN.md describes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class Engine
	{
		public const float frameStep = 1f / 30f;
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly List<GameObject> sceneObjects = new List<GameObject>();
		static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static int pendingLoad = -1, pendingLoadFrame;
		static AsyncOperation pendingOperation;
		static float fixedAccumulator;
		static bool building;

		/// <summary>Set when a script calls Application.Quit; the host ends its loop.</summary>
		public static bool quitRequested;

		public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }
		internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.Key == name); }

		/// <summary>Forgets every object, scene, timer and input, for a fresh start (tests).</summary>
		public static void Reset()
		{
			foreach (GameObject go in sceneObjects.ToArray()) Kill(go);
			sceneObjects.Clear();
			Object.all.Clear();
			scenes.Clear();
			destroyQueue.Clear();
			pendingLoad = -1;
			pendingOperation = null;
			fixedAccumulator = 0;
			quitRequested = false;
			Time.Reset();
			Input.Reset();
			GUI.Reset();
			Physics.Reset();
			Application.Reset();
			PlayerPrefs.Reload();
			Random.InitState(1);
		}

		/// <summary>Loads the scene at once, as the player does with the first scene.</summary>
		public static void Start(int index) { Application.isLoadingLevel = true; LoadNow(index); }

		/// <summary>Marks an object built by a scene builder as a prefab: it stays out of the scene, gets
		/// no messages and survives loads; Instantiate makes live copies of it.</summary>
		public static GameObject Prefab(GameObject go)
		{
			go.isPrefab = true;
			go.keepOnLoad = true;
			sceneObjects.Remove(go);
			foreach (Transform child in go.transform.children) Prefab(child.gameObject);
			return go;
		}

		public static void RunSeconds(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds / frameStep - 1e-4);
			for (int i = 0; i < frames && !quitRequested; i++) Frame();
		}

		public static void Frame()
		{
			// Every frame moves game time on by a fixed step times timeScale, whatever the real
			// time spent, unlike Unity, where deltaTime follows the real frame time.
			float dt = frameStep * Time.timeScale;
			Time.frameCount++;
			Time.time += dt;
			Time.deltaTime = dt;

			StartPending();
			fixedAccumulator += dt;
			while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
			{
				fixedAccumulator -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Send("FixedUpdate");
				Physics.Simulate(Time.fixedDeltaTime);
			}
			Time.deltaTime = dt;
			StartPending();
			Send("Update");
			RunCoroutines();
			foreach (GameObject go in SceneObjects())
				if (go.active) foreach (Animation a in go.GetComponents<Animation>()) a.Sample();
			Send("LateUpdate");
			DrawGUI();
			EndOfFrame();
			Input.EndFrame();
		}

		/// <summary>The app leaves (true) or comes back (false).</summary>
		public static void Pause(bool paused) { SendAll("OnApplicationPause", paused); }

		internal static IEnumerable<GameObject> SceneObjects() { return sceneObjects.Where(g => !g.destroyed).ToArray(); }
		static IEnumerable<MonoBehaviour> Live()
		{
			foreach (GameObject go in SceneObjects())
				if (go.active)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour && !c.destroyed && ((MonoBehaviour)c).awoken)
							yield return (MonoBehaviour)c;
		}

		static void StartPending()
		{
			foreach (MonoBehaviour mb in Live().ToArray())
				if (!mb.started && !mb.destroyed && mb.gameObject.active)
				{
					mb.started = true;
					Call(mb, "Start", null);
				}
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour mb in Live().ToArray())
				if (mb.started && !mb.destroyed && mb.gameObject.active) Call(mb, message, null);
		}

		internal static void SendAll(string message, object arg)
		{
			foreach (MonoBehaviour mb in Live().ToArray()) if (!mb.destroyed) Call(mb, message, arg);
		}

		static void RunCoroutines()
		{
			foreach (MonoBehaviour mb in Live().ToArray())
				foreach (Coroutine c in mb.coroutines.ToArray())
				{
					if (mb.destroyed || !mb.coroutines.Contains(c) || !Ready(c)) continue;
					Step(mb, c);
				}
		}

		static bool Ready(Coroutine c)
		{
			object w = c.waiting;
			if (w is WaitForSeconds) return Time.time + 1e-5f >= c.until;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			if (w is Coroutine) return ((Coroutine)w).done;
			return Time.frameCount > c.frame;
		}

		internal static void Step(MonoBehaviour mb, Coroutine c)
		{
			try
			{
				while (true)
				{
					IEnumerator top = c.stack.Peek();
					if (!top.MoveNext())
					{
						c.stack.Pop();
						if (c.stack.Count == 0) { c.done = true; mb.coroutines.Remove(c); return; }
						continue;
					}
					object current = top.Current;
					if (current is IEnumerator) { c.stack.Push((IEnumerator)current); continue; }
					c.waiting = current;
					c.frame = Time.frameCount;
					if (current is WaitForSeconds) c.until = Time.time + ((WaitForSeconds)current).seconds;
					return;
				}
			}
			catch (Exception e)
			{
				c.done = true;
				mb.coroutines.Remove(c);
				Debug.LogError(e.ToString());
			}
		}

		static void DrawGUI()
		{
			GUI.BeginFrame();
			foreach (MonoBehaviour mb in Live().OrderBy(m => m.guiDepth).ToArray())
			{
				if (!mb.started || mb.destroyed || FindMethod(mb.GetType(), "OnGUI", 0) == null) continue;
				GUI.BeginScript();
				// OnGUI runs once per script per frame here, unlike Unity, which calls it at least
				// for the layout and repaint events of every frame.
				Call(mb, "OnGUI", null);
				mb.guiDepth = GUI.depth;
			}
			GUI.EndFrame();
		}

		static void EndOfFrame()
		{
			foreach (KeyValuePair<Object, float> d in destroyQueue.ToArray())
				if (d.Value <= Time.time + 1e-5f)
				{
					destroyQueue.Remove(d);
					DestroyNow(d.Key);
				}
			if (pendingLoad >= 0 && Time.frameCount >= pendingLoadFrame) LoadNow(pendingLoad);
		}

		internal static void RequestLoad(int index, AsyncOperation operation)
		{
			if (index < 0 || index >= scenes.Count) { Debug.LogError("Level " + index + " couldn't be loaded"); return; }
			pendingLoad = index;
			pendingOperation = operation;
			// A load in the background takes one more frame than a plain one.
			pendingLoadFrame = Time.frameCount + (operation != null ? 1 : 0);
			Application.isLoadingLevel = true;
		}

		static void LoadNow(int index)
		{
			pendingLoad = -1;
			foreach (GameObject go in sceneObjects.ToArray())
				if (!go.transform.root.gameObject.keepOnLoad) DestroyNow(go);
			destroyQueue.RemoveAll(d => d.Key.destroyed);
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].Key;
			int first = sceneObjects.Count;
			building = true;
			try { scenes[index].Value(); }
			finally { building = false; }
			Application.isLoadingLevel = false;
			if (pendingOperation != null) { pendingOperation.isDone = true; pendingOperation = null; }
			Wake(sceneObjects.Skip(first).ToList());
			SendAll("OnLevelWasLoaded", index);
		}

		static void Wake(List<GameObject> objects)
		{
			foreach (GameObject go in objects) go.awoken = true;
			List<MonoBehaviour> woken = new List<MonoBehaviour>();
			foreach (GameObject go in objects)
				if (go.active && !go.destroyed)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour && !((MonoBehaviour)c).awoken)
						{
							((MonoBehaviour)c).awoken = true;
							woken.Add((MonoBehaviour)c);
							Call(c, "Awake", null);
						}
			// Every Awake in the batch runs before any OnEnable here, whereas Unity calls a
			// script's OnEnable right after its own Awake.
			foreach (MonoBehaviour mb in woken) if (!mb.destroyed) Call(mb, "OnEnable", null);
		}

		internal static void Register(GameObject go)
		{
			sceneObjects.Add(go);
			go.awoken = !building;
		}

		internal static void ComponentAdded(Component c)
		{
			GameObject go = c.gameObject;
			if (building || go.isPrefab || !go.awoken || !(c is MonoBehaviour) || !go.active || copying > 0) return;
			((MonoBehaviour)c).awoken = true;
			Call(c, "Awake", null);
			Call(c, "OnEnable", null);
		}

		internal static void ActiveChanged(GameObject go)
		{
			if (building || go.isPrefab || !go.awoken || copying > 0) return;
			if (go.active) Wake(new List<GameObject> { go });
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || !mb.awoken) continue;
				if (go.active) { if (mb.started) Call(mb, "OnEnable", null); }
				else { mb.coroutines.Clear(); Call(mb, "OnDisable", null); }
			}
		}

		internal static void ScheduleDestroy(Object o, float delay) { destroyQueue.Add(new KeyValuePair<Object, float>(o, Time.time + delay)); }

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			GameObject go = o as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToArray()) Disable(c);
				Kill(go);
				if (go.transform.parent != null) go.transform.SetParentRaw(null);
				sceneObjects.Remove(go);
				return;
			}
			Component comp = o as Component;
			if (comp != null)
			{
				if (comp is Transform) { DestroyNow(comp.gameObject); return; }
				Disable(comp);
				comp.destroyed = true;
				comp.gameObject.components.Remove(comp);
				return;
			}
			o.destroyed = true;
			Object.all.Remove(o);
		}

		static void Disable(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && mb.awoken && mb.gameObject.active && !mb.gameObject.isPrefab)
				Call(mb, "OnDisable", null);
		}

		static void Kill(GameObject go)
		{
			go.destroyed = true;
			Object.all.Remove(go);
			foreach (Component c in go.components) { c.destroyed = true; Object.all.Remove(c); }
		}

		// ---- messages by name ----

		internal static MethodInfo FindMethod(Type type, string name, int args)
		{
			string key = type.FullName + "." + name + "/" + args;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
			methods[key] = m;
			return m;
		}

		/// <summary>Calls a message on one component if it has it; an IEnumerator result runs as a
		/// coroutine. Returns whether the component had the method.</summary>
		internal static bool Invoke(Component c, string name, object arg) { return Call(c, name, arg) != Missing; }

		static readonly object Missing = new object();

		static object Call(Component c, string name, object arg)
		{
			MethodInfo m = arg != null ? FindMethod(c.GetType(), name, 1) ?? FindMethod(c.GetType(), name, 0) : FindMethod(c.GetType(), name, 0) ?? FindMethod(c.GetType(), name, 1);
			if (m == null) return Missing;
			object[] args = m.GetParameters().Length == 0 ? new object[0] : new[] { Convert(arg, m.GetParameters()[0].ParameterType) };
			object result = null;
			try { result = m.Invoke(c, args); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException.ToString()); return null; }
			if (result is IEnumerator && c is MonoBehaviour && !name.Equals("GetEnumerator"))
				((MonoBehaviour)c).StartCoroutine((IEnumerator)result);
			return result;
		}

		static object Convert(object arg, Type type)
		{
			if (arg == null || type.IsInstanceOfType(arg)) return arg;
			if (type.IsEnum) return Enum.ToObject(type, arg);
			try { return System.Convert.ChangeType(arg, type); } catch (InvalidCastException) { return arg; }
		}

		internal static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name) ?? a.GetType("UnityEngine." + name);
				if (t != null) return t;
			}
			return null;
		}

		// ---- Instantiate ----

		static int copying;

		internal static Object Copy(Object original, Vector3? position, Quaternion? rotation)
		{
			if (!(original is GameObject) && !(original is Component))
			{
				Object asset = (Object)Activator.CreateInstance(original.GetType());
				CopyFields(original, asset, new Dictionary<Object, Object>(), true);
				asset.name = original.name + "(Clone)";
				return asset;
			}
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy;
			copying++;
			try
			{
				copy = CloneTree(source, map);
				foreach (KeyValuePair<Object, Object> pair in map.ToArray())
					if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map, pair.Key.GetType().Assembly == typeof(Engine).Assembly);
			}
			finally { copying--; }
			copy.name = source.name + "(Clone)";
			copy.transform.position = position ?? source.transform.position;
			// The engine normalises a rotation it is given, e.g. new Quaternion(0, 180, 0, 0).
			Quaternion r = rotation ?? source.transform.rotation;
			float m = Mathf.Sqrt(r.x * r.x + r.y * r.y + r.z * r.z + r.w * r.w);
			copy.transform.rotation = m > 1e-6f ? new Quaternion(r.x / m, r.y / m, r.z / m, r.w / m) : Quaternion.identity;
			if (!building && copying == 0)
				Wake(map.Keys.OfType<GameObject>().Select(g => (GameObject)map[g]).ToList());
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.awoken = true;
			copy.tag = source.tag;
			copy.active = source.active;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
				if (!(c is Transform)) map[c] = copy.AddComponent(c.GetType());
			foreach (Transform child in source.transform.children)
			{
				GameObject childCopy = CloneTree(child.gameObject, map);
				childCopy.transform.SetParentRaw(copy.transform);
			}
			return copy;
		}

		static void CopyFields(object from, object to, Dictionary<Object, Object> map, bool allFields)
		{
			for (Type t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized || f.IsInitOnly) continue;
					if (!allFields && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					object value;
					if (CloneValue(f.GetValue(from), map, allFields, out value)) f.SetValue(to, value);
				}
		}

		static bool CloneValue(object value, Dictionary<Object, Object> map, bool allFields, out object result)
		{
			result = value;
			if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum || value is Delegate) return !(value is Delegate);
			Object o = value as Object;
			if (o != null) { Object mapped; if (map.TryGetValue(o, out mapped)) result = mapped; return true; }
			Array array = value as Array;
			if (array != null)
			{
				Array copy = (Array)array.Clone();
				if (array.Rank == 1 && !array.GetType().GetElementType().IsPrimitive)
					for (int i = 0; i < array.Length; i++) { object e; if (CloneValue(array.GetValue(i), map, allFields, out e)) copy.SetValue(e, i); }
				result = copy;
				return true;
			}
			Type type = value.GetType();
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(type);
				foreach (object e in (IList)value) { object c; CloneValue(e, map, allFields, out c); list.Add(c); }
				result = list;
				return true;
			}
			if (type.IsValueType || value is IEnumerable) return allFields || type.IsValueType;
			if (allFields || type.IsSerializable)
			{
				object copy = RuntimeHelpers.GetUninitializedObject(type);
				CopyFields(value, copy, map, allFields);
				result = copy;
				return true;
			}
			return false;
		}
	}
}
