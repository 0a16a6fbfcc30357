/*
 * Pre-level dialog that embeds the CharacterSelect picker and handles its buttons. Start is
 * allowed only on an unlocked character. The two promo characters are unlocked by the like link
 * and by a rewarded video, and later characters by spending coins. Each unlock path plays a sound,
 * updates Player, unlocks the icon, selects the character, refreshes the buttons through
 * SwitchButtons and records an analytics event. A static reference to the dialog is kept once
 * Start has run.
 */
using GameAnalyticsSDK;
using UnityEngine;

public class LevelStartDialog : Dialog {
    [Header("Prefas")]
    public ClickButton levelStartButton;
    public ClickButton likeUsButton;
    public ClickButton playMovieButton;
    public ClickButton buyCharacterButton;
    public IconButton closeButton;
    public tk2dSprite stars;
    public TextLabel levelName;
    public CharacterSelect characterSelector;
    public GameObject aditionalBackground;

    /// <summary>
    /// Null until the first Start has finished; it is then reassigned by each dialog that starts.
    /// </summary>
    private static LevelStartDialog _instance = null;

    public static LevelStartDialog Instance {
        get {
            return _instance;
        }
    }

    protected override void Start() {
        base.Start();
        levelStartButton.OnPressed += (sender, args) => {
            LoadLevel();
        };
        likeUsButton.OnPressed += (sender, args) => {
            LikeUS();
        };
        // Checked once when the dialog opens; the press handler below relies on this value.
        playMovieButton.IsEnabled = AdHelper.HasRewardedVideo;
        playMovieButton.OnPressed += (sender, args) => {
            if (playMovieButton.IsEnabled) {
                PlayMovie();
            }
        };
        buyCharacterButton.OnPressed += (sender, args) => {
            if (buyCharacterButton.IsEnabled) {
                BuyCharacter();
            }
        };
        closeButton.OnPressed += (sender, args) => {
            Cancel();
        };
        levelName.Text = string.Format("LEVEL {0}", Player.CurrentLevel);
        stars.SetSprite(string.Format("{0}Stars", Player.StarsCollectedOnCurrentLevel));
        _instance = this;
    }

    void LoadLevel() {
        // Uses the same 1-based page rule as CharacterSelect: page p is allowed when p <=
        // CharactersUnlocked.
        if (characterSelector.selector.currentPageNumber <= Player.CharactersUnlocked) {
            aditionalBackground.SetActive(true);
            Close("POSITIVE");
        }
    }

    void LikeUS() {
        Application.OpenURL("https://www.facebook.com/examplestudio");
        // Unlocks right after opening the link; no result is checked.
        UnlockLikeCharacter(characterSelector);
    }

    void PlayMovie() {
        AdHelper.ShowRewaredVideo((result) => {
            // Unlocks only when the video callback reports success.
            if (result) {
                UnlockMovieCharacter(characterSelector);
            }
        });
    }

    void UnlockLikeCharacter(CharacterSelect characterSelector) {
        SoundManager.Instance.PlaySfx("Audio/Sound/ui_buy", false);
        Player.LikeCharacterUnlocked = true;
        // Index 1 is the character tied to Player.LikeCharacterUnlocked and the like button in
        // CharacterSelect, so the two must stay in step.
        characterSelector.UnlockCharacterIcon(1);
        Player.CurrentCharacter = CharacterType.Tiger;
        characterSelector.SwitchButtons(1);
        GameAnalytics.NewDesignEvent("UnlockedCharacter", 1f);
    }

    void UnlockMovieCharacter(CharacterSelect characterSelector)
    {
        SoundManager.Instance.PlaySfx("Audio/Sound/ui_buy", false);
        Player.MovieCharacterUnlocked = true;
        // Index 2 matches the movie button and Player.MovieCharacterUnlocked in CharacterSelect.
        characterSelector.UnlockCharacterIcon(2);
        Player.CurrentCharacter = CharacterType.Prisoner;
        characterSelector.SwitchButtons(2);
        GameAnalytics.NewDesignEvent("UnlockedCharacter", 2f);
    }

    public void UnlockAllCharacterIcons() {
        characterSelector.UnlockAllCharacterIcons();
        // Converts the 1-based page to the character index that SwitchButtons expects.
        characterSelector.SwitchButtons(characterSelector.selector.currentPageNumber - 1);
    }

    void BuyCharacter() {
        SoundManager.Instance.PlaySfx("Audio/Sound/ui_buy", false);
        int index = characterSelector.selector.currentPageNumber - 1;
        // Charges the price of the character on screen. The buy button is only enabled when coins
        // cover it.
        GameState.Instance.numberOfCoins -= Character.Prices[index];
        characterSelector.UnlockCharacterIcon(index);
        // Sets the unlocked count rather than adding one. Buying from page 5 (index 4) makes
        // CharactersUnlocked 5.
        Player.CharactersUnlocked = index + 1;
        Player.CurrentCharacter = (CharacterType) index;
        characterSelector.SwitchButtons(index);
        GameAnalytics.NewDesignEvent("UnlockedCharacter", index);
    }

    void Cancel() {
        Close("CANCELED");
    }
}
