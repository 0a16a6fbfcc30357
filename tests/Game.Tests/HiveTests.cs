/*
 * Tests the Hive plugin layer against a simulated iOS device. It covers the Tapdaq ad wrapper
 * before and after Hive starts, the in-app store's start, product query, purchase, restore and
 * refusal paths, and the JsonNode Opt readers. Store tests pass the static Answer handler, which
 * keeps the last InAppEventArgs in the shared answer field. StartStore clears that field, and
 * CollectThenDeliverAnswers forces a collection before IosDevice hands back queued answers, so
 * pending callbacks must stay reachable until delivery.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Hive;
using Hive.Ads;
using Hive.InAppPurchases;
using Hive.Json;
using Xunit;

public class HiveTests : EngineTest
{
    /// <summary>
    /// Native getters that read back the verifier flags the store handed over at start;
    /// "__Internal" binds them within the app itself.
    /// </summary>
    [DllImport("__Internal")]
    private static extern bool hiveInAppPurchases_getEnableLocalReceiptVerifier();
    [DllImport("__Internal")]
    private static extern bool hiveInAppPurchases_getEnableItunesReceiptVerifier();

    /// <summary>
    /// Shared by every store test and reset by StartStore, so null after a call means no answer has
    /// been delivered yet.
    /// </summary>
    private static InAppEventArgs answer;

    private static void Answer(object sender, InAppEventArgs args)
    {
        answer = args;
    }

    /// <summary>
    /// Hive and the store started, as GameState starts them.
    /// </summary>
    private static void StartStore()
    {
        // Cleared first so an answer left by an earlier test cannot satisfy this one's assertions.
        answer = null;
        HiveFoundation.Start();
        InAppPurchases.Start();
    }

    /// <summary>
    /// A full collection falls between the store call and its answer, as it may in a long session.
    /// </summary>
    private static void CollectThenDeliverAnswers()
    {
        GC.Collect();
        GC.WaitForPendingFinalizers();
        IosDevice.DeliverAnswers();
    }

    [Fact]
    public void TapdaqRefusesBeforeHiveStartsAndAnswersThroughTheDummyAfter()
    {
        // Before Hive starts, Supported throws, while HasInterstitial just returns false.
        Assert.Throws<InvalidOperationException>(() => Tapdaq.Supported);
        Assert.False(Tapdaq.HasInterstitial());

        HiveFoundation.Start();
        Tapdaq.Start();

        // Started but unsupported on the test device, so calls go to a dummy with logging off and
        // no interstitials, and ShowInterstitial must simply return.
        Assert.True(Tapdaq.Started);
        Assert.False(Tapdaq.Supported);
        Assert.Equal(LogLevel.Off, Tapdaq.LogLevel);
        Assert.False(Tapdaq.HasInterstitial());
        Assert.Equal(TapdaqInterstitialOrientation.None, Tapdaq.GetAvailableInterstitials());
        Tapdaq.ShowInterstitial();
    }

    [Fact]
    public void StoreStartHandsTheProfilesVerifierSettingsToTheNativeSide()
    {
        // As at the app's launch: the store not started yet.
        typeof(InAppPurchases).GetField("_started", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        // The two flags get different values so each native flag can be matched to its own profile
        // setting.
        AppProfile.Instance.InAppPurchases.EnableLocalReceiptVerifier = true;
        AppProfile.Instance.InAppPurchases.EnableItunesReceiptVerifier = false;

        StartStore();

        Assert.True(hiveInAppPurchases_getEnableLocalReceiptVerifier());
        Assert.False(hiveInAppPurchases_getEnableItunesReceiptVerifier());
        // AppProfile.Instance outlives this test, so the local flag is set back.
        AppProfile.Instance.InAppPurchases.EnableLocalReceiptVerifier = false;
    }

    [Fact]
    public void ProductDetailsUpdateTheRequestedProductsInPlaceWhenDelivered()
    {
        var priced = new InAppProduct("test_priced");
        var unpriced = new InAppProduct("test_unpriced");
        // Only test_priced is known to the simulated device; test_unpriced gets nothing.
        IosDevice.SetProduct("test_priced", 1.99f, "$1.99", "USD", "$");
        StartStore();

        InAppPurchases.RequestProductsData(new[] { priced, unpriced }, Answer);
        // Null here shows the request answers asynchronously.
        Assert.Null(answer);
        CollectThenDeliverAnswers();

        Assert.True(answer.Succeeded);
        Assert.Equal(InAppProductState.Updated, priced.State);
        Assert.Equal(1.99f, priced.Price);
        Assert.Equal("$1.99", priced.FormattedPrice);
        Assert.Equal("USD", priced.CurrencyCode);
        Assert.Equal("$", priced.CurrencySymbol);
        // A product the device did not return turns OutOfDate and keeps null prices, yet the
        // request still succeeds.
        Assert.Equal(InAppProductState.OutOfDate, unpriced.State);
        Assert.Null(unpriced.FormattedPrice);
    }

    [Fact]
    public void APurchaseIsCancelledUnpaidAndSucceedsWithItsReceiptWhenATestPays()
    {
        var product = new InAppProduct("test_product");
        StartStore();

        // With the device not set to pay, the purchase is cancelled with no receipt.
        InAppPurchases.PurchaseProduct(product, Answer);
        CollectThenDeliverAnswers();
        Assert.Equal(InAppResultCodes.Cancelled, answer.ResultCode);
        Assert.Null(answer.Receipt);

        IosDevice.SetPaid(true);
        InAppPurchases.PurchaseProduct(product, Answer);
        CollectThenDeliverAnswers();
        Assert.True(answer.Succeeded);
        // The answer holds the same instance passed in, and the receipt starts with "receipt-",
        // the id and a dash.
        Assert.Same(product, answer.Products[0]);
        Assert.StartsWith("receipt-test_product-", answer.Receipt);
    }

    [Fact]
    public void ARestoreReturnsOnlyTheKnownProductsAmongItsIds()
    {
        var known = new InAppProduct("test_known");
        StartStore();
        // Null handlers are accepted here; these calls only prepare the device, querying
        // test_known but buying test_unknown unqueried.
        InAppPurchases.RequestProductsData(new[] { known }, null);
        IosDevice.SetPaid(true);
        InAppPurchases.PurchaseProduct(known, null);
        InAppPurchases.PurchaseProduct(new InAppProduct("test_unknown"), null);
        CollectThenDeliverAnswers();

        InAppPurchases.RestorePurchases(Answer);
        CollectThenDeliverAnswers();

        Assert.True(answer.Succeeded);
        // The restore lists only test_known; the bought but never queried id is left out.
        Assert.Equal(new[] { known }, answer.Products);
    }

    [Fact]
    public void ARefusedCallAnswersBadRequestAtOnce()
    {
        StartStore();

        // An empty id is refused before reaching the device, so answer is set at once, with no
        // delivery step.
        InAppPurchases.PurchaseProduct(new InAppProduct(string.Empty), Answer);

        Assert.Equal(InAppResultCodes.BadRequestException, answer.ResultCode);
        Assert.False(answer.Succeeded);
    }

    [Fact]
    public void JsonReadersFallBackWhereTheKeyIsMissingOrHoldsAnotherKind()
    {
        // Each Opt reader gives its fallback, or null, when the key is missing or holds another
        // kind; e.g. OptInt32 on "s" gives -1.
        JsonNode json = JsonNode.ParseJsonString("{\"n\":7,\"s\":\"x\",\"a\":[\"y\",2],\"o\":{\"r\":\"z\"}}");

        Assert.Equal(7, json.OptInt32("n", -1));
        Assert.Equal(-1, json.OptInt32("s", -1));
        Assert.Equal(-1, json.OptInt32("missing", -1));
        Assert.Null(json.OptString("n"));
        Assert.Null(json.OptArray("o"));
        Assert.Equal(2, json.OptArray("a").Count);
        Assert.Equal("y", json.OptArray("a")[0].AsString);
        // AsString on the numeric element gives null, not "2".
        Assert.Null(json.OptArray("a")[1].AsString);
        Assert.Equal("z", json.OptObject("o").OptString("r"));
    }
}
