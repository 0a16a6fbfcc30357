/*
 * Drives a paged character picker: Start builds one CharacterSelectIcon per character inside the
 * PageSelector content, then jumps to the saved character's page. Page numbers are 1-based, so the
 * character index is always the page number minus one (currentlyVisibleCharacter). Each page
 * switch runs UpdateCharacter, which stores the nearest usable character in Player, fills the
 * stats bar and toggles the start, promo and buy buttons through SwitchButtons. Two promo
 * characters stay locked until their own Player flags are set. The dialog code outside this class
 * calls the unlock methods, after which it calls SwitchButtons to refresh the buttons.
 */
using System.Collections.Generic;
using Tween;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class CharacterSelect : MonoBehaviour {
    [Header("Prefas")]
    public PageSelector selector;
    public CharacterTypeBar characterTypeBar;
    public TextLabel unlockPreviousCharacterFirst;

    [Header("Buttons")]
    public ClickButton levelStartButton;
    public ClickButton likeUsButton;
    public ClickButton playMovieButton;
    public ClickButton buyCharacterButton;
    public TextLabel characterPrice;

    [Header("Settings")]
    public float pageWidth = 150.0f;
    /// <summary>
    /// Fixed when the object is created; icons, pages and selector size all come from this count.
    /// </summary>
    private int numberOfCharacters = Units.CharactersTotal;
    /// <summary>
    /// Indexed by character number; UnlockCharacterIcon and TryUnlockAndSelectCharacter rely on
    /// icons[i] being character i.
    /// </summary>
    private List<CharacterSelectIcon> icons = new List<CharacterSelectIcon>();

    private void Start() {
        CharacterSelectIcon iconPrefab = Resources.Load<CharacterSelectIcon>("Prefabs/UI/characterSelectIcon");
        for (int index = 0; index < numberOfCharacters; index++) {
            var icon = Instantiate(iconPrefab, selector.content.transform);
            icon.cellWidth = pageWidth;
            icon.index = index;
            // characterType is assigned before locked because both setters redraw the sprite and
            // the locked setter needs the right type name.
            icon.characterType = (CharacterType)index;
            // Character n is unlocked only when n + 1 <= Player.CharactersUnlocked. For example,
            // with 3 unlocked, indices 0–2 are open and 3 onward are locked, unless a promo rule
            // also applies.
            icon.locked = index + 1 > Player.CharactersUnlocked || IsLockedPromoCharacter(icon.characterType);
            icon.transform.localPosition = Vector3.zero;
            icons.Add(icon);
        }
        selector.Init(pageWidth, numberOfCharacters);
        selector.PageSwitched.AddListener(UpdateCharacter);
        // Opens on the page of the stored character; the + 1 converts the index to a 1-based page.
        selector.SwitchToPage((int)Player.CurrentCharacter + 1);
    }

    public int currentlyVisibleCharacter {
        get {
            return selector.currentPageNumber - 1;
        }
    }

    private bool IsLockedPromoCharacter(CharacterType type)
    {
        return ((type == CharacterType.Tiger && !Player.LikeCharacterUnlocked) || (type == CharacterType.Prisoner && !Player.MovieCharacterUnlocked));
    }

    void UpdateCharacter() {
        // Browsing a locked page keeps the last unlocked character selected. For example, with 3
        // unlocked and page 6 shown, index 5 clamps to character 2.
        Player.CurrentCharacter = (CharacterType) Mathf.Clamp(currentlyVisibleCharacter, 0, Player.CharactersUnlocked - 1);
        if (IsLockedPromoCharacter(Player.CurrentCharacter))
        {
            Player.CurrentCharacter = CharacterType.Hero;
        }
        // The stats bar shows the page actually on screen, even when that character is locked.
        characterTypeBar.characterType  = (CharacterType) currentlyVisibleCharacter;
        // Shown only past index 3 and only when the visible index is beyond the unlocked count.
        // With 4 unlocked, index 5 shows it and index 4 does not.
        unlockPreviousCharacterFirst.gameObject.SetActive((Player.CharactersUnlocked - currentlyVisibleCharacter) < 0 && currentlyVisibleCharacter > 3);
        SwitchButtons(currentlyVisibleCharacter);
    }

    public void SwitchButtons(int currentCharacter) {
       
        levelStartButton.gameObject.SetActive((currentCharacter < Player.CharactersUnlocked));
        if (IsLockedPromoCharacter((CharacterType)currentCharacter))
        {
            levelStartButton.gameObject.SetActive(false);
        }
        likeUsButton.gameObject.SetActive(!Player.LikeCharacterUnlocked && currentCharacter == 1);
        playMovieButton.gameObject.SetActive(!Player.MovieCharacterUnlocked && currentCharacter == 2);
        buyCharacterButton.gameObject.SetActive(currentCharacter >= Player.CharactersUnlocked && currentCharacter >= 3);
        // Example with 4 unlocked: index 4 passes the first test (4 <= 4), so it is enabled if
        // coins cover Character.Prices[4]; index 5 fails both tests and stays disabled.
        buyCharacterButton.IsEnabled = (currentCharacter == 3 || currentCharacter <= Player.CharactersUnlocked) && GameState.Instance.numberOfCoins >= Character.Prices[currentCharacter];
        characterPrice.Text = Character.Prices[currentCharacter].ToString();
    }

    public void UnlockCharacterIcon(int index) {
        icons[index].locked = false;
    }

    public void UnlockAllCharacterIcons() {
        foreach (var icon in icons) {
            icon.locked = false;
        }
    }

    /// <summary>
    /// Returns true when the shown character is already unlocked. On the first locked page it
    /// unlocks that character and returns false. From any later page it scrolls back to the first
    /// locked page and returns false.
    /// </summary>
    public bool TryUnlockAndSelectCharacter() {
        if (selector.currentPageNumber <= Player.CharactersUnlocked) {
            return true;
        }
        if (selector.currentPageNumber == Player.CharactersUnlocked + 1) {
            icons[Player.CharactersUnlocked].locked = false;
            Player.CharactersUnlocked++;
            return false;
        }
        selector.SwitchToPage(Player.CharactersUnlocked + 1);
        return false;
    }

    /// <summary>
    /// On a locked page it scrolls to page CharactersUnlocked, which shows the last unlocked
    /// character.
    /// </summary>
    public bool SelectUnlockedCharacter() {
        if (selector.currentPageNumber <= Player.CharactersUnlocked) {
            return true;
        }
        selector.SwitchToPage(Player.CharactersUnlocked);
        return false;
    }
}
