// Drives the host's scenes through its own commands, as a player would.
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Host
{
	static Host() { Scenes.RegisterAll(); }

	/// <summary>A fresh start: empty PlayerPrefs, the game's statics as at launch, the stand-ins cleared, the scene loaded.</summary>
	public static void Start(string scene)
	{
		Engine.Reset();
		Screen.width = 1280;
		Screen.height = 720;
		BribeviaAdsManager.Reset();
		foreach (var t in typeof(JControlledCar).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition))
		{
			foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
				f.SetValue(null, f.FieldType.IsValueType ? System.Activator.CreateInstance(f.FieldType) : null);
			t.TypeInitializer?.Invoke(null, null);
		}
		Engine.Load(scene);
	}

	/// <summary>Runs host commands, one a line: "tap 640 360", "frames 50".</summary>
	public static void Do(params string[] commands)
	{
		foreach (var c in commands) Program.Run(c.Split(' '));
	}

	/// <summary>Holds the mouse down at (x, y) until Up.</summary>
	public static void Down(float x, float y, int frames)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		Input.SetMouse(true);
		Do("frames " + frames);
	}
	public static void Up() { Input.SetMouse(false); Do("frames 1"); }

	/// <summary>Runs the command until the condition holds, at most 500 times.</summary>
	public static void Until(System.Func<bool> done, string command)
	{
		for (int i = 0; !done(); i++)
		{
			Assert.True(i < 500, "not reached with " + command);
			Do(command);
		}
	}

	public static string Scene { get { return Application.loadedLevelName; } }
	public static GameObject Obj(string name) { return Engine.Objects.First(o => o.name == name); }
	public static string Calls { get { return string.Join("\n", BribeviaAdsManager.Instance.Calls); } }
}
