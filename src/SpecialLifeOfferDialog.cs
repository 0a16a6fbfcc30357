/*
 * Offer of extra lives for the current session. A rewarded video sets them to 2, and 100 coins set
 * them to 3. The video button is enabled only while an ad is available, and that is checked again
 * on each press.
 */
using UnityEngine;
using UnityEngine.UI;
using GameAnalyticsSDK;

public class SpecialLifeOfferDialog : Dialog
{
    public Button closeButton;
    public ClickButton extraLifeButton;
    public Button megaLifeButton;

    protected override void Start()
    {
        base.Start();

        closeButton.OnPressed += delegate
        {
            Close();
        };

        extraLifeButton.IsEnabled = AdHelper.HasRewardedVideo;
        extraLifeButton.OnPressed += delegate
        {
            extraLifeButton.IsEnabled = AdHelper.HasRewardedVideo;
            if (extraLifeButton.IsEnabled)
            {
                PurchaseExtraLife();
            }
        };

        megaLifeButton.OnPressed += delegate
        {
            PurchaseMegaLife();
        };

    }

    private void PurchaseExtraLife()
    {
        // Show video
        AdHelper.ShowRewaredVideo((result) =>
        {
            if (result)
            {
                SoundManager.Instance.PlaySfx("Audio/Sound/ui_buy");
                // This assigns rather than adds: a video sets extra lives to 2 and replaces any
                // current count.
                GameSessionState.Instance.extraLifes = 2;
                GameAnalytics.NewDesignEvent("RewardedVideo:Lives", 1f);
                Close();
            }
        });

    }

    private void PurchaseMegaLife()
    {
        // Costs 100 coins. With fewer than 100, nothing happens and the dialog stays open.
        if(GameState.Instance.numberOfCoins >= 100)
        {
            SoundManager.Instance.PlaySfx("Audio/Sound/ui_buy");
            GameSessionState.Instance.extraLifes = 3;
            GameState.Instance.numberOfCoins -= 100;
            GameAnalytics.NewDesignEvent("CrystalsSpent:Lives", 1f);
            Close();
        }
    }
}
