/*
 * Drives the menu scenes through the shared Host harness. Host.Start loads a scene, and Host.Do
 * replays commands: frame steps, taps, holds at a screen point, scene loads and sent messages. The
 * assertions then read scene objects, static fields, PlayerPrefs and the Host.Calls log of
 * platform calls. Static fields such as menu.showedtimes, Rotate.clickcount,
 * LoadingFinal.levelName and SelectedBikeDataFinal.selectedbike keep their values across scene
 * loads within a test, so several tests set them before acting or check them after a load.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 1 to 5 and 7: splash, main menu, loading, truck, aircraft and level-row choice.</summary>
public class MenuTests
{
	/// <summary>
	/// After 50 frames one dot shows, the next frame adds a second, and 25 more add a third, while
	/// both logos are still fully transparent.
	/// </summary>
	[Fact]
	public void SplashCyclesTheDotsSpinsAndFades()
	{
		Host.Start("splash");
		var text = Host.Obj("loadingtext").GetComponent<TextMesh>();
		Host.Do("frames 50");
		Assert.Equal("Loading.", text.text);
		Host.Do("frames 1");
		Assert.Equal("Loading..", text.text);
		Host.Do("frames 25");
		Assert.Equal("Loading...", text.text);
		Assert.Equal(0, Host.Obj("plystore").guiTexture.color.a);
		Assert.Equal(0, Host.Obj("timuzlogo").guiTexture.color.a);
		// at 2.0 s the dot that would make 11 characters resets the text
		Host.Do("frames 25");
		Assert.Equal("Loading.", text.text);
		// A rotation of -3 * 101 = -303 degrees is reported by eulerAngles as 360 - 303 = 57,
		// checked to two decimals.
		Assert.Equal(360 - 3 * 101, Host.Obj("loader").transform.eulerAngles.z, 2);
		Host.Do("frames 110");
		// After 110 more frames the logo alpha has reached 1, checked to three decimals.
		Assert.Equal(1, Host.Obj("timuzlogo").guiTexture.color.a, 3);
	}

	[Fact]
	public void MenuButtonsSlideInAndLeadOn()
	{
		Host.Start("Menu");
		Host.Do("frames 1");
		Assert.Equal(1, menu.showedtimes);
		// Expected inset width is 1280 / 4.75 ≈ 269.47; the height is integer division, 1280 / 15
		// = 85.
		Assert.Equal(new Rect(0, 0, 1280 / 4.75f, 1280 / 15), Host.Obj("PlayBtn").guiTexture.pixelInset);
		Host.Do("frames 150");
		Assert.Equal(0.34f, Host.Obj("PlayBtn").transform.position.y, 4);
		// Each hold at the top right logs exactly one platform call, in tap order.
		Host.Do("hold 1080 70 1", "hold 980 70 1");
		Assert.Equal("ShowLeaderBoard(leaderboard-placeholder)\nShowAchievements()", Host.Calls);
		Host.Do("hold 600 140 1");
		Assert.Equal("settingsnew", Host.Scene);
		// Before each later hold the test reloads Menu and waits 150 frames, so the buttons have
		// slid back into place.
		Host.Do("load Menu", "frames 150", "hold 600 220 1");
		Assert.Equal("Store", Host.Scene);
		Host.Do("load Menu", "frames 150", "hold 600 300 1");
		// Play goes through the Loading scene: levelName is set at once, and three frames later
		// TruckSelection is active.
		Assert.Equal("TruckSelection", LoadingFinal.levelName);
		Assert.Equal("Loading", Host.Scene);
		Host.Do("frames 3");
		Assert.Equal("TruckSelection", Host.Scene);
		// showedtimes counts Menu loads: the start plus the two "load Menu" commands make 3.
		Assert.Equal(3, menu.showedtimes);
	}

	[Fact]
	public void SignInShowsTheSignedInTextureNowAndOnTheNextLoad()
	{
		Host.Start("Menu");
		Host.Do("frames 1");
		Assert.Equal("Google", Host.Obj("Google").guiTexture.texture.name);
		// The texture is still the signed-in one after reloading Menu, because isSignG is static
		// and survives the load.
		Host.Do("send menu authenticationSucceededEvent ok");
		Assert.True(GSConfig.isSignG);
		Assert.Equal("GsignedIn", Host.Obj("Google").guiTexture.texture.name);
		Host.Do("load Menu", "frames 1");
		Assert.Equal("GsignedIn", Host.Obj("Google").guiTexture.texture.name);
	}

	[Fact]
	public void LoadingSizesFadesAndLoadsTheNamedScene()
	{
		Host.Start("Menu");
		// The width is set before loading, so bg is 800 wide and pagebg is centred at -400, -360.
		Screen.width = 800;
		// With levelName "nowhere" the scene is still LoadingFinal after 80 frames; once it is set
		// to Store, Store is active two frames later.
		LoadingFinal.levelName = "nowhere";
		Host.Do("load LoadingFinal", "frames 80");
		Assert.Equal("LoadingFinal", Host.Scene);
		Assert.Equal(0.3f, Host.Obj("title").guiTexture.color.a, 3);
		Assert.Equal(new Rect(0, 0, 800, 720), Host.Obj("bg").guiTexture.pixelInset);
		Assert.Equal(new Rect(-80, -20, 160, 40), Host.Obj("tip").guiTexture.pixelInset);
		Assert.Equal(new Rect(-400, -360, 800, 720), Host.Obj("pagebg").guiTexture.pixelInset);
		LoadingFinal.levelName = "Store";
		Host.Do("frames 2");
		Assert.Equal("Store", Host.Scene);
	}

	[Fact]
	public void TruckPreviewAndChoice()
	{
		Host.Start("TruckSelection");
		// A hold at y 420 shows truck3 and hides truck1; a hold at y 600 reverses that.
		Host.Do("hold 1150 420 2");
		Assert.False(Host.Obj("truck1").activeSelf);
		Assert.True(Host.Obj("truck3").activeSelf);
		Host.Do("hold 1150 600 2");
		Assert.True(Host.Obj("truck1").activeSelf);
		Assert.False(Host.Obj("truck3").activeSelf);
		// The tap sets flight3 and passes through Loading to world1 within three frames.
		Host.Do("tap 796 360");
		Assert.Equal("flight3", flightselection.selectedflight);
		Assert.Equal("Loading", Host.Scene);
		Host.Do("frames 3");
		Assert.Equal("world1", Host.Scene);
	}

	[Fact]
	public void AircraftVariantsTiersAndChoice()
	{
		Host.Start("nMenu");
		// Each top tab switches the shown variant of every aircraft: x 560 gives flight1.3 and
		// flight2.2, x 690 gives flight1.2 and flight2.3, x 430 gives flight1.1.
		Host.Do("tap 560 60");
		Assert.True(Host.Obj("flight1.3").activeSelf);
		Assert.True(Host.Obj("flight2.2").activeSelf);
		Assert.False(Host.Obj("flight3.3").activeSelf);
		Host.Do("tap 690 60");
		Assert.True(Host.Obj("flight1.2").activeSelf);
		Assert.True(Host.Obj("flight2.3").activeSelf);
		Host.Do("tap 430 60");
		Assert.True(Host.Obj("flight1.1").activeSelf);
		Assert.False(Host.Obj("flight1.2").activeSelf);
		// After the right arrow and 110 frames, clickcount is 1 and the row has moved, putting
		// flight2ug at x 0 and flight1ug at 30.
		Host.Do("tap 1180 370", "frames 110");
		Assert.Equal(1, Rotate.clickcount);
		Assert.Equal(new Vector3(0, 0, 10), Host.Obj("flight2ug").transform.position);
		Assert.Equal(new Vector3(30, 0, 10), Host.Obj("flight1ug").transform.position);
		// The bottom tap swaps in the name and details textures of the aircraft now in front.
		Host.Do("tap 640 650");
		Assert.Equal("flightnames/f21name", Host.Obj("flightname").guiTexture.texture.name);
		Assert.Equal("flightnames/f21details", Host.Obj("flightdetails").guiTexture.texture.name);
		// Moving back left and tapping the centre picks flight11 and leads to nLevelselection by
		// way of LoadingFinal.
		Host.Do("tap 185 370", "frames 110", "tap 640 360");
		Assert.Equal("flight11", SelectedBikeDataFinal.selectedbike);
		Assert.Equal("nLevelselection", LoadingFinal.levelName);
		Assert.Equal("LoadingFinal", Host.Scene);
	}

	[Fact]
	public void LockedTierShowsItsNoticeAndIgnoresTaps()
	{
		Host.Start("nMenu");
		// With 1 unlocked, two right moves (clickcount 2) reach the third aircraft; its lock and
		// complete notices show, and the centre tap selects nothing and stays in nMenu.
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 1);
		Host.Do("tap 1180 370", "frames 110", "tap 1180 370", "frames 110", "tap 640 360");
		Assert.Equal(2, Rotate.clickcount);
		Assert.True(Host.Obj("lock3").activeSelf);
		Assert.True(Host.Obj("complete3").activeSelf);
		Assert.Equal("flightnames/f31name", Host.Obj("flightname").guiTexture.texture.name);
		Assert.Null(SelectedBikeDataFinal.selectedbike);
		Assert.Equal("nMenu", Host.Scene);
		// at exactly 3 the tier is still locked, and its notice shows
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 3);
		Host.Do("tap 640 360");
		Assert.True(Host.Obj("lock3").activeSelf);
		Assert.Null(SelectedBikeDataFinal.selectedbike);
		// With 4 unlocked the same tab and tap pick flight33, so this tier needs more than 3.
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 4);
		Host.Do("tap 560 60", "tap 640 360");
		Assert.Equal("flight33", SelectedBikeDataFinal.selectedbike);
	}

	[Fact]
	public void AfterNextTheAircraftTapLoadsTheNextLevelAtOnce()
	{
		Host.Start("nMenu");
		// With the flag set, the centre tap loads Level2 directly from nextlevel and clears the
		// flag.
		SelectedBikeDataFinal.cameFromLevelCompeter = true;
		LevelFinal.nextlevel = 2;
		Host.Do("tap 640 360");
		Assert.Equal("Level2", Host.Scene);
		Assert.False(SelectedBikeDataFinal.cameFromLevelCompeter);
	}

	[Fact]
	public void LevelRowUnlocksAndMoves()
	{
		// After DeleteAll, Level2 has no texture; with 3 unlocked, Level3 gets "unlock" and Level4
		// stays blank, and the reload resets clickcount from 2 to 0.
		PlayerPrefs.DeleteAll();
		Host.Start("Levelselection");
		Assert.Null(Host.Obj("Level2").renderer.material.mainTexture);
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 3);
		Rotate.clickcount = 2;
		Host.Do("load Levelselection", "frames 1");
		Assert.Equal(0, Rotate.clickcount);
		Assert.Equal("unlock", Host.Obj("Level3").renderer.material.mainTexture.name);
		Assert.Null(Host.Obj("Level4").renderer.material.mainTexture);
		// Each right tap moves Trucks 50 to the left within 10 frames: two taps reach -100, and
		// one left tap returns it to -50.
		Host.Do("tap 1139 111", "frames 10", "tap 1139 111", "frames 10");
		Assert.Equal(-100, Host.Obj("Trucks").transform.position.x, 3);
		Host.Do("tap 141 111", "frames 10");
		Assert.Equal(-50, Host.Obj("Trucks").transform.position.x, 3);
		// the GUI arrows only with MenuFinal.check 1
		Host.Do("tap 1180 370");
		// movecounts is 1 here and rises to 2 only after check is set to 1 and the arrow is tapped
		// again.
		Assert.Equal(1, Levelselection.movecounts);
		MenuFinal.check = 1;
		Host.Do("tap 1180 370");
		Assert.Equal(2, Levelselection.movecounts);
	}
}
