/*
 * Tests level choice, the fail, complete and game-win pages, and the more-games button with the
 * same Host harness. EndPage loads Levels, sets the static result fields of JControlledCar, and
 * runs frames until the result page has shown. The tests then tap its buttons and read Host.Calls,
 * PlayerPrefs, Engine.Labels and scene statics. The rating cases pin stars to the time, add points
 * per star count, and raise LevelsUnlocked to the next level without ever lowering it.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 6, 12 and 14: level choice, end pages, more games; the rating and unlock rules.</summary>
public class PageTests
{
	/// <summary>
	/// In these tests sceen 1 gives the fail page, 2 the complete page and 3 the game-win page; 130
	/// frames is the default wait.
	/// </summary>
	static void EndPage(int sceen, int level, float seconds, int frames = 130)
	{
		Host.Start("Levels");
		JControlledCar.sceen = sceen;
		JControlledCar.currentlevel = level;
		JControlledCar.timeseconds = seconds;
		Host.Do("frames " + frames);
	}

	[Fact]
	public void LevelChoicePagesLocksAndLevels()
	{
		PlayerPrefs.DeleteAll();
		Host.Start("nLevelselection");
		// With 2 unlocked, lock2 is off and lock3 on; the LevelSelection ad has been requested
		// after 60 frames.
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 2);
		Host.Do("frames 60");
		Assert.Equal("ShowAd(LevelSelection)", Host.Calls);
		Assert.False(Host.Obj("lock2").activeSelf);
		Assert.True(Host.Obj("lock3").activeSelf);
		// Each right tap shifts the pages one unit within 80 frames, so two taps put f2 at -0.5
		// and f3 at the centre, 0.5; each left tap moves them back one unit.
		Host.Do("tap 1203 360", "frames 80", "tap 1203 360", "frames 80");
		Assert.Equal(-0.5f, Host.Obj("f2").transform.position.x, 3);
		Assert.Equal(0.5f, Host.Obj("f3").transform.position.x, 3);
		Host.Do("tap 77 360", "frames 80");
		Assert.Equal(1.5f, Host.Obj("f3").transform.position.x, 3);
		Assert.Equal(0.5f, Host.Obj("f2").transform.position.x, 3);
		Host.Do("tap 77 360", "frames 80");
		Assert.Equal(0.5f, Host.Obj("f1").transform.position.x, 3);
		// Level3 is locked at 2
		Host.Do("tap 768 360");
		Assert.Equal("nLevelselection", Host.Scene);
		// Level1's slot sets levelName and loads LoadingFinal.
		Host.Do("tap 256 360");
		Assert.Equal("Level1", LoadingFinal.levelName);
		Assert.Equal("LoadingFinal", Host.Scene);
	}

	[Fact]
	public void LevelChoiceBackAndNoTapsUnderTheWebview()
	{
		Host.Start("nLevelselection");
		Host.Do("frames 60");
		// While the webview flag is set, level, back and arrow taps are all ignored, so f1 stays
		// at 0.5.
		BribeviaAdsManager.Instance.IsShowingWebview = true;
		Host.Do("tap 256 360", "tap 128 86", "tap 1203 360", "frames 60");
		Assert.Equal("nLevelselection", Host.Scene);
		Assert.Equal(0.5f, Host.Obj("f1").transform.position.x, 3);
		BribeviaAdsManager.Instance.IsShowingWebview = false;
		// Back sets check 1 and reaches nMenu through LoadingFinal two frames later.
		Host.Do("tap 128 86");
		Assert.Equal(1, MenuFinal.check);
		Assert.Equal("nMenu", LoadingFinal.levelName);
		Host.Do("frames 2");
		Assert.Equal("nMenu", Host.Scene);
	}

	[Fact]
	public void FailPageSlidesInAndLeadsOn()
	{
		// At 85 frames the fail sound plays but the ad is not yet requested; it is logged on the
		// next frame.
		EndPage(1, 4, 0, 85);
		Assert.True(Host.Obj("levelfailsounds").audio.isPlaying);
		Assert.False(Host.Obj("levelcompletesounds").audio.isPlaying);
		Assert.DoesNotContain("ShowAd(LevelFail)", Host.Calls);
		Host.Do("frames 1");
		Assert.Contains("ShowAd(LevelFail)", Host.Calls);
		Host.Do("frames 50");
		Assert.Equal(0.5f, Host.Obj("forlevelfail").transform.position.x, 3);
		Assert.Equal(0.2f, Host.Obj("moregamesbtn_lf").transform.position.y, 3);
		Assert.Equal(1.5f, Host.Obj("forlevelcomplete").transform.position.x, 3);
		// Replay sets levelName to "LEVEL" plus the level number and clears islanded.
		waypoints.islanded = true;
		Host.Do("tap 384 144");
		Assert.Equal("LEVEL4", LoadingFinal.levelName);
		Assert.False(waypoints.islanded);
		Assert.Equal("LoadingFinal", Host.Scene);
		EndPage(1, 4, 0);
		// Home from the fail page sets check 3 and lands on nMenu directly.
		Host.Do("tap 640 144");
		Assert.Equal(3, MenuFinal.check);
		Assert.Equal("nMenu", Host.Scene);
	}

	[Fact]
	public void CompletePageRatesScoresUnlocksAndSubmits()
	{
		// A time of -35 earns 3 stars and 500 points, completing level 4 raises the unlocks to 5,
		// and both labels read 500.
		EndPage(2, 4, -35, 100);
		Assert.True(Host.Obj("levelcompletesounds").audio.isPlaying);
		Assert.True(Host.Obj("3stars").activeSelf);
		Assert.False(Host.Obj("2stars").activeSelf);
		Assert.Equal(500, PlayerPrefs.GetInt(gameEnum.Score));
		Assert.Equal(5, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Assert.Equal("GSConfig.checkAchievments()\nSubmitScore(leaderboard-placeholder, 500)", Host.Calls);
		Assert.Equal(new[] { "500", "500" }, Engine.Labels);
		Assert.DoesNotContain("ShowAd", Host.Calls);
		Host.Do("frames 1");
		Assert.EndsWith("ShowAd(LevelComplete)", Host.Calls);
		// The three buttons at y 252 log the share, achievements and leaderboard calls in that
		// order.
		Host.Do("frames 60", "tap 448 252", "tap 640 252", "tap 832 252");
		Assert.EndsWith("FBShare()\nShowAchievements()\nShowLeaderBoard(leaderboard-placeholder)", Host.Calls);
		// Next stores nextlevel 5 and sets the flag that makes the aircraft tap in nMenu load that
		// level directly.
		Host.Do("tap 768 144");
		Assert.Equal(5, LevelFinal.nextlevel);
		Assert.True(SelectedBikeDataFinal.cameFromLevelCompeter);
		Assert.Equal(1, MenuFinal.check);
		Assert.Equal("nMenu", LoadingFinal.levelName);
		Assert.Equal("LoadingFinal", Host.Scene);
	}

	[Fact]
	public void RatingThresholdsAccumulateAndNeverLowerTheUnlocks()
	{
		PlayerPrefs.DeleteAll();
		// A time of 40 gives 3 stars (+500), -130 gives 2 (+200) and 130.5 gives 1 (+100); the
		// unlocks preset at 8 stay 8 after level 2 is completed.
		foreach (var (seconds, stars, total) in new[] { (40f, "3stars", 500), (-130f, "2stars", 700), (130.5f, "1stars", 800) })
		{
			Host.Start("Levels");
			// Preset score is the total minus the award, e.g. 700 - 200 = 500 for 2 stars, so the
			// page must add exactly 200.
			PlayerPrefs.SetInt(gameEnum.Score, total - (stars == "3stars" ? 500 : stars == "2stars" ? 200 : 100));
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 8);
			JControlledCar.sceen = 2;
			JControlledCar.currentlevel = 2;
			JControlledCar.timeseconds = seconds;
			Host.Do("frames 1");
			Assert.True(Host.Obj(stars).activeSelf, stars + " at " + seconds);
			Assert.Equal(total, PlayerPrefs.GetInt(gameEnum.Score));
			Assert.Equal(8, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		}
	}

	[Fact]
	public void CompletePageHomeReplayAndWebview()
	{
		EndPage(2, 2, 100);
		// Under the webview, home and replay do nothing; once it is cleared replay sets LEVEL2,
		// and on a fresh page home sets check 2.
		BribeviaAdsManager.Instance.IsShowingWebview = true;
		Host.Do("tap 512 144", "tap 256 144");
		Assert.Equal("Levels", Host.Scene);
		BribeviaAdsManager.Instance.IsShowingWebview = false;
		Host.Do("tap 256 144");
		Assert.Equal("LEVEL2", LoadingFinal.levelName);
		EndPage(2, 2, 100);
		Host.Do("tap 512 144");
		Assert.Equal(2, MenuFinal.check);
		Assert.Equal("nMenu", Host.Scene);
	}

	[Fact]
	public void GameWinPage()
	{
		// After level 10 the win page plays the complete sound and centres forgamewin; home sets
		// check 3.
		EndPage(3, 10, 0);
		Assert.True(Host.Obj("levelcompletesounds").audio.isPlaying);
		Assert.Equal(0.5f, Host.Obj("forgamewin").transform.position.x, 3);
		Host.Do("tap 640 252");
		Assert.EndsWith("ShowAchievements()", Host.Calls);
		Host.Do("tap 448 144");
		Assert.Equal(3, MenuFinal.check);
		Assert.Equal("nMenu", Host.Scene);
	}

	[Fact]
	public void MoreGamesAppendsTheNewName()
	{
		Host.Start("nLevelselection");
		// The first tap stores "_" as oldgames and "newgms" as newgamename, sets the button
		// texture "m" and logs ShowMoreGames; the second tap appends the name, giving "__newgms".
		Host.Do("frames 60", "tap 1152 86");
		Assert.Equal("_", PlayerPrefs.GetString("oldgames"));
		Assert.Equal("newgms", PlayerPrefs.GetString("newgamename"));
		Assert.Equal("m", Host.Obj("moregamesbtn_ls").guiTexture.texture.name);
		Assert.EndsWith("ShowMoreGames()", Host.Calls);
		Host.Do("tap 1152 86");
		Assert.Equal("__newgms", PlayerPrefs.GetString("oldgames"));
	}
}
