/*
 * Holds the game's store products as static InAppProduct instances, each built from its id string,
 * with All listing the five of them. Inserting or reordering entries in All shifts every position
 * that the other enumeration is matched against.
 */
using Hive.InAppPurchases;

/// <summary>
/// The game's store products.
/// </summary>
public static class InAppProducts {
    public static readonly InAppProduct RemoveAds = new InAppProduct("remove_ads");
    public static readonly InAppProduct DoubleCrystals = new InAppProduct("double_crystals");
    public static readonly InAppProduct DoubleCrystalsSale = new InAppProduct("double_crystals_sale");
    public static readonly InAppProduct InfiniteKeys = new InAppProduct("infinite_keys");
    public static readonly InAppProduct AllCharacters = new InAppProduct("all_characters");

    /// <summary>
    /// In the order of AdHelper.InAppProductType.
    /// </summary>
    public static readonly InAppProduct[] All = { RemoveAds, DoubleCrystals, DoubleCrystalsSale, InfiniteKeys, AllCharacters };
}
