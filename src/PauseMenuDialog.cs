using UnityEngine;
using UnityEngine.UI;
using Tween;
using Hive.InAppPurchases;

#if UNITY_ANDROID
using Hive.GooglePlay;
#elif UNITY_IOS
using Hive.AppStore;
#endif

public class PauseMenuDialog : Dialog
{
    public Button closeButton;
    public IconToogleButton musicButton;
    public IconToogleButton soundButton;
    public Button exitButton;
    public Button resumeButton;
    public Button setControlButton;

    protected override void Start()
    {
        base.Start();

        closeButton.OnPressed += delegate
        {
            Close("CANCELED");
        };

        musicButton.OnStateChanged += delegate(IconToogleButton sender, bool args)
        {
            PlayerData.Instance.MusicEnabled = sender.IsChecked;
        };

        soundButton.OnStateChanged += delegate(IconToogleButton sender, bool args)
        {
            PlayerData.Instance.SfxEnabled = sender.IsChecked;
        };

        exitButton.OnPressed += delegate
        {
            Close("NEGATIVE");
        };

        resumeButton.OnPressed += delegate
        {
            Close("POSITIVE");
        };

        setControlButton.OnPressed += delegate
        {
            GameState.Instance.OpenControlSchemeSelectDialog(null);
        };

        musicButton.IsChecked = PlayerData.Instance.MusicEnabled;
        soundButton.IsChecked = PlayerData.Instance.SfxEnabled;
    }

}
