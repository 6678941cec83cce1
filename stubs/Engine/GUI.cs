// Stand-in for the game engine's immediate-mode GUI: each frame is recorded as text lines; buttons and text fields answer the driver's clicks and typing.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public class GUILayoutOption
	{
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Color color = Color.white;
		public static int depth;

		// A texture drawn more than once across the rectangle is told as tiled.
		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords)
		{
			string tiles = texCoords.width == 1 && texCoords.height == 1 ? string.Empty : string.Format(CultureInfo.InvariantCulture, " tiled {0}x{1}", texCoords.width, texCoords.height);
			GUILayout.Add(string.Format(CultureInfo.InvariantCulture, "[{0} alpha {1:F2}{2}]", image == null ? "texture" : image.ToString(), color.a, tiles));
		}
	}

	// The stand-in sends OnGUI once a frame, as its repaint.
	public enum EventType { Repaint }

	public class Event
	{
		public static readonly Event current = new Event();

		public EventType type { get { return EventType.Repaint; } }
	}

	public static class GUILayout
	{
		static List<string> _row;
		static int _rows;

		internal static void Add(string text)
		{
			if (_rows > 0) _row.Add(text);
			else Engine.gui.Add(text);
		}

		internal static void Flush()
		{
			if (_rows > 0 && _row.Count > 0) Engine.gui.Add(string.Join(" ", _row));
			_rows = 0;
		}

		// Ends one OnGUI call; a horizontal group left open is an error, as the engine reports it.
		internal static void EndGUI()
		{
			if (_rows > 0) Debug.LogError("GUI Error: Invalid GUILayout state: a BeginHorizontal has no EndHorizontal");
			Flush();
		}

		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }

		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }

		public static void Label(string text, params GUILayoutOption[] options) { Add(text); }

		public static void Label(Texture image, params GUILayoutOption[] options) { Add("[" + (image == null ? "no texture" : image.ToString()) + "]"); }

		public static bool Button(string text, params GUILayoutOption[] options)
		{
			string label = text.Trim();
			Add("[" + label + "]");
			if (Engine.pendingClick != label || Engine.clicked) return false;
			Engine.clicked = true;
			return true;
		}

		public static string TextField(string text, params GUILayoutOption[] options)
		{
			int field = ++Engine.fieldCount;
			if (field == Engine.pendingField) text = Engine.pendingText;
			Add("[field " + field + "] " + text);
			return text;
		}

		public static void Space(float pixels) { }

		public static void BeginArea(Rect screenRect) { }

		public static void EndArea() { }

		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }

		public static void EndScrollView() { }

		public static void BeginHorizontal(params GUILayoutOption[] options)
		{
			if (_rows++ == 0) _row = new List<string>();
		}

		public static void EndHorizontal()
		{
			if (_rows == 1) Flush();
			else if (_rows > 1) _rows--;
		}

		public static void BeginVertical(params GUILayoutOption[] options) { }

		public static void EndVertical() { }
	}
}
