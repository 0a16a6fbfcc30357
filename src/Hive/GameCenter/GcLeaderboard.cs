/*
 * An empty class in Hive.GameCenter with no members.
 */
namespace Hive.GameCenter
{
	public class GcLeaderboard
	{
	}
}
