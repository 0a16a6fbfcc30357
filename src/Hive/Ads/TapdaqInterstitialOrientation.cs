/*
 * Orientation bit flags; Any combines all three and None means none available.
 */
namespace Hive.Ads
{
	using System;

	[Flags]
	public enum TapdaqInterstitialOrientation
	{
		None = 0,
		Portrait = 1 << 0,
		Landscape = 1 << 1,
		Universal = 1 << 2,
		Any = Portrait | Landscape | Universal
	}
}
