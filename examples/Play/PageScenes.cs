// The end pages (scene "Levels", LevelFinal) and the level choice (scene "nLevelselection", newlevelselection).
// Tables: GUITextures "name x y w h [parent]" (x, y in 0..1 of the screen, world position; the design inset w x h is
// centred and rescaled by the script; names starting "bg" get the bg tag, "moregames" ones moregamesBtn), and
// position objects "x y name..." (each name also fills the script's inspector field of that name, if any).
// Everything that slides starts off screen; the x, y given are where it starts.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Both page scenes share one layout builder, Page, which is fed by the text tables below.
	/// </summary>
	static void RegisterPages()
	{
		Engine.RegisterScene("Levels", LevelsPages);
		Engine.RegisterScene("nLevelselection", LevelChoice);
	}

	/// <summary>
	/// One GUITexture per row, at z 1 under the page root unless a sixth word names a parent. That
	/// parent is looked up with GameObject.Find while the row is built, so it must appear on an
	/// earlier row, as forlevelcomplete does before fbbtn_lc.
	/// </summary>
	const string LevelsGui = @"
bg 0.5 0.5 1280 720
forlevelfail 1.5 0.55 900 420
forlevelcomplete 1.5 0.55 900 420
forgamewin 1.5 0.55 900 420
upstrip_lf 0.5 1.2 1280 100
downstrip_lf 0.5 -0.2 1280 100
replay_lf 0.3 -0.2 128 64
homebtn_lf 0.5 -0.2 128 64
moregamesbtn_lf 0.7 -0.2 128 64
upstrip_lc 0.5 1.2 1280 100
downstrip_lc 0.5 -0.2 1280 100
replay_lc 0.2 -0.2 128 64
homebtn_lc 0.4 -0.2 128 64
nextbtn_lc 0.6 -0.2 128 64
moregamesbtn_lc 0.8 -0.2 128 64
1stars -0.5 0.75 256 80
2stars -0.5 0.75 256 80
3stars -0.5 0.75 256 80
fbbtn_lc 1.35 0.35 100 64 forlevelcomplete
achievement_lc 1.5 0.35 100 64 forlevelcomplete
leaderboard_lc 1.65 0.35 100 64 forlevelcomplete
upstrip 0.5 1.2 1280 100
downstrip 0.5 -0.2 1280 100
home_gw 0.35 -0.2 128 64
moregames-gw 0.65 -0.2 128 64
stars1 -0.5 0.75 256 80
stars2 -0.5 0.75 256 80
stars3 -0.5 0.75 256 80
fbbtn_gclc 1.35 0.35 100 64 forgamewin
achievement_gc 1.5 0.35 100 64 forgamewin
leaderboard_gc 1.65 0.35 100 64 forgamewin";

	/// <summary>
	/// Each row is x y followed by any number of names, and every name becomes its own empty object
	/// at that point, so levelfailmainpos and lcmainposforlevels are separate objects in the same
	/// place.
	/// </summary>
	const string LevelsPos = @"
0.5 0.55 levelfailmainpos lcmainposforlevels mainposforgamewin pagesmainposs
1.5 0.55 levelfailrightpos lcrightposforlevels rightposforgamewin pagesrightposs
-0.5 0.55 pagesleftposs
0.5 0.2 levelfailbuttonsmainpos lcbuttonsmainpos gamewinbuttonsmainpos
0.5 -0.2 levelfailbuttonsdownpos lcbuttonsdownpos gamewinbuttonsdownpos levelfaildownstripdownpos lcdownstripdownpos gwdownstripdownpos
0.5 0.07 levelfaildownstripmainpos lcdownstripmainpos gwdownstripmainpos
0.5 0.93 levelfailupstripmainpos lcupstripmainpos gwupstripmainpos
0.5 1.2 levelfailupstripuppos lcupstripuppos gwupstripuppos
0.5 0.75 lcstarsmainpos gamewinstarsmainpos
-0.5 0.75 lcstarsleftpos gamewinstarsleftpos";

	/// <summary>
	/// Level2 to Level10 must stay in this table, because LevelChoice looks them up by name and
	/// uses the result directly.
	/// </summary>
	const string ChoiceGui = @"
bg 1.5 0.5 1280 720
upstrip 0.5 1.2 1280 100
downstrip 0.5 -0.2 1280 100
backbtn_ls 0.1 -0.2 128 64
moregamesbtn_ls 0.9 -0.2 128 64
prevbtn_ls 0.06 0.5 96 96
nextbtn_ls 0.94 0.5 96 96
f1 0.5 0.5 1100 420
f2 1.5 0.5 1100 420
f3 1.5 0.5 1100 420
Level1 0.2 0.5 160 160 f1
Level2 0.4 0.5 160 160 f1
Level3 0.6 0.5 160 160 f1
Level4 0.8 0.5 160 160 f1
Level5 1.2 0.5 160 160 f2
Level6 1.4 0.5 160 160 f2
Level7 1.6 0.5 160 160 f2
Level8 1.8 0.5 160 160 f2
Level9 1.4 0.5 160 160 f3
Level10 1.6 0.5 160 160 f3";

	const string ChoicePos = @"
0.5 0.5 mainpos prevmainpos levelselectionbgmainpos
-0.5 0.5 leftpos
1.5 0.5 rightpos levelselectionbgrightpos
0.5 0.93 upstripmainpos
0.5 1.2 upstripupos
0.5 0.07 downstripmainpos
0.5 -0.2 downstripdownpos
0.5 0.12 buttonsmainpos
0.5 -0.2 buttonsdownpos";

	static void LevelsPages()
	{
		var cam = MainCamera(new Vector3(0, 1, -10), Vector3.zero);
		var root = Obj("LevelFinal");
		var lf = root.AddComponent<LevelFinal>();
		Page(root, lf, LevelsGui, LevelsPos);
		lf.cam = cam;
		// These pages only exist once Page has built the table, so the lookups must come after it.
		lf.levelfailpage = GameObject.Find("forlevelfail");
		lf.levelcompletepage = GameObject.Find("forlevelcomplete");
		lf.gamewinpage = GameObject.Find("forgamewin");
		Obj("levelfailsounds").AddComponent<AudioSource>();
		Obj("levelcompletesounds").AddComponent<AudioSource>();
	}

	static void LevelChoice()
	{
		var cam = MainCamera(new Vector3(0, 1, -10), Vector3.zero);
		var root = Obj("levelselection");
		var ls = root.AddComponent<newlevelselection>();
		Page(root, ls, ChoiceGui, ChoicePos);
		// Level1 gets no lock. Each other button gets one at its own position, parented to it and
		// at z 2, so it sits above the buttons' z 1.
		for (int i = 2; i <= 10; i++)
		{
			var b = GameObject.Find("Level" + i).transform.position;
			Gui("lock" + i, b.x, b.y, 64, 64, GameObject.Find("Level" + i), 2);
		}
		ls.cam = cam;
		ls.levelselection = root;
	}

	/// <summary>
	/// Parsing uses the invariant culture, so "0.55" reads the same under a comma-decimal culture.
	/// </summary>
	static float P(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static void Page(GameObject root, MonoBehaviour script, string gui, string pos)
	{
		foreach (var w in Rows(gui))
		{
			// A parent name that GameObject.Find misses yields null, and the GUITexture is then
			// created at top level rather than under root.
			var t = Gui(w[0], P(w[1]), P(w[2]), P(w[3]), P(w[4]), w.Length > 5 ? GameObject.Find(w[5]) : root, 1, w[0].StartsWith("bg") ? "bg" : null);
			// The prefix test covers both the moregamesbtn_ names and moregames-gw.
			if (w[0].StartsWith("moregames")) t.gameObject.AddComponent<moregamesBtn>();
		}
		foreach (var w in Rows(pos))
			foreach (var n in w.Skip(2))
			{
				var g = Obj(n, P(w[0]), P(w[1]));
				// Only a public field of exactly that name and of type GameObject is filled; other
				// names still get their object, but nothing refers to it.
				var f = script.GetType().GetField(n);
				if (f != null && f.FieldType == typeof(GameObject)) f.SetValue(script, g);
			}
	}

	static string[][] Rows(string table)
	{
		// The verbatim tables begin with a line break, so their first line is empty; that line and
		// any other blank line are dropped by the Length filter.
		return table.Split('\n').Select(l => l.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries)).Where(w => w.Length > 0).ToArray();
	}
}
