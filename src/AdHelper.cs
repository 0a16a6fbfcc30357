using System;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using Hive.InAppPurchases;

/// <summary>
/// Rewarded videos from the ad network, and the game's products from the store.
/// </summary>
public static class AdHelper {
    /// <summary>
    /// In the order of InAppProducts.All.
    /// </summary>
    public enum InAppProductType {
        RemoveAds,
        DoubleCrystals,
        DoubleCrystalsSale,
        InfiniteKeys,
        AllCharacters
    }

    private static readonly RewardedVideoListener listener = new RewardedVideoListener();

    public static bool HasRewardedVideo {
        get {
            return Appodeal.isLoaded(Appodeal.REWARDED_VIDEO);
        }
    }

    /// <summary>
    /// The callback learns whether the video was watched to the end.
    /// </summary>
    public static void ShowRewaredVideo(Action<bool> callback) {
        listener.callback = callback;
        Appodeal.setRewardedVideoCallbacks(listener);
        if (!Appodeal.show(Appodeal.REWARDED_VIDEO)) {
            listener.onRewardedVideoClosed(false);
        }
    }

    /// <summary>
    /// The product takes effect only when the store reports the purchase succeeded.
    /// </summary>
    public static void PurchaseInAppProduct(InAppProductType type, Action<bool> callback) {
        InAppProduct product = InAppProducts.All[(int)type];
        InAppPurchases.PurchaseProduct(product, (sender, args) => {
            if (args.Succeeded) {
                TakeEffect(product);
            }
            callback(args.Succeeded);
        });
    }

    /// <summary>
    /// The store's price, or "BUY" while the store has given none.
    /// </summary>
    public static string GetPriceFor(InAppProduct product) {
        return product.State == InAppProductState.Updated ? product.FormattedPrice : "BUY";
    }

    /// <summary>
    /// Gives the player what a bought or restored product holds.
    /// </summary>
    public static void TakeEffect(InAppProduct product) {
        switch ((InAppProductType)Array.IndexOf(InAppProducts.All, product)) {
            case InAppProductType.RemoveAds:
                Player.IsNoAdsPurchased = true;
                break;
            case InAppProductType.DoubleCrystals:
            case InAppProductType.DoubleCrystalsSale:
                Player.EndlessDoubleGems = true;
                break;
            case InAppProductType.InfiniteKeys:
                Player.EndlessKeys = true;
                break;
            case InAppProductType.AllCharacters:
                Player.LikeCharacterUnlocked = true;
                Player.MovieCharacterUnlocked = true;
                Player.CharactersUnlocked = Units.CharactersTotal;
                break;
        }
    }

    private class RewardedVideoListener : IRewardedVideoAdListener {
        public Action<bool> callback;

        public void onRewardedVideoClosed(bool finished) {
            Action<bool> done = callback;
            callback = null;
            if (done != null) {
                done(finished);
            }
        }
    }
}
