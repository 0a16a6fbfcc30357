/*
 * Banner placement at top or bottom, using fixed numeric values.
 */
namespace Hive.Ads
{
	public enum AppodealBannerAnchor
	{
		Top    = 16,
		Bottom = 8
	}
}
