/*
 * An empty class in Hive.Ads with no members.
 */
namespace Hive.Ads
{
	public class AppodealResult
	{
	}
}
