/*
 * Dialog offering three ways to get keys. Gems buy a batch of 15, a rewarded video gives 5, and a
 * store product gives infinite keys. Start shows the prices, wires the buttons and asks for
 * notification permission. Each frame, Update mirrors the GameState key count, the time until the
 * next key and whether a video is available. Every successful path closes the dialog with
 * "POSITIVE".
 */
using UnityEngine;
using UnityEngine.UI;
using Hive.InAppPurchases;
using GameAnalyticsSDK;


public class PurchaseKeysDialog : Dialog
{
    [Header("Prefabs")]
    public ItemCounter keysTotal;
    public TextLabel nextKeyAfter;
    public Button keysForGems;
    public ClickButton keysForMovie;
    public Button keysForRealMoney;
    public Button closeButton;

    [Header("Settings")]
    public TextLabel numberOfGemsForKeyText;
    public TextLabel infiniteKeysPrice;

    /// <summary>
    /// Both the cost shown and the amount charged are KeyPrice times this. A KeyPrice of 10, for
    /// example, gives a cost of 150.
    /// </summary>
    private int numberOfKeysForGems = 15;

    protected override void Start()
    {
        base.Start();


        numberOfGemsForKeyText.Text = (Units.KeyPrice * numberOfKeysForGems).ToString();
        infiniteKeysPrice.Text = AdHelper.GetPriceFor(InAppProducts.InfiniteKeys);
    

        closeButton.OnPressed += delegate
        {
            Close();
        };

        keysForGems.OnPressed += delegate
        {
            PurchaseKeysForGems();
        };

        keysForMovie.IsEnabled = AdHelper.HasRewardedVideo;
        keysForMovie.OnPressed += delegate
        {
            PurchaseKeysForMovie();
        };

        keysForRealMoney.OnPressed += delegate
        {
            PurchaseKeysForRealMoney();
        };

        Hive.LocalNotifications.RequestPermissions();

    }

    void Update()
    {
        UpdateState(GameState.Instance);
    }
    
    public void UpdateState(GameState gameState)
    {
        // ItemCounter's count setter starts a scale tween on every assignment. Assigning only on
        // change avoids restarting the pulse every frame.
        if (keysTotal.count != gameState.numberOfKeys)
        {
            keysTotal.count = gameState.numberOfKeys;
        }
        
        nextKeyAfter.Text = Utils.SecondsToTime(gameState.nextKeyAfter, true);

        keysForMovie.IsEnabled = AdHelper.HasRewardedVideo;
    }

    private void PurchaseKeysForGems()
    {
        // With too low a balance nothing happens: no sound, no message, and the dialog stays open.
        if (GameState.Instance.numberOfCoins >= Units.KeyPrice * numberOfKeysForGems)
        {
            SoundManager.Instance.PlaySfx("Audio/Sound/ui_buy");
            GameState.Instance.numberOfCoins -= Units.KeyPrice * numberOfKeysForGems;
            GameState.Instance.numberOfKeys += numberOfKeysForGems;
            GameAnalytics.NewDesignEvent("CrystalsSpent:Keys", 1f);
            Close("POSITIVE");
        }
    }

    private void PurchaseKeysForMovie()
    {
        // Show video
        AdHelper.ShowRewaredVideo((result) =>
        {
            if (result)
            {
                SoundManager.Instance.PlaySfx("Audio/Sound/ui_buy");
                // A watched video grants a fixed 5 keys, a third of the gem batch.
                GameState.Instance.numberOfKeys += 5;
                GameAnalytics.NewDesignEvent("RewardedVideo:Keys", 1f);
                Close("POSITIVE");
            }
        });
    }

    private void PurchaseKeysForRealMoney()
    {
        // No keys are added here. The callback only plays the sound and closes the dialog on
        // success.
        AdHelper.PurchaseInAppProduct(AdHelper.InAppProductType.InfiniteKeys, (result) =>
        {
            if (result)
            {
                SoundManager.Instance.PlaySfx("Audio/Sound/ui_buy");
                Close("POSITIVE");
            }
        });
    }
}
