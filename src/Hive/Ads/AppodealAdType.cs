/*
 * Ad kinds as bit flags, so several combine into one value.
 */
namespace Hive.Ads
{
	using System;

	[Flags]
	public enum AppodealAdType
	{
		Interstitial     = 1,
		SkippableVideo   = 2,
		Banner           = 4,
		RewardedVideo    = 128
	}
}
