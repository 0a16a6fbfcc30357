// Stand-in for the ad network's SDK: a rewarded video is always ready and, shown, is reported
// watched to the end.
using UnityEngine;

namespace AppodealAds.Unity.Common
{
    public interface IRewardedVideoAdListener
    {
        void onRewardedVideoClosed(bool finished);
    }
}

namespace AppodealAds.Unity.Api
{
    using AppodealAds.Unity.Common;

    public static class Appodeal
    {
        public const int REWARDED_VIDEO = 128;

        private static IRewardedVideoAdListener rewardedVideoListener;

        public static void setRewardedVideoCallbacks(IRewardedVideoAdListener listener)
        {
            rewardedVideoListener = listener;
        }

        public static bool isLoaded(int adTypes)
        {
            return adTypes == REWARDED_VIDEO;
        }

        public static bool show(int adTypes)
        {
            if (!isLoaded(adTypes)) {
                return false;
            }
            Debug.Log("Ad: rewarded video shown");
            // The callback comes before show returns, unlike Appodeal, where it follows once the
            // user closes the ad.
            if (rewardedVideoListener != null) {
                rewardedVideoListener.onRewardedVideoClosed(true);
            }
            return true;
        }
    }
}
