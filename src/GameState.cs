using System;
using Hive;
using Hive.GameCenter;
using Hive.InAppPurchases;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The game's state across scenes: coins, keys, timers and offers, and the dialogs that change
/// them. Created on first use; it starts Hive and the store and asks for the products' details.
/// </summary>
public class GameState : MonoBehaviour {
    /// <summary>
    /// A free key comes every ten minutes.
    /// </summary>
    private const float KeyInterval = 600.0f;

    private static GameState _instance;

    public GameStateType state;

    private float keyTimer = KeyInterval;
    private Dialog currentDialog;

    public static GameState Instance {
        get {
            if (_instance == null) {
                _instance = FoundationBase.GetExtensionComponentInstance<GameState>("GameState");
            }
            return _instance;
        }
    }

    public int numberOfCoins {
        get { return Player.Coins; }
        set { Player.Coins = value; }
    }

    public int numberOfKeys {
        get { return Player.Keys; }
        set { Player.Keys = value; }
    }

    /// <summary>
    /// Seconds until the next free key.
    /// </summary>
    public int nextKeyAfter {
        get { return (int)keyTimer; }
    }

    /// <summary>
    /// Seconds of double gems left; saved.
    /// </summary>
    public float doubleGemsTime {
        get { return PlayerPrefs.GetFloat("DoubleGemsTime"); }
        set { PlayerPrefs.SetFloat("DoubleGemsTime", value); }
    }

    /// <summary>
    /// The special offer running, saved with its seconds left; it ends at zero.
    /// </summary>
    public OfferType currentOffer {
        get { return (OfferType)PlayerPrefs.GetInt("CurrentOffer"); }
        set { PlayerPrefs.SetInt("CurrentOffer", (int)value); }
    }

    public float currentOfferTime {
        get { return PlayerPrefs.GetFloat("CurrentOfferTime"); }
        set { PlayerPrefs.SetFloat("CurrentOfferTime", value); }
    }

    /// <summary>
    /// The stars collected on the current level.
    /// </summary>
    public int numberOfStarsInStarset {
        get { return Player.StarsCollectedOnCurrentLevel; }
    }

    void Awake() {
        HiveFoundation.Start();
        InAppPurchases.Start();
        InAppPurchases.RequestProductsData(InAppProducts.All, null);
    }

    void Update() {
        float seconds = Time.unscaledDeltaTime;
        if (!Player.EndlessKeys) {
            keyTimer -= seconds;
            if (keyTimer <= 0.0f) {
                keyTimer += KeyInterval;
                numberOfKeys++;
            }
        }
        if (doubleGemsTime > 0.0f) {
            doubleGemsTime = Mathf.Max(0.0f, doubleGemsTime - seconds);
        }
        if (currentOffer != OfferType.None) {
            currentOfferTime = Mathf.Max(0.0f, currentOfferTime - seconds);
            if (currentOfferTime <= 0.0f) {
                currentOffer = OfferType.None;
            }
        }
    }

    /// <summary>
    /// Opens LevelStartDialog when a key is there or keys are endless, else PurchaseKeysDialog,
    /// which on a positive close tries again. A positive LevelStartDialog close spends a key and
    /// starts the level.
    /// </summary>
    public void TryStartLevel() {
        if (numberOfKeys > 0 || Player.EndlessKeys) {
            Open<LevelStartDialog>((sender, result) => {
                if (result == "POSITIVE") {
                    StartLevel();
                }
            });
        } else {
            Open<PurchaseKeysDialog>((sender, result) => {
                if (result == "POSITIVE") {
                    TryStartLevel();
                }
            });
        }
    }

    void StartLevel() {
        if (!Player.EndlessKeys) {
            numberOfKeys--;
        }
        state = GameStateType.InGame;
        SceneManager.LoadScene("Level");
    }

    public void OpenPurchaseJemsDialog() {
        Open<PurchaseJemsDialog>(null);
    }

    public void OpenControlSchemeSelectDialog(DialogHandler handler) {
        Open<ControlSchemeSelectDialog>(handler);
    }

    /// <summary>
    /// On a positive close of RestoreRurchasesDialog restores the store's purchases, each taking
    /// effect; the callback learns whether the restore succeeded.
    /// </summary>
    public void OpenPurchasesDialog(Action<bool> callback) {
        Open<RestoreRurchasesDialog>((sender, result) => {
            if (result != "POSITIVE") {
                callback(false);
                return;
            }
            InAppPurchases.RestorePurchases((store, args) => {
                if (args.Succeeded && args.Products != null) {
                    foreach (InAppProduct product in args.Products) {
                        AdHelper.TakeEffect(product);
                    }
                }
                callback(args.Succeeded);
            });
        });
    }

    public void OpenSpecialOfferDialog() {
        switch (currentOffer) {
            case OfferType.Characters:
                Open<SpecialCharactersOfferDialog>(null);
                break;
            case OfferType.Gems:
                Open<SpecialJemsOfferDialog>(null);
                break;
            case OfferType.Life:
                Open<SpecialLifeOfferDialog>(null);
                break;
        }
    }

    /// <summary>
    /// A positive close shows the device's achievements list.
    /// </summary>
    public void OpenTreasuresDialog(bool closeCurrent) {
        if (closeCurrent && currentDialog != null) {
            currentDialog.Close();
        }
        Open<TreasuresDialog>((sender, result) => {
            if (result == "POSITIVE") {
                GameCenter.ShowAchievements();
            }
        });
    }

    /// <summary>
    /// Leaves the screen's scene for the start screen.
    /// </summary>
    public void ToStartScreen(Scene scene) {
        state = GameStateType.InMenu;
        SceneManager.LoadScene("StartScreen");
    }

    void Open<T>(DialogHandler handler) where T : Dialog {
        currentDialog = Dialog.Open<T>(handler);
    }
}
