/*
 * Dialog for doubling gems. A rewarded video adds ten minutes of doubled gems, and a store
 * purchase makes the doubling permanent. Update shows the remaining time each frame. The video
 * button is enabled only while an ad is available, and that is checked again on every press.
 */
using UnityEngine;
using UnityEngine.UI;
using Hive.InAppPurchases;
using GameAnalyticsSDK;

public class PurchaseJemsDialog : Dialog
{
    public Button closeButton;
    public ClickButton doubleGemsButton;
    public ClickButton gemsForeverButton;
    public TextLabel doubleGemsDuration;
    public TextLabel doubleGemsPrice;

    protected override void Start()
    {
        base.Start();

        doubleGemsPrice.Text = AdHelper.GetPriceFor(InAppProducts.DoubleCrystals);

        doubleGemsButton.IsEnabled = AdHelper.HasRewardedVideo;
        doubleGemsButton.OnPressed += delegate
        {
            // Availability may have changed since Start, so it is read again here. If no video is
            // ready, the button is disabled and nothing is shown.
            doubleGemsButton.IsEnabled = AdHelper.HasRewardedVideo;
            if (doubleGemsButton.IsEnabled)
            {
                AddDoubleGemsTime();
            }
        };

        closeButton.OnPressed += delegate
        {
            Close();
        };

        gemsForeverButton.OnPressed += delegate
        {
            SetEndlessDoubleGems();
        };
    }

    void Update()
    {
        // doubleGemsTime is read as seconds and truncated. At zero the label shows the fixed
        // amount that one video grants.
        if (GameState.Instance.doubleGemsTime != 0f)
        {
            doubleGemsDuration.Text = Utils.SecondsToTime((int)GameState.Instance.doubleGemsTime, true);
        }
        else
        {
            doubleGemsDuration.Text = "10 MIN";
        }
    }

    private void AddDoubleGemsTime()
    {
        // Show video
        AdHelper.ShowRewaredVideo((result) =>
        {
            if (result)
            {
                // 600 seconds is the ten minutes that the idle label advertises. It adds to any
                // time already left, so two videos from zero give 20 minutes.
                GameState.Instance.doubleGemsTime += 600f;
                SoundManager.Instance.PlaySfx("Audio/Sound/ui_buy");
                GameAnalytics.NewDesignEvent("RewardedVideo:DoubleCrystals", 1f);
            }
        });
    }

    private void SetEndlessDoubleGems()
    {
        AdHelper.PurchaseInAppProduct(AdHelper.InAppProductType.DoubleCrystals, (result) =>
        {
            // Nothing happens on failure, and the dialog stays open.
            if (result)
            {
                SoundManager.Instance.PlaySfx("Audio/Sound/ui_buy");
                Close();
            }
        });
    }
}
