/*
 * Discounted offer for permanent double gems. It shows the sale price beside the regular one and a
 * countdown read from GameState, and it closes with "POSITIVE" after a successful purchase.
 */
using UnityEngine;
using UnityEngine.UI;
using Hive.InAppPurchases;

public class SpecialJemsOfferDialog : Dialog
{
    public Button closeButton;
    public Button gemsForeverButton;
    public TextLabel offerTime;
    public FullPriceLabel fullPrice;

    public TextLabel discountPrice;

    protected override void Start()
    {
        base.Start();

        closeButton.OnPressed += delegate
        {
            Close("CANCELED");
        };

        gemsForeverButton.OnPressed += delegate
        {
            Purchase();
        };

        discountPrice.Text = AdHelper.GetPriceFor(InAppProducts.DoubleCrystalsSale);
        // FullPriceLabel hides itself if the lookup returns "BUY", which leaves only the discount
        // price visible.
        fullPrice.SetPriceFor(InAppProducts.DoubleCrystals);
    }

    void Update()
    {
        offerTime.Text = Utils.SecondsToTime((int)GameState.Instance.currentOfferTime, true);
    }

    private void Purchase()
    {
        // Buys the sale product, not DoubleCrystals. The dialog closes only on success.
        AdHelper.PurchaseInAppProduct(AdHelper.InAppProductType.DoubleCrystalsSale, isOK =>
        {
            if (isOK)
            {
                SoundManager.Instance.PlaySfx("Audio/Sound/ui_buy");
                Close("POSITIVE");
            }
        });
    }

}
