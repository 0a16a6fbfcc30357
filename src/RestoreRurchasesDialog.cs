using UnityEngine;
using UnityEngine.UI;
using Tween;
using Hive.InAppPurchases;

#if UNITY_ANDROID
using Hive.GooglePlay;
#elif UNITY_IOS
using Hive.AppStore;
#endif

public class RestoreRurchasesDialog : Dialog
{
    public Button close;
    public Button ok;

    protected override void Start()
    {
        close.OnPressed += delegate
        {
            Close("CANCELED");
        };

        ok.OnPressed += delegate
        {
            Close("POSITIVE");
        };

        base.Start();
    }
}
