// Plain stand-ins of the ad/leaderboard SDK and the sign-in service: they show nothing and only record the calls.
using System.Collections.Generic;

public enum GameState { LEVEL, LevelFail, LevelComplete, LevelSelection }

public static class AdIDs { public const string LeaderBoardID = "leaderboard-placeholder"; }

public class BribeviaAdsManager
{
	static BribeviaAdsManager instance;
	public static BribeviaAdsManager Instance { get { return instance ?? (instance = new BribeviaAdsManager()); } }
	public static void Reset() { instance = null; }

	public readonly List<string> Calls = new List<string>();
	public bool IsShowingWebview { get; set; }

	internal void Record(string call) { Calls.Add(call); UnityEngine.Debug.Log(call); }

	public void ShowAd(GameState s) { Record("ShowAd(" + s + ")"); }
	public void SubmitScore(string id, int score) { Record("SubmitScore(" + id + ", " + score + ")"); }
	public void ShowLeaderBoard(string id) { Record("ShowLeaderBoard(" + id + ")"); }
	public void ShowAchievements() { Record("ShowAchievements()"); }
	public void FBShare() { Record("FBShare()"); }
	public void ShowMoreGames() { Record("ShowMoreGames()"); }
}

public static class GSConfig
{
	public static bool isSignG;
	public static void checkAchievments() { BribeviaAdsManager.Instance.Record("GSConfig.checkAchievments()"); }
}
