/*
 * Game Center result codes, a data origin value, and handlers that deliver events or achievements
 * and leaderboards tagged with that origin.
 */
namespace Hive.GameCenter
{
	public enum GameCenterResultCodes
	{
		None,
		Ok,
		Failed,
		NotSupported,
		Busy,
		UnknownException,
		NotAvailableException,
		NotAuthenticatedException,
		InvalidStateException,
		BadRequestException
	}

	/// <summary>
	/// Passed with each achievement or leaderboard so a handler can tell where the data came from.
	/// </summary>
	public enum DataSource
	{
		Init,
		Local,
		Remote,
	}

	public delegate void GameCenterEventHandler
		(object sender, GameCenterEventArgs args);

	public delegate void AchievementEventHandler
		(GcAchievement achievement, DataSource source);

	public delegate void LeaderboardEventHandler
		(GcLeaderboard leaderboard, DataSource source);
	
}
