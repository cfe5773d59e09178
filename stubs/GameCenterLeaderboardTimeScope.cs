// Stand-in for the Game Center plugin's leaderboard time scope (GameCenterLeaderboardTimeScope).
// Only the scope the project uses.
public enum GameCenterLeaderboardTimeScope
{
	Today
}
