// The start: a console host that plays the engine's part. It builds the scenes the scripts expect
// (Scenes.cs), runs frames on the engine stand-in, feeds typed input and prints what happens.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Both Frame and Report compare against this, so each scene change is printed once, by
	/// whichever sees it first.
	/// </summary>
	static string scene = "";
	/// <summary>
	/// Index into BribeviaAdsManager.Instance.Calls of the first call not yet printed.
	/// </summary>
	static int calls;

	public static void Main(string[] args)
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.RegisterAll();
		Engine.Load(args.Length > 0 ? args[0] : "Menu");
		Report();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			// Blank lines and lines starting with # are skipped, so an input script can carry its
			// own notes.
			if (w.Length == 0 || w[0].StartsWith("#")) continue;
			if (w[0] == "quit") break;
			try { Run(w); }
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) { Console.WriteLine("error: bad command: " + line.Trim()); }
			Report();
		}
	}

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>Runs one typed command on the frame loop.</summary>
	public static void Run(string[] w)
	{
		switch (w[0])
		{
			case "load": Engine.Load(w[1]); break;
			case "frames": Frames(int.Parse(w[1])); break;
			case "tap": Mouse(F(w[1]), F(w[2]), 1); break;
			case "hold": Mouse(F(w[1]), F(w[2]), int.Parse(w[3])); break;
			case "key":
				// The key name is every word up to the first one starting with a digit, and a
				// trailing number is the frame count: "key left arrow 5" holds "left arrow" for 5
				// frames, then releases it for one more.
				string name = string.Join(" ", w.Skip(1).TakeWhile(x => !char.IsDigit(x[0])));
				int n = w.Length > 2 && char.IsDigit(w[w.Length - 1][0]) ? int.Parse(w[w.Length - 1]) : 1;
				Input.SetKey(name, true); Frames(n); Input.SetKey(name, false); Frames(1);
				break;
			case "touch":
				var pts = new List<Vector2>();
				for (int i = 1; i + 1 < w.Length; i += 2) pts.Add(new Vector2(F(w[i]), F(w[i + 1])));
				Touches(pts, int.Parse(w[w.Length - 1]));
				break;
			case "swipe": Swipe(new Vector2(F(w[1]), F(w[2])), new Vector2(F(w[3]), F(w[4]))); break;
			case "send":
				var g = Find(w[1]);
				if (g == null) { Console.WriteLine("error: no object " + w[1]); break; }
				// Each script on the object gets the message, with the rest of the line joined by
				// spaces as its single argument, or null when nothing follows.
				foreach (var b in g.GetComponents<MonoBehaviour>()) Engine.Send(b, w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null);
				break;
			case "show": Show(w[1]); break;
			case "watch": if (w.Length > 1) watched.Add(w[1]); else watched.Clear(); break;
			case "get": Get(w[1]); break;
			case "prefs": foreach (var kv in PlayerPrefs.All) Console.WriteLine("  " + kv.Key + " = " + kv.Value); break;
			default: Console.WriteLine("error: unknown command " + w[0]); break;
		}
	}

	static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }

	static readonly List<string> watched = new List<string>();
	/// <summary>
	/// Holds the last printed description per object name, so a watched object prints only when it
	/// changes; objects that share a name share one entry.
	/// </summary>
	static readonly Dictionary<string, string> seen = new Dictionary<string, string>();

	/// <summary>One frame; a watched object is printed whenever it changes, also on the frame its scene ends.</summary>
	static void Frame()
	{
		// Objects are looked up before the frame, so one removed during it, for example by a scene
		// load, is still described afterwards.
		var before = watched.Select(Find).Where(g => g != null).ToList();
		Engine.RunFrame();
		foreach (var g in before)
		{
			string d = Describe(g), old;
			if (!seen.TryGetValue(g.name, out old) || old != d) Console.WriteLine(d);
			seen[g.name] = d;
		}
		if (Application.loadedLevelName != scene) { scene = Application.loadedLevelName; Console.WriteLine("scene: " + scene); }
	}

	static string V(Vector3 v) { return "(" + v.x.ToString("0.###") + ", " + v.y.ToString("0.###") + ", " + v.z.ToString("0.###") + ")"; }

	/// <summary>
	/// A tap is one pressed frame and one released frame; hold n gives n pressed frames, then one
	/// release.
	/// </summary>
	static void Mouse(float x, float y, int frames)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		Input.SetMouse(true); Frames(frames);
		Input.SetMouse(false); Frames(1);
	}

	static void Touches(List<Vector2> pts, int frames)
	{
		// Runs frames + 1 frames with touches: Began first, Ended last and Stationary between.
		// With frames 0 only the Began frame runs, and the empty frame after it ends the touch.
		for (int f = 0; f <= frames; f++)
		{
			var phase = f == 0 ? TouchPhase.Began : f == frames ? TouchPhase.Ended : TouchPhase.Stationary;
			Input.touches = pts.Select(p => new Touch { position = p, phase = phase }).ToArray();
			Frame();
		}
		Input.touches = new Touch[0];
		Frame();
	}

	static void Swipe(Vector2 a, Vector2 b)
	{
		const int steps = 5;
		// Seven touch frames: Began at a, Moved through a + (b - a) * f / 5 for f = 1..5, and
		// Ended at b once Min clamps 6/5 to 1. The empty frame after makes eight.
		for (int f = 0; f <= steps + 1; f++)
		{
			var phase = f == 0 ? TouchPhase.Began : f > steps ? TouchPhase.Ended : TouchPhase.Moved;
			Vector2 p = a + (b - a) * Mathf.Min(1, f / (float)steps);
			Input.touches = new[] { new Touch { position = p, phase = phase } };
			Frame();
		}
		Input.touches = new Touch[0];
		Frame();
	}

	static GameObject Find(string name) { return Engine.Objects.FirstOrDefault(o => o.name == name); }

	/// <summary>The object: active, place, GUITexture, and the simple public members of each component.</summary>
	static string Describe(GameObject g)
	{
		var t = g.guiTexture;
		string d = "  " + g.name + ": active " + g.activeSelf + ", position " + V(g.transform.position) + ", rotation " + V(g.transform.eulerAngles);
		// Adding 0 turns a rounded -0 into 0, so it prints without a sign.
		if (t != null) d += ", texture " + (t.texture != null ? t.texture.name : "-") + ", alpha " + (Math.Round(t.color.a, 3) + 0) + ", inset " + t.pixelInset;
		foreach (var c in g.GetComponents<Component>())
		{
			if (c is Transform || c is GUITexture) continue;
			var parts = new List<string>();
			// Walks from the component's own type up to, but not including, Component, Behaviour
			// or MonoBehaviour, so engine base members are skipped and DeclaredOnly lists each
			// member once.
			for (Type ty = c.GetType(); ty != typeof(Component) && ty != typeof(Behaviour) && ty != typeof(MonoBehaviour); ty = ty.BaseType)
				foreach (var m in ty.GetMembers(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
				{
					object v = null;
					try
					{
						if (m is FieldInfo f) v = f.GetValue(c);
						else if (m is PropertyInfo p && p.GetIndexParameters().Length == 0) v = p.GetValue(c);
					}
					catch (TargetInvocationException) { }
					if (v is Vector3 vec) v = V(vec);
					else if (v is Material mat) v = mat.mainTexture != null ? mat.mainTexture.name : "-";
					// Only strings, primitives, enums and colours are printed, along with vectors
					// and materials already turned into text; other references and arrays are left
					// out.
					if (v != null && (v is string || v.GetType().IsPrimitive || v.GetType().IsEnum || v is Color)) parts.Add(m.Name + " " + v);
				}
			d += "\n    " + c.GetType().Name + (parts.Count > 0 ? ": " + string.Join(", ", parts) : "");
		}
		return d;
	}

	static void Show(string name)
	{
		var g = Find(name);
		Console.WriteLine(g == null ? "error: no object " + name : Describe(g));
	}

	static void Get(string path)
	{
		int dot = path.LastIndexOf('.');
		string name = dot < 0 ? "" : path.Substring(0, dot);
		// The type is searched first among the scripts' types, then in UnityEngine, so "get
		// waypoints.islanded" and "get Time.deltaTime" both resolve.
		Type type = typeof(JControlledCar).Assembly.GetType(name) ?? typeof(Time).Assembly.GetType("UnityEngine." + name);
		const BindingFlags any = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
		MemberInfo m = type == null ? null : (MemberInfo)type.GetField(path.Substring(dot + 1), any) ?? type.GetProperty(path.Substring(dot + 1), any);
		if (m == null) { Console.WriteLine("error: no static " + path); return; }
		object v = m is FieldInfo ? ((FieldInfo)m).GetValue(null) : ((PropertyInfo)m).GetValue(null);
		Console.WriteLine("  " + path + " = " + (v ?? "null"));
	}

	/// <summary>Prints what the last command changed: the scene, the log, the labels and the stand-ins' calls.</summary>
	static void Report()
	{
		if (Application.loadedLevelName != scene) { scene = Application.loadedLevelName; Console.WriteLine("scene: " + scene); }
		// Identical log lines are merged with a count, so three equal lines print once with
		// "(x3)", and the log is then emptied; labels are printed but not cleared.
		foreach (var grp in Engine.Log.GroupBy(l => l)) Console.WriteLine("  log: " + grp.Key + (grp.Count() > 1 ? " (x" + grp.Count() + ")" : ""));
		Engine.Log.Clear();
		if (Engine.Labels.Count > 0) Console.WriteLine("  labels: " + string.Join(" | ", Engine.Labels));
		var c = BribeviaAdsManager.Instance.Calls;
		// After BribeviaAdsManager.Reset the new list can be shorter than the count already
		// printed, so printing restarts from its start.
		if (calls > c.Count) calls = 0;
		for (; calls < c.Count; calls++) Console.WriteLine("  call: " + c[calls]);
	}
}
