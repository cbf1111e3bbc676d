// The host's scenes: the named objects the scripts find, their components and inspector references.
// No scene files; positions of GUITextures are in 0..1 of the screen, pixel sizes at 1280 x 720.
using System;
using UnityEngine;

public static partial class Scenes
{
	public static void RegisterAll()
	{
		Engine.RegisterScene("splash", Splash);
		Engine.RegisterScene("Menu", Menu);
		Engine.RegisterScene("Loading", Loading);
		Engine.RegisterScene("LoadingFinal", Loading);
		Engine.RegisterScene("TruckSelection", TruckSelection);
		Engine.RegisterScene("nMenu", NMenu);
		Engine.RegisterScene("Levelselection", NMenu);
		Engine.RegisterScene("settingsnew", () => { });
		Engine.RegisterScene("Store", () => { });
		RegisterLevels();
		RegisterPages();
	}

	static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	/// <summary>A GUITexture at (x, y) of the screen with an inset of w x h pixels from there.</summary>
	static GUITexture Gui(string name, float x, float y, float w = 100, float h = 50, GameObject parent = null, float z = 1, string tag = null)
	{
		var t = Obj(name, x, y, z, parent).AddComponent<GUITexture>();
		t.pixelInset = new Rect(0, 0, w, h);
		t.texture = new Texture2D(name);
		if (tag != null) t.gameObject.tag = tag;
		return t;
	}

	static BoxCollider Box(string name, Vector3 position, Vector3 size, GameObject parent = null, bool trigger = false)
	{
		var c = Obj(name, position.x, position.y, position.z, parent).AddComponent<BoxCollider>();
		c.size = size;
		c.isTrigger = trigger;
		return c;
	}

	static Camera MainCamera(Vector3 position, Vector3 euler)
	{
		var g = Obj("MainCamera", position.x, position.y, position.z);
		g.tag = "MainCamera";
		g.transform.rotation = Quaternion.Euler(euler);
		return g.AddComponent<Camera>();
	}

	static void Splash()
	{
		var loader = Obj("loader").AddComponent<BribeviaLoading>();
		loader.loadingTxt = Obj("loadingtext", 0.5f, 0.2f).AddComponent<TextMesh>();
		loader.plystore = Gui("plystore", 0.4f, 0.4f, 256, 128).gameObject;
		loader.timuzlogo = Gui("timuzlogo", 0.4f, 0.6f, 256, 128).gameObject;
	}

	static void Menu()
	{
		Obj("menu").AddComponent<menu>().GsignedIn = new Texture2D("GsignedIn");
		Gui("MenuBg", 0, 0, z: 0);
		// x of menu's _...Pos fields; the tweens bring y in from below the screen
		foreach (var (name, x) in new[] { ("Title", 0.15f), ("PlayBtn", 0.4f), ("SettingsBtn", 0.4f), ("rateUs", 0.7f), ("store", 0.4f),
			("lBoard", 0.82f), ("Achivements", 0.74f), ("Google", 0.71f), ("mgames", 0.4f), ("box", 0.4f) })
			Gui(name, x, -0.3f);
	}

	static void Loading()
	{
		Obj("loader").AddComponent<LoadingFinal>();
		Gui("bg", 0, 0, z: 0);
		Gui("loading", 0.42f, 0.1f);
		Gui("title", 0.33f, 0.6f);
		var page = Obj("page");
		page.AddComponent<loadpage>().pagload = page;
		Gui("pagebg", 0.5f, 0.5f, 1280, 720, page, 0, "bg");
		Gui("tip", 0.5f, 0.3f, 256, 64, page);
	}

	static void TruckSelection()
	{
		MainCamera(Vector3.zero, Vector3.zero);
		Obj("selection").AddComponent<flightselection>();
		foreach (var (name, x, y) in new[] { ("f1", 0.85f, 0.75f), ("f2", 0.85f, 0.5f), ("f3", 0.85f, 0.25f), ("f4", 0.85f, 0), ("f5", 0.7f, 0) })
			Gui(name, x, y);
		Obj("truck1", -5, 0, 20).AddComponent<Renderer>();
		Obj("truck3", 5, 0, 20).AddComponent<Renderer>();
		// taps at (484, 360) and (796, 360)
		Box("flight1", new Vector3(-5, 0, 20), new Vector3(4, 4, 4));
		Box("flight3", new Vector3(5, 0, 20), new Vector3(4, 4, 4));
	}

	/// <summary>The aircraft carousel (SelectedBikeDataFinal, Rotate) with the 3D level row of Levelselection.</summary>
	static void NMenu()
	{
		var cam = MainCamera(Vector3.zero, Vector3.zero);
		Obj("MenuFinal").AddComponent<MenuFinal>();
		Obj("bikedata").AddComponent<SelectedBikeDataFinal>().cam = cam;
		Obj("rotate").AddComponent<Rotate>();
		Obj("startPos", 30, 0, 10);
		Obj("middlePos", 0, 0, 10);
		Obj("endPos", -30, 0, 10);
		// tier N at the middle (N = 1) or waiting at startPos; the middle is at (640, 360)
		for (int n = 1; n <= 5; n++)
		{
			var tier = Obj("flight" + n + "ug", n == 1 ? 0 : 30, 0, 10);
			for (int m = 1; m <= 3; m++)
			{
				var plane = Obj("flight" + n + "." + m, tier.transform.position.x, 0, 10, tier);
				plane.AddComponent<Renderer>();
				Box("flight" + n + m, plane.transform.position, new Vector3(4, 2, 4), plane);
			}
		}
		foreach (var (name, x, y) in new[] { ("flightname", 0.05f, 0.85f), ("flightdetails", 0.05f, 0.45f), ("fbshare", 0.8f, 0.6f),
			("lock3", 0.48f, 0.62f), ("lock4", 0.48f, 0.62f), ("lock5", 0.48f, 0.62f), ("complete3", 0.3f, 0.88f), ("complete6", 0.3f, 0.88f), ("complete9", 0.3f, 0.88f),
			("f11", 0.3f, 0.05f), ("f12", 0.4f, 0.05f), ("f13", 0.5f, 0.05f) })
			Gui(name, x, y, 100, 60);
		// the 3D level row: nxt at (1139, 111), prev at (141, 111)
		var row = Obj("Trucks", 0, 10, 60);
		Obj("levelrow").AddComponent<Levelselection>().Trucks = row;
		for (int i = 1; i <= 10; i++) Obj("Level" + i, i * 50, 10, 60, row).AddComponent<Renderer>();
		Box("nxt", new Vector3(8, -4, 10), new Vector3(2, 2, 2));
		Box("prev", new Vector3(-8, -4, 10), new Vector3(2, 2, 2));
	}
}
