/*
 * Options dialog that links its controls to stored settings: music and sound toggles write to
 * PlayerData, the control button opens the scheme dialog, and restore or remove-ads buttons start
 * purchase flows. Handlers are attached first, then the toggles are set from stored values. The
 * developer-mode toggle is wired up but hidden. The remove-ads button is disabled once the no-ads
 * purchase is recorded.
 */
using UnityEngine;

public class OptionsDialog : Dialog {
    public Button closeButton;
    public IconToogleButton musicButton;
    public IconToogleButton soundButton;
    public Button restorePurchasesButton;
    public ClickButton removeAdsButton;
    public Button setControlButton;
    public ToogleButton developerMode;

    protected override void Start() {
        base.Start();
        closeButton.OnPressed += (sender, args) => {
            Close();
        };
        musicButton.OnStateChanged += (sender, args) => {
            PlayerData.Instance.MusicEnabled = sender.IsChecked;
        };
        soundButton.OnStateChanged += (sender, args) => {
            PlayerData.Instance.SfxEnabled = sender.IsChecked; 
        };
        restorePurchasesButton.OnPressed += (sender, args) => {
            RestorePurchases();
        };
        removeAdsButton.OnPressed += (sender, args) => {
            // The handler also checks IsEnabled, so presses on a disabled button do nothing.
            if (removeAdsButton.IsEnabled) {
                RemoveAds();
            }
        };
        removeAdsButton.IsEnabled = !Player.IsNoAdsPurchased;
        setControlButton.OnPressed += (sender, args) => {
            GameState.Instance.OpenControlSchemeSelectDialog(null);
        };
        developerMode.OnStateChanged += (sender, args) => {
            Player.DeveloperMode = developerMode.IsChecked;
            // Keeps the stored flag and the live DeveloperTools switch in step.
            DeveloperTools.Instanse.activated = developerMode.IsChecked;
        };
        musicButton.IsChecked = PlayerData.Instance.MusicEnabled;
        soundButton.IsChecked = PlayerData.Instance.SfxEnabled;
        developerMode.IsChecked = Player.DeveloperMode;
        developerMode.gameObject.SetActive(false);
    }

    void RestorePurchases() {
        GameState.Instance.OpenPurchasesDialog((result) => {
            if (result) {
                // After a successful restore the no-ads flag may have changed, so the button's
                // enabled state is read again.
                removeAdsButton.IsEnabled = !Player.IsNoAdsPurchased;
            }
        });
    }

    void RemoveAds() {
        AdHelper.PurchaseInAppProduct(AdHelper.InAppProductType.RemoveAds, (result) => {
            if (result) {
                // On success only the sound plays; the button state is not refreshed here.
                SoundManager.Instance.PlaySfx("Audio/Sound/ui_buy", false);
            }
        });
    }
}
