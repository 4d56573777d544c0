/// <summary>
/// The leaderboard tabs that LeaderBoardManager fetches and LeaderBoardPanel shows.
/// </summary>
public enum LeaderBoardType
{
	Global,
	Weekly,
	Daily,
	Friends
}
