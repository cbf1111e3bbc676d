// A small working replacement of the iTween animation library, written for these scripts.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	enum Kind { Move, Scale, Fade }

	Kind kind;
	// target per axis (x, y, z) or alpha (index 0); NaN = axis not given
	float[] target = { float.NaN, float.NaN, float.NaN };
	float[] start = new float[3];
	float time = 1f, delay, waited, elapsed;
	bool started, dead;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable(System.StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i].ToString()] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, false); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, false); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Fade, false); }
	public static void FadeFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Fade, true); }

	static float? Num(Hashtable args, string key)
	{
		if (args == null || !args.ContainsKey(key) || args[key] == null) return null;
		return System.Convert.ToSingle(args[key], System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Only the x, y, z, alpha, a, time and delay keys are read; iTween also takes keys such as
	/// position, easetype, looptype and oncomplete, which are ignored here.
	/// </summary>
	static void Launch(GameObject go, Hashtable args, Kind kind, bool from)
	{
		if (go == null) return;
		float[] t = { float.NaN, float.NaN, float.NaN };
		if (kind == Kind.Fade)
		{
			float? a = Num(args, "alpha") ?? Num(args, "a");
			if (a.HasValue)
			{
				if (from)
				{
					float? cur = GetAlpha(go);
					if (!cur.HasValue) return;
					t[0] = cur.Value;
					SetAlpha(go, a.Value);
				}
				else t[0] = a.Value;
			}
		}
		else
		{
			string[] keys = { "x", "y", "z" };
			for (int i = 0; i < 3; i++) { float? v = Num(args, keys[i]); if (v.HasValue) t[i] = v.Value; }
		}
		float time = System.Math.Max(0f, Num(args, "time") ?? 1f), delay = System.Math.Max(0f, Num(args, "delay") ?? 0f);
		foreach (iTween old in go.GetComponents<iTween>())
		{
			if (old.kind != kind || old.dead) continue;
			// the same tween again leaves the running one going
			if (old.time == time && old.delay == delay && Same(old.target, t)) return;
			old.dead = true;
			Object.Destroy(old);
		}
		iTween tw = go.AddComponent<iTween>();
		tw.kind = kind;
		tw.target = t;
		tw.time = time;
		tw.delay = delay;
	}

	static bool Same(float[] a, float[] b)
	{
		for (int i = 0; i < 3; i++) if (!(a[i] == b[i] || float.IsNaN(a[i]) && float.IsNaN(b[i]))) return false;
		return true;
	}

	static float? GetAlpha(GameObject go)
	{
		if (go.guiTexture != null) return go.guiTexture.color.a;
		if (go.renderer != null) return go.renderer.material.color.a;
		return null;
	}

	static void SetAlpha(GameObject go, float a)
	{
		if (go.guiTexture != null) { Color c = go.guiTexture.color; c.a = a; go.guiTexture.color = c; }
		else if (go.renderer != null) { Color c = go.renderer.material.color; c.a = a; go.renderer.material.color = c; }
	}

	float[] Read()
	{
		if (kind == Kind.Fade) { float? a = GetAlpha(gameObject); return new float[] { a ?? 0f, 0f, 0f }; }
		Vector3 v = kind == Kind.Move ? transform.position : transform.localScale;
		return new float[] { v.x, v.y, v.z };
	}

	void Write(float k)
	{
		if (kind == Kind.Fade)
		{
			if (!float.IsNaN(target[0])) SetAlpha(gameObject, start[0] + (target[0] - start[0]) * k);
			return;
		}
		Vector3 v = kind == Kind.Move ? transform.position : transform.localScale;
		if (!float.IsNaN(target[0])) v.x = start[0] + (target[0] - start[0]) * k;
		if (!float.IsNaN(target[1])) v.y = start[1] + (target[1] - start[1]) * k;
		if (!float.IsNaN(target[2])) v.z = start[2] + (target[2] - start[2]) * k;
		if (kind == Kind.Move) transform.position = v; else transform.localScale = v;
	}

	void Update()
	{
		if (dead) return;
		float dt = Time.deltaTime;
		if (!started)
		{
			waited += dt;
			if (waited < delay - 1e-5f) return;
			started = true;
			start = Read();
			elapsed = waited - delay; // part of this frame left after the delay
		}
		else elapsed += dt;
		bool done = elapsed >= time - 1e-5f;
		// Interpolates linearly, whereas iTween eases by default with easeOutExpo.
		Write(done ? 1f : elapsed / time);
		if (done) { dead = true; Object.Destroy(this); }
	}
}
