// Stand-in for the Game Center plugin (GameCenterBinding), a sign-in service. Here it is always
// available with a player signed in; scores, achievements and the views it would show are
// printed, one line a call. The two queries print nothing (the project asks them every frame
// in places).
using UnityEngine;

public static class GameCenterBinding
{
	public static bool isGameCenterAvailable()
	{
		return true;
	}

	public static bool isPlayerAuthenticated()
	{
		return true;
	}

	public static void authenticateLocalPlayer()
	{
		Debug.Log("[GameCenter] player already signed in");
	}

	public static void reportScore(long score, string leaderboardId)
	{
		Debug.Log("[GameCenter] score " + score + " to leaderboard " + leaderboardId);
	}

	public static void reportAchievement(string achievementId, float percentComplete)
	{
		Debug.Log("[GameCenter] achievement " + achievementId + " " + percentComplete + "%");
	}

	public static void resetAchievements()
	{
		Debug.Log("[GameCenter] achievements reset");
	}

	public static void showLeaderboardWithTimeScope(GameCenterLeaderboardTimeScope timeScope)
	{
		Debug.Log("[GameCenter] shows leaderboards (" + timeScope + ")");
	}

	public static void showAchievements()
	{
		Debug.Log("[GameCenter] shows achievements");
	}
}
