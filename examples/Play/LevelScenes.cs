// The level scenes (Level1..Level10, Level80, world1) and the aircraft prefabs flight11..flight53.
// Layout: the approach (about 210 units at 50/s, 4.2 s) runs along +z and lands at w4 = origin facing +z. Forward input drives the body along
// -forward (the automatic's reverse ratio), so the drive button goes back toward the obstacle at z -20; the
// gear lever drives +z into the parking spot at z 25 whose zones sit 9 apart, as the front and back colliders.
// Screen rects at 1280 x 720 (x, y from bottom left), once the scripts set the insets:
//   tap 0..1280 x 0..720 (z 0)      pause 1190..1261 x 634..705     camera button 14..142 x 634..706 (OnGUI)
//   rotate + 256..320, - 160..224 x 631..695 (OnGUI, view 3)          helpPop 256..987 x 432..615 after its tween
//   steering wheel 26..276 x 22..272   lever track 352..411 x 36..219 (knob 322..450 x 195..246)
//   brake 928..1039 x 36..157   drive 1101..1212 x 36..218
//   pause screen (z 3 over the overlay at z 2): retry 371..499, mute 502..630, home 624..752, mgames 753..881
//   (all y 192..298), close 914..978 x 436..500
using System;
using UnityEngine;

public static partial class Scenes
{
	static void RegisterLevels()
	{
		for (int i = 1; i <= 10; i++) { int n = i; Engine.RegisterScene("Level" + n, () => Level(n)); }
		Engine.RegisterScene("Level80", () => Level(80));
		Engine.RegisterScene("world1", World);
		for (int t = 1; t <= 5; t++)
			for (int v = 1; v <= 3; v++) { string p = "flight" + t + v; Resources.Register(p, () => Aircraft(p)); }
	}

	// What JControlledCar, newsmoothfollow and the pause screen find by name, and the on-screen controls.
	static void Hud()
	{
		Obj("crashsound").AddComponent<AudioSource>();
		var land = Obj("landingsound").AddComponent<AudioSource>();
		land.playOnAwake = true;
		land.gameObject.AddComponent<landing>();
		Gui("tap", 0, 0, 1280, 720, z: 0);
		Gui("pause", 0.93f, 0.88f);
		Gui("helpPop", 0.2f, 1.1f);
		Gui("driver", 0, 0, z: 0.5f);
		var pause = Gui("pausescreen", 0, 0, 1280, 720, z: 2).gameObject;
		pause.AddComponent<pausescreen>();
		foreach (string b in new[] { "retry", "mute", "home", "mgames", "close" }) Gui(b, 0, 0, parent: pause, z: 3);
		var m = GameObject.Find("mute").AddComponent<mute>();
		m.muteTex = new Texture2D("soundoff"); m.unMuteTex = new Texture2D("soundon");
		Obj("Spotlight", 0, 20, 25);
		Obj("BackFire").AddComponent<Renderer>();
		var controls = Obj("NewPlayareabtns");
		var drive = Gui("drive", 0.86f, 0.05f, parent: controls);
		var brake = Gui("brake", 0.6f, 0.05f, parent: controls);
		Gui("steeringwheel", 0.02f, 0.03f, 250, 250, controls).gameObject.AddComponent<steerworking>();
		var lever = Gui("gearset", 0.25f, 0.05f, parent: controls);
		var gear = lever.gameObject.AddComponent<changetexture>();
		gear.gearset = lever; gear.gear = Obj("gearknob", 0.25f, 0.05f, 1.5f, controls);
		var mt = Obj("multitouch").AddComponent<multitouch>(); // stays active so the arrow keys always work
		mt.GDrivee = drive; mt.Gbrake = brake;
		// the parking spot ahead of w4 (z 25), its marker arrow and the direction arrow
		var dest = Box("Destination8", new Vector3(0, 0.05f, 25), new Vector3(6, 0.1f, 12));
		dest.gameObject.AddComponent<Renderer>(); dest.gameObject.AddComponent<destcolor>();
		Box("frontzone", new Vector3(0, 1.5f, 29.5f), new Vector3(6, 3, 4), trigger: true).gameObject.AddComponent<frontcheck>();
		Box("backzone", new Vector3(0, 1.5f, 20.5f), new Vector3(6, 3, 4), trigger: true).gameObject.AddComponent<backcheck>();
		var arrow = Obj("destarrow", 0, 6, 25);
		arrow.AddComponent<Renderer>(); arrow.AddComponent<arrowrotate>(); arrow.AddComponent<descarrowcolor>();
		var pop = Obj("pop", 0, 4, 25);
		pop.AddComponent<Renderer>(); pop.AddComponent<Pop>().StartAnimation = true;
		Obj("target", 0, 0, 25);
		Obj("directionarrow", 0, 8, 0).AddComponent<direction>();
	}

	// obstacles: behind w4 (under the approach, which passes over it), the lane walls, the end wall
	static readonly (string name, float x, float z, float w, float l)[] Obstacles =
	{
		("obstacle", 0, -20, 4, 2), ("obstacle", -8, 20, 2, 30), ("obstacle", 8, 20, 2, 30), ("HIT AERA", 0, 50, 16, 2),
	};

	static void Level(int n)
	{
		Hud();
		bool held = n == 80;
		Obj("Playerpos", 0, held ? 0 : 60, held ? 0 : -200);
		if (!held) { Obj("w1", 0, 50, -150); Obj("w2", 0, 20, -80); Obj("w3", 0, 0, -5); }
		Obj("w4");
		foreach (var o in Obstacles) Box(o.name, new Vector3(o.x, 1.5f, o.z), new Vector3(o.w, 3, o.l));
		MainCamera(new Vector3(0, 70, -240), new Vector3(10, 0, 0)).gameObject.AddComponent<newsmoothfollow>();
	}

	// world1: the aircraft placed at the start facing +z, the smooth camera, props and gates along -z
	// (the way the Up arrow drives); the gates are met in the order nr 0, 1, 3, 2; the barrel stands in gate 0, off the path.
	static void World()
	{
		Hud();
		Obj("Playerpos");
		var a = Aircraft(SelectedBikeDataFinal.selectedbike ?? "flight12");
		MainCamera(new Vector3(0, 10, 30), new Vector3(15, 180, 0)).gameObject.AddComponent<smooth>().player = a.transform;
		foreach (var p in new[] { ("crate", 0f, -15f), ("barrel", 5f, -30f) })
		{
			var g = Obj(p.Item1, p.Item2, 0, p.Item3);
			var c = g.AddComponent<BoxCollider>(); c.center = new Vector3(0, 1, 0); c.size = new Vector3(3, 2, 1);
			var rb = g.AddComponent<Rigidbody>(); rb.isKinematic = true; rb.mass = 40; rb.drag = 1;
			g.AddComponent<JCollateralDamage>();
		}
		var finish = Obj("finish").AddComponent<JFinish>();
		finish.who = a.rigidbody;
		int[] nrs = { 0, 1, 3, 2 };
		for (int i = 0; i < nrs.Length; i++)
		{
			var port = Box("port" + nrs[i], new Vector3(0, 2, -30 - 12 * i), new Vector3(14, 4, 2), trigger: true).gameObject.AddComponent<JPort>();
			port.finish = finish; port.nr = nrs[i];
		}
	}

	// The aircraft: body, driver seat, four wheels with their meshes, nose and tail colliders, dashboard.
	static GameObject Aircraft(string name)
	{
		var root = new GameObject(name);
		var body = root.AddComponent<Rigidbody>();
		body.mass = 20; body.useGravity = false;
		var car = root.AddComponent<JControlledCar>();
		root.AddComponent<waypoints>();
		root.AddComponent<JFlipBack>();
		Obj("truck", 0, 1, 0, root).AddComponent<Renderer>();
		Obj("Driverposition", 0, 2.5f, 2, root);
		car.wheels = new JCar.WheelData[4];
		for (int i = 0; i < 4; i++)
		{
			float x = i % 2 == 0 ? -1.5f : 1.5f, z = i < 2 ? 3 : -3;
			var wc = Obj("wheel" + i, x, 0.5f, z, root).AddComponent<WheelCollider>();
			wc.radius = 0.5f;
			car.wheels[i] = new JCar.WheelData { col = wc };
			var mesh = Obj("wheelmesh" + i, x, 0.5f, z, root);
			mesh.AddComponent<Renderer>();
			mesh.AddComponent<wheelalign>().corresponding = wc;
		}
		Box("front", new Vector3(0, 1.5f, 4.5f), new Vector3(2, 1, 1), root);
		Box("back", new Vector3(0, 1.5f, -4.5f), new Vector3(2, 1, 1), root);
		var dash = Obj("dashboard", 0, 2, 2.5f, root);
		Obj("rpmneedle", -0.6f, 2, 2.5f, dash).AddComponent<JDisplayRPM>().car = car;
		Obj("gearneedle", -0.3f, 2, 2.5f, dash).AddComponent<JDisplayGear>().car = car;
		Obj("modeneedle", 0, 2, 2.5f, dash).AddComponent<JDisplayGearMode>().car = car;
		Obj("driveneedle", 0.3f, 2, 2.5f, dash).AddComponent<JDisplayDrive>().car = car;
		var speed = Obj("speedneedle", 0.6f, 2, 2.5f, dash).AddComponent<JDisplaySpeed>();
		speed.car = car;
		speed.dials = new Transform[3];
		for (int i = 0; i < 3; i++) speed.dials[i] = Obj("odometer" + i, 0.5f + 0.1f * i, 1.8f, 2.5f, dash).transform;
		return root;
	}
}
