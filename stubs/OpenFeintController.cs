// Stand-in for the OpenFeint plugin's controller (OpenFeintController), a sign-in service; the
// component sits on the scene object named "OpenFeint", which is kept across loads. Init() makes
// it initialized and logged in (once for the process, as the native service is); scores,
// achievements, the dashboard and the lists are printed, one line a call. The two queries print
// nothing.
using UnityEngine;

public class OpenFeintController : MonoBehaviour
{
	private static bool loggedIn;
	private static OpenFeintController instance;

	// The plugin's object lives for the whole process: the first one is kept across scene loads,
	// and one that a later load of its scene brings is removed.
	private void Awake()
	{
		if (instance) { Destroy(gameObject); return; }
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public static void Init()
	{
		loggedIn = true;
		Debug.Log("[OpenFeint] initialized, user logged in");
	}

	public static bool IsInitialized()
	{
		return loggedIn;
	}

	public bool IsUserLoggedIn()
	{
		return loggedIn;
	}

	public static void ReportScore(int score, string leaderboardId)
	{
		Debug.Log("[OpenFeint] score " + score + " to leaderboard " + leaderboardId);
	}

	public void UnlockAchievement(int achievementId)
	{
		Debug.Log("[OpenFeint] achievement " + achievementId + " unlocked");
	}

	public void UpdateAchievement(int achievementId, float percentComplete, bool showNotification)
	{
		Debug.Log("[OpenFeint] achievement " + achievementId + " " + percentComplete + "%" + (showNotification ? " (notified)" : ""));
	}

	public void ViewDashboard()
	{
		Debug.Log("[OpenFeint] shows dashboard");
	}

	public void LaunchLeaderboards()
	{
		Debug.Log("[OpenFeint] shows leaderboards");
	}

	public void LaunchAchievements()
	{
		Debug.Log("[OpenFeint] shows achievements");
	}
}
