/// <summary>
/// Main-menu buttons reported by FirebaseAnalyticsManager.SendAnalyticEvent_HomeTap.
/// </summary>
public enum A_HomeTap
{
	Play,
	Shop,
	Missions,
	Settings,
	Leaderboard,
	DailyChallenge,
	WatchVideo,
	GPGS,
	Gift_Box,
	Spin_Wheel,
	Me,
	MoreGames
}
