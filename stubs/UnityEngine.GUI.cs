// Stand-in for the Unity engine's immediate-mode GUI: skins and styles are plain data; Box, Label,
// Button, DrawTexture and GUILayout.Label are recorded for the frame (GUI coordinates, y down) so
// the host can print what the screen shows; a Button returns true in the frame that the host's tap
// or click ends inside it, when the press began inside it too. Groups and scroll views offset and
// clip what is inside them; a scroll view keeps its position within its content.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Records each control as data for the host to read instead of rendering it, unlike Unity,
	/// which draws to the screen; styles here hold only a background and a font.
	/// </summary>
	public class GUIStyleState { public Texture2D background; }

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public Font font;
		/// <summary>
		/// Unlike Unity, which measures the text in the style's font, this stub assumes 20-pixel
		/// lines of width/10 characters, so 25 characters at width 100 give 60.
		/// </summary>
		public float CalcHeight(GUIContent content, float width)
		{
			const int lineHeight = 20;
			int charsPerLine = Math.Max(1, (int)(width / (lineHeight / 2)));
			int lines = 0;
			foreach (string line in (content.text ?? "").Split('\n')) lines += Math.Max(1, (line.Length + charsPerLine - 1) / charsPerLine);
			return lines * lineHeight;
		}
	}

	public class GUISkin : Object
	{
		public Font font;
		public GUIStyle box = new GUIStyle(), button = new GUIStyle(), label = new GUIStyle();
	}

	public class GUIContent
	{
		public string text;
		public GUIContent(string text) { this.text = text; }
	}

	public enum EventType { MouseDown, MouseUp, Repaint, Layout }
	public class Event
	{
		public EventType type = EventType.Repaint;
		/// <summary>
		/// Each read here gives a new Repaint event; Unity gives the event being handled, which may
		/// be Layout, MouseDown or MouseUp.
		/// </summary>
		public static Event current { get { return new Event(); } }
	}

	public static class GUI
	{
		/// <summary>One control drawn in a frame: its kind, place on screen (y down) and text.</summary>
		public class Drawn
		{
			public string kind, text;
			public Rect rect;
			public override string ToString() { return string.Format("{0} [{1:0},{2:0} {3:0}x{4:0}] \"{5}\"", kind, rect.x, rect.y, rect.width, rect.height, text); }
		}

		static readonly Stack<Rect> clips = new Stack<Rect>();
		static Vector2 offset;
		static readonly Stack<Vector2> offsets = new Stack<Vector2>();
		static List<Drawn> drawing = new List<Drawn>();
		static Vector2? click, press, pressStart;
		static float layoutY;

		public static GUISkin skin = new GUISkin();
		public static Color color = Color.white;
		public static int depth;

		/// <summary>What the last frame drew, in drawing order.</summary>
		public static List<Drawn> drawn = new List<Drawn>();

		internal static void Reset() { drawn = new List<Drawn>(); drawing = new List<Drawn>(); skin = new GUISkin(); color = Color.white; depth = 0; click = press = pressStart = null; }

		internal static void BeginFrame()
		{
			drawing = new List<Drawn>();
			click = null;
			foreach (Touch t in Input.touches)
			{
				if (t.phase == TouchPhase.Began) press = new Vector2(t.position.x, Screen.height - t.position.y);
				if (t.phase == TouchPhase.Ended) click = new Vector2(t.position.x, Screen.height - t.position.y);
			}
			if (Input.GetMouseButtonDown(0)) press = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			if (click == null && Input.GetMouseButtonUp(0)) click = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			if (click != null) { pressStart = press; press = null; }
		}
		internal static void BeginScript()
		{
			clips.Clear(); offsets.Clear();
			offset = Vector2.zero;
			depth = 0;
			color = Color.white;
			layoutY = 0;
		}
		internal static void EndFrame() { drawn = drawing; }

		static Rect Place(Rect r) { return new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height); }
		static void Record(string kind, Rect r, string text) { drawing.Add(new Drawn { kind = kind, rect = Place(r), text = text ?? "" }); }
		static string Name(Object o) { return o == null ? "" : o.name; }

		public static void BeginGroup(Rect position) { Push(position, Vector2.zero); }
		public static void EndGroup() { Pop(); }
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			scrollPosition.x = Mathf.Clamp(scrollPosition.x, 0, Mathf.Max(viewRect.width - position.width, 0));
			scrollPosition.y = Mathf.Clamp(scrollPosition.y, 0, Mathf.Max(viewRect.height - position.height, 0));
			Push(position, scrollPosition);
			return scrollPosition;
		}
		public static void EndScrollView() { Pop(); }
		static void Push(Rect r, Vector2 scroll)
		{
			offsets.Push(offset);
			clips.Push(Place(r));
			offset = new Vector2(offset.x + r.x - scroll.x, offset.y + r.y - scroll.y);
		}
		static void Pop() { if (offsets.Count > 0) { offset = offsets.Pop(); clips.Pop(); } }

		public static void Box(Rect position, string text) { Record("Box", position, text); }
		public static void Box(Rect position, Texture image) { Record("Box", position, Name(image)); }
		public static void Label(Rect position, string text) { Record("Label", position, text); }
		public static void DrawTexture(Rect position, Texture image) { Record("Texture", position, Name(image)); }

		public static bool Button(Rect position, string text)
		{
			Record("Button", position, text);
			if (click == null || pressStart == null) return false;
			Rect placed = Place(position);
			Vector2 p = click.Value;
			if (!placed.Contains(p) || !placed.Contains(pressStart.Value) || clips.Any(c => !c.Contains(p))) return false;
			click = null;
			return true;
		}

		internal static void LayoutLabel(string text)
		{
			Record("Label", new Rect(0, layoutY, Screen.width, 20), text);
			layoutY += 20;
		}
	}

	public static class GUILayout
	{
		public static void Label(string text) { GUI.LayoutLabel(text); }
	}

	public static class Graphics
	{
		/// <summary>
		/// Unlike Unity, this stub ignores the source rect and the four borders and records the
		/// whole texture at the screen rect.
		/// </summary>
		public static void DrawTexture(Rect screenRect, Texture texture, Rect sourceRect, int leftBorder, int rightBorder, int topBorder, int bottomBorder)
		{
			GUI.DrawTexture(screenRect, texture);
		}
	}
}
