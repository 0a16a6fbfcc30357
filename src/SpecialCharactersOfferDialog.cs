/*
 * Limited-time offer to unlock all characters. Start shows the store price and wires the buttons.
 * Update counts down the offer time from GameState. On a successful purchase the character icons
 * are unlocked, a sound plays and the dialog closes with "POSITIVE".
 */
using UnityEngine;
using UnityEngine.UI;
using Hive.InAppPurchases;

public class SpecialCharactersOfferDialog : Dialog
{
    public Button closeButton;
    public Button purchaseAllCharactersButton;
    public TextLabel offerTime;
    public TextLabel price;

    protected override void Start()
    {
        base.Start();

        price.Text = AdHelper.GetPriceFor(InAppProducts.AllCharacters);

        closeButton.OnPressed += delegate
        {
            Close("CANCELED");
        };

        purchaseAllCharactersButton.OnPressed += delegate
        {
            Purchase();
        };
    }

    void Update()
    {
        // The offer time is truncated to whole seconds and redrawn every frame while the dialog is
        // open.
        offerTime.Text = Utils.SecondsToTime((int)GameState.Instance.currentOfferTime, true);
    }

    private void Purchase()
    {
        AdHelper.PurchaseInAppProduct(AdHelper.InAppProductType.AllCharacters, isOK =>
        {
            if (isOK)
            {
                // LevelStartDialog.Instance is used directly, so that dialog must exist when a
                // purchase succeeds.
                LevelStartDialog.Instance.UnlockAllCharacterIcons();
                SoundManager.Instance.PlaySfx("Audio/Sound/ui_buy");
                Close("POSITIVE");
            }
        });
    }
}
