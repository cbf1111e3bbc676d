// Stand-in of the Unity engine for running these scripts: input, time, screen, GUI, prefs, scenes, resources and logging.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch { public Vector2 position; public TouchPhase phase; }

	/// <summary>Input as the host sets it; the Down queries compare with the frame before.</summary>
	public static class Input
	{
		static bool mouse, mouseBefore;
		static readonly HashSet<string> keys = new HashSet<string>(), keysBefore = new HashSet<string>();
		public static Vector3 mousePosition { get; set; }
		public static Touch[] touches { get; set; } = new Touch[0];
		public static bool multiTouchEnabled { get; set; }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		/// <summary>
		/// Only button 0 is ever down in this stub; Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && mouse; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouse && !mouseBefore; }
		public static bool GetKey(string name) { return keys.Contains(name); }
		public static bool GetKey(KeyCode key) { return keys.Contains(Name(key)); }
		public static bool GetKeyDown(string name) { return keys.Contains(name) && !keysBefore.Contains(name); }
		/// <summary>
		/// Jumps straight to -1, 0 or 1 from the arrow keys, where Unity smooths the axis; an axis
		/// that is not set up gives 0 here, where Unity raises an error.
		/// </summary>
		public static float GetAxis(string axis)
		{
			if (axis == "Horizontal") return (GetKey("right") ? 1 : 0) - (GetKey("left") ? 1 : 0);
			if (axis == "Vertical") return (GetKey("up") ? 1 : 0) - (GetKey("down") ? 1 : 0);
			return 0;
		}
		static string Name(KeyCode key) { return key.ToString().Replace("Arrow", "").ToLowerInvariant(); }

		/// <summary>Host: press or release the mouse (or the first finger as a mouse).</summary>
		public static void SetMouse(bool down) { mouse = down; }
		/// <summary>Host: press or release a key by Unity's name ("up", "page up", "r").</summary>
		public static void SetKey(string name, bool down) { if (down) keys.Add(name); else keys.Remove(name); }
		internal static void EndFrame()
		{
			mouseBefore = mouse;
			keysBefore.Clear(); keysBefore.UnionWith(keys);
		}
		internal static void Reset()
		{
			mouse = mouseBefore = false; keys.Clear(); keysBefore.Clear();
			touches = new Touch[0]; mousePosition = Vector3.zero;
		}
	}

	public static class Time
	{
		public static float deltaTime = Engine.Step;
		public static float time;
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log.Add(message == null ? "Null" : message.ToString()); }
		/// <summary>
		/// Prefixes "Error: " and logs as a plain message; Unity keeps the text and logs it at
		/// error level.
		/// </summary>
		public static void LogError(object message) { Log("Error: " + message); }
	}

	public static class Handheld
	{
		public static int vibrations;
		public static void Vibrate() { vibrations++; Debug.Log("Handheld.Vibrate"); }
	}

	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, object> prefs = new SortedDictionary<string, object>();
		public static int GetInt(string key) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static string GetString(string key) { object v; return prefs.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
		/// <summary>Host: what is stored, for printing.</summary>
		public static IEnumerable<KeyValuePair<string, object>> All { get { return prefs; } }
	}

	public static class Application
	{
		public static string loadedLevelName { get { return Engine.sceneName; } }
		public static int loadedLevel { get { return Engine.SceneIndex(Engine.sceneName); } }
		/// <summary>Takes effect at the end of the frame, as in Unity.</summary>
		public static void LoadLevel(string name)
		{
			if (Engine.HasScene(name)) Engine.pendingLoad = name;
			else Debug.LogError("Level '" + name + "' (-1) couldn't be loaded");
		}
		public static void LoadLevel(int index) { LoadLevel(Engine.SceneAt(index)); }
		public static float GetStreamProgressForLevel(string name) { return Engine.HasScene(name) ? 1 : 0; }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		/// <summary>Host: registers how a prefab under this path is built.</summary>
		public static void Register(string path, Func<GameObject> build)
		{
			loaded[path] = new GameObject(path, false) { prefab = build };
		}
		/// <summary>A registered prefab, else a blank placeholder texture of that name.</summary>
		public static Object Load(string path)
		{
			Object o;
			// Unity's Resources.Load returns null for a path with no asset; this stub creates and
			// caches a texture instead.
			if (!loaded.TryGetValue(path, out o)) loaded[path] = o = new Texture2D(path);
			return o;
		}
	}

	public class RectOffset
	{
		public int left, right, top, bottom;
		public RectOffset() { }
		public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
	}
	public class GUIStyleState { public Color textColor; }
	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
		public RectOffset padding = new RectOffset();
	}

	/// <summary>Immediate-mode GUI: rects count y from the top; Label keeps what it drew for the host.</summary>
	public static class GUI
	{
		static bool Inside(Rect r) { Vector3 m = Input.mousePosition; return r.Contains(new Vector2(m.x, Screen.height - m.y)); }
		/// <summary>
		/// Returns true on the frame the button is pressed; Unity's GUI.Button returns true when
		/// the mouse is released over it. The style and image are ignored.
		/// </summary>
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Input.GetMouseButtonDown(0) && Inside(position); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Input.GetMouseButtonDown(0) && Inside(position); }
		public static bool RepeatButton(Rect position, Texture image, GUIStyle style) { return Input.GetMouseButton(0) && Inside(position); }
		public static void Label(Rect position, string text) { Engine.Labels.Add(text); }
		public static void Label(Rect position, string text, GUIStyle style) { Engine.Labels.Add(text); }
	}
}
