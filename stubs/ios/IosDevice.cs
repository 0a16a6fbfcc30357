// Stand-in for the iOS device: the host's and the tests' entries into the native stand-in
// (hive_ios.c). The host delivers the native answers between frames; only a test sets the store
// paid or gives it prices.
using System.Runtime.InteropServices;
using UnityEngine;

public static class IosDevice
{
    private delegate void MessageHandler(int requestId, string message);

    private static readonly MessageHandler log = (requestId, message) => Debug.Log(message);

    [DllImport("__Internal")]
    private static extern void hiveDevice_setLog(MessageHandler callback);
    [DllImport("__Internal")]
    private static extern void hiveDevice_deliverAnswers();
    [DllImport("__Internal")]
    private static extern void hiveDevice_reset();
    [DllImport("__Internal")]
    private static extern void hiveStore_setPaid(bool value);
    [DllImport("__Internal")]
    private static extern void hiveStore_setProduct(string id, float price, string formattedPrice,
        string currencyCode, string currencySymbol);

    static IosDevice()
    {
        hiveDevice_setLog(log);
    }

    /// <summary>
    /// Hands the native answers waiting now to the game; what the device shows is logged.
    /// </summary>
    public static void DeliverAnswers()
    {
        hiveDevice_deliverAnswers();
    }

    public static void Reset()
    {
        hiveDevice_reset();
    }

    public static void SetPaid(bool value)
    {
        hiveStore_setPaid(value);
    }

    public static void SetProduct(string id, float price, string formattedPrice, string currencyCode,
        string currencySymbol)
    {
        hiveStore_setProduct(id, price, formattedPrice, currencyCode, currencySymbol);
    }
}
