/*
 * Result codes and the callback that reports an ad type's outcome.
 */
namespace Hive.Ads
{
	public enum AppodealResultCodes
	{
		Ok,
		NotSupported,
		Disabled,
		Busy,
		EmptyRequest,
		FailedToLoad
	}

	public delegate void AppodealDelegate(AppodealAdType adType, AppodealResult result);
}
