/*
 * Shows a product's store price on a label, or hides the whole object when the price lookup
 * returns "BUY".
 */
using UnityEngine;
using Hive.InAppPurchases;

public class FullPriceLabel : MonoBehaviour
{
    public TextLabel priceLabel;

    public void SetPriceFor(InAppProduct product)
    {
        var price = AdHelper.GetPriceFor(product);
        if (price != "BUY")
        {
            priceLabel.Text = price;
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
