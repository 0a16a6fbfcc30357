/*
 * Tests the menu screens and dialogs driven by GameState and Player: level select, level start
 * with its character carousel, keys, double gems, options, control schemes, special offers, store
 * purchase and restore, the treasure board, and the timers GameState keeps. Each test seeds player
 * data through Player, PlayerPrefs or GameState.Instance. It then loads or opens a screen, taps
 * buttons and checks both the saved data and which dialog Opened reports. Store-backed paths go
 * through IosDevice: purchases are cancelled unless SetPaid(true) was called, and SetProduct
 * supplies the prices shown.
 */
using System.Linq;
using TouchScript.Gestures;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ScreensTests : EngineTest
{
    [Fact]
    public void LevelSelectShowsItsTilesPagesBySwipeAndStartsAnUnlockedLevelOnThePage()
    {
        // With 14 levels unlocked, tile index 13 (level 14) shows the active icon and index 14 the
        // inactive one; Stars1 and Stars2 set the first two tiles' star sprites.
        Player.LevelsUnlocked = 14;
        PlayerPrefs.SetInt("Stars1", 3);
        PlayerPrefs.SetInt("Stars2", 1);
        LevelSelectDialog screen = Load<LevelSelectDialog>();
        Run();
        LevelOpenButton[] tiles = screen.GetComponentsInChildren<LevelOpenButton>();

        // 120 tiles over 10 pages is 12 a page; the last tile has no number, and of the ninth and
        // tenth groups only the tenth shows its soon label.
        Assert.Equal(120, tiles.Length);
        Assert.Equal("1 / 10", screen.pageNumber.Text);
        Assert.Equal(new[] { "goldLevelIcon", "3Stars" }, new[] { tiles[0].icon.spriteName, tiles[0].stars.spriteName });
        Assert.Equal("1Stars", tiles[1].stars.spriteName);
        Assert.Equal("activeLevelIcon", tiles[13].icon.spriteName);
        Assert.Equal("inactiveLevelIcon", tiles[14].icon.spriteName);
        Assert.Equal(string.Empty, tiles[119].number.Text);
        Assert.Equal(new[] { false, true }, screen.GetComponentsInChildren<LevelGroup>().Skip(8).Select(g => g.soonLabel.gameObject.activeSelf));

        // A 640-unit leftward swipe turns to page 2. Tapping tiles[0], on page 1, then opens
        // nothing, while tiles[12], level 13 and first on page 2, starts it.
        screen.selector.GetComponent<TransformGesture>().Swipe(new Vector3(-640f, 0f, 0f));
        Tap(tiles[0]);
        Assert.Equal("2 / 10", screen.pageNumber.Text);
        Assert.Equal(2, Player.CurrentLevelPage);
        Assert.Null(Opened<LevelStartDialog>());
        Tap(tiles[12]);
        Assert.Equal(13, Player.CurrentLevel);
        Assert.NotNull(Opened<LevelStartDialog>());

        // Escape leaves level select for the StartScreen scene.
        Input.PressKey(KeyCode.Escape);
        Run();
        Assert.Equal("StartScreen", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LevelStartUnlocksCharactersByLikeVideoAndCoinsAndStartsWithAnUnlockedOne()
    {
        // 600 coins covers the page-4 character, which leaves 100 after purchase.
        Player.Coins = 600;
        GameState.Instance.TryStartLevel();
        Run();
        LevelStartDialog dialog = Opened<LevelStartDialog>();
        PageSelector carousel = dialog.characterSelector.selector;
        Assert.Equal("LEVEL 1", dialog.levelName.Text);
        Assert.Equal("HERO", dialog.characterSelector.characterTypeBar.characterName.Text);

        // The page-2 character hides the start button until the like button opens the URL, which
        // unlocks it.
        carousel.SwitchToPage(2);
        Assert.False(dialog.levelStartButton.gameObject.activeSelf);
        Tap(dialog.likeUsButton);
        Assert.True(Logged("Open URL"));
        Assert.True(dialog.levelStartButton.gameObject.activeSelf);
        Assert.Equal("TigerIdle", carousel.content.transform.GetComponentsInChildren<tk2dSprite>()[1].spriteName);

        carousel.SwitchToPage(3);
        // The movie button both unlocks and selects the page-3 character.
        Tap(dialog.playMovieButton);
        Assert.Equal(CharacterType.Prisoner, Player.CurrentCharacter);

        carousel.SwitchToPage(4);
        Tap(dialog.buyCharacterButton);
        Assert.Equal(100, Player.Coins);
        Assert.Equal(4, Player.CharactersUnlocked);

        // Starting uses the character on the current page, page 4, and loads the Level scene.
        Tap(dialog.levelStartButton);
        Assert.Equal(4, Player.Keys);
        Assert.Equal(CharacterType.Knight, Player.CurrentCharacter);
        Assert.Equal("Level", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void OnlyTheNextCharacterInOrderCanBeBoughtAndOnlyWithEnoughCoins()
    {
        Player.Coins = 600;
        LevelStartDialog dialog = Load<LevelStartDialog>();
        Run();
        PageSelector carousel = dialog.characterSelector.selector;

        // Page 5 cannot be bought while page 4 is locked, and a hint says so. After page 4 costs
        // 500 of the 600 coins, the hint hides, but 100 coins is too few, so the page-5 tap does
        // nothing.
        carousel.SwitchToPage(5);
        Assert.False(dialog.buyCharacterButton.IsEnabled);
        Assert.True(dialog.characterSelector.unlockPreviousCharacterFirst.gameObject.activeSelf);
        carousel.SwitchToPage(4);
        Tap(dialog.buyCharacterButton);
        carousel.SwitchToPage(5);
        Tap(dialog.buyCharacterButton);

        Assert.False(dialog.buyCharacterButton.IsEnabled);
        Assert.False(dialog.characterSelector.unlockPreviousCharacterFirst.gameObject.activeSelf);
        Assert.Equal(4, Player.CharactersUnlocked);
        Assert.Equal(CharacterType.Knight, Player.CurrentCharacter);
    }

    [Fact]
    public void WithNoKeyTheKeysDialogRefusesGemsWhenShortAndGivesFiveKeysForAVideo()
    {
        // 149 coins is one short of the 150 price, so the gems tap does nothing, and the
        // real-money tap is cancelled on the unpaid device; the next free key is just under ten
        // minutes away.
        Player.Keys = 0;
        Player.Coins = 149;
        GameState.Instance.TryStartLevel();
        Run();
        PurchaseKeysDialog dialog = Opened<PurchaseKeysDialog>();
        Assert.Equal("150", dialog.numberOfGemsForKeyText.Text);
        Assert.Equal("9 : 59", dialog.nextKeyAfter.Text);
        Assert.True(Logged("permission for local notifications"));

        Tap(dialog.keysForGems);
        Tap(dialog.keysForRealMoney);
        Run();
        Assert.Equal(0, Player.Keys);
        Assert.False(Player.EndlessKeys);

        // The video gives five keys and swaps the keys dialog for the level start dialog.
        Tap(dialog.keysForMovie);
        Assert.Equal(5, Player.Keys);
        Assert.Null(Opened<PurchaseKeysDialog>());
        Assert.NotNull(Opened<LevelStartDialog>());
    }

    [Fact]
    public void GemsBuyFifteenKeysAtTheFullPrice()
    {
        Player.Keys = 0;
        // Exactly 150 coins buys 15 keys and leaves none.
        Player.Coins = 150;
        GameState.Instance.TryStartLevel();
        Run();

        Tap(Opened<PurchaseKeysDialog>().keysForGems);

        Assert.Equal(15, Player.Keys);
        Assert.Equal(0, Player.Coins);
    }

    [Fact]
    public void DoubleGemsIconShowsTimeLeftEndlessOrOffAndItsDialogAddsTenMinutesForAVideo()
    {
        DoubleGemsIcon icon = Load<DoubleGemsIcon>();
        Run();
        // With no time left the timer reads 0 : 00 and the icon bounces, above 5 units up at 1.2 s
        // and back at rest by 2 s.
        Assert.Equal("0 : 00", icon.doubleGemsTime.Text);
        Run(1.2f);
        Assert.True(icon.doubleGemsIcon.transform.localPosition.y > 5f);
        Run(0.8f);
        Assert.Equal(0f, icon.doubleGemsIcon.transform.localPosition.y, 3);

        Run(1.1f);
        Tap(icon);
        PurchaseJemsDialog dialog = Opened<PurchaseJemsDialog>();
        Assert.Equal(new[] { "BUY", "10 MIN" }, new[] { dialog.doubleGemsPrice.Text, dialog.doubleGemsDuration.Text });
        // The video adds ten minutes, read as 9 : 59.
        Tap(dialog.doubleGemsButton);
        Assert.Equal("9 : 59", icon.doubleGemsTime.Text);
        // Enabled mid-rise: the bounce stops with the icon back at rest.
        Assert.Equal(0f, icon.doubleGemsIcon.transform.localPosition.y, 3);

        // Endless double gems blank the timer and show the infinity icon.
        Player.EndlessDoubleGems = true;
        Run();
        Assert.Equal(string.Empty, icon.doubleGemsTime.Text);
        Assert.Equal("infinityIcon", icon.infinityIcon.spriteName);
    }

    [Fact]
    public void OptionsSaveTheSoundSwitchesAndReachTheStoreAndTheControlSchemes()
    {
        Player.DeveloperMode = true;
        OptionsDialog options = Load<OptionsDialog>();
        Run();
        Assert.True(options.musicButton.IsChecked);
        // Developer mode turns DeveloperTools on yet keeps the developerMode button hidden.
        Assert.True(DeveloperTools.Instanse.activated);
        Assert.False(options.developerMode.gameObject.activeSelf);

        Tap(options.musicButton);
        Tap(options.soundButton);
        // With sfx switched off this play must log no Sound line.
        SoundManager.Instance.PlaySfx("Audio/Sound/ui_buy");
        Assert.False(PlayerData.Instance.MusicEnabled);
        Assert.False(PlayerData.Instance.SfxEnabled);
        Assert.False(Logged("Sound"));

        // The restore finds no purchases and remove_ads is cancelled on the unpaid device, so its
        // button stays enabled.
        Tap(options.restorePurchasesButton);
        Tap(Opened<RestoreRurchasesDialog>().ok);
        Tap(options.removeAdsButton);
        Run();
        Assert.True(Logged("store restores 0 purchases"));
        Assert.True(Logged("purchase of remove_ads cancelled"));
        Assert.True(options.removeAdsButton.IsEnabled);

        Tap(options.setControlButton);
        Assert.NotNull(Opened<ControlSchemeSelectDialog>());
    }

    [Fact]
    public void TheControlSchemeDialogKeepsOneBoxCheckedAndSavesAndAppliesTheChoice()
    {
        // Scheme 2 is the two-handed box. A second tap on the checked right-handed box keeps it
        // checked, and 3 is saved and applied to TouchInput.
        Player.ControlScheme = 2;
        string closed = "open";
        GameState.Instance.OpenControlSchemeSelectDialog((sender, result) => closed = result);
        Load<GameSessionState>();
        Run();
        ControlSchemeSelectDialog dialog = Opened<ControlSchemeSelectDialog>();
        Assert.True(dialog.twoHandedScheme.IsChecked);

        Tap(dialog.rightHandedScheme);
        Tap(dialog.rightHandedScheme);

        Assert.Equal(new[] { false, false, false, true }, new[] { dialog.invisibleScheme, dialog.leftHandedScheme, dialog.twoHandedScheme, dialog.rightHandedScheme }.Select(box => box.IsChecked));
        Assert.Equal(3, Player.ControlScheme);
        Assert.Equal(3, TouchInput.Instance.activeScheme);
        // Closing hands the callback a null result, replacing the "open" marker.
        Tap(dialog.closeButton);
        Assert.Null(closed);
    }

    [Fact]
    public void TheOfferIconCountsDownOpensTheOffersDialogAndHidesWhenTheOfferEnds()
    {
        // These products give the sale and full prices the offer dialog shows; 61 s left reads 1 :
        // 00 once a frame has run.
        IosDevice.SetProduct("double_crystals", 2.99f, "$2.99", "USD", "$");
        IosDevice.SetProduct("double_crystals_sale", 0.99f, "$0.99", "USD", "$");
        GameState.Instance.currentOffer = OfferType.Gems;
        GameState.Instance.currentOfferTime = 61f;
        SpecialOfferIcon icon = Load<SpecialOfferIcon>();
        Run();
        Assert.Equal("1 : 00", icon.offerTime.Text);

        Tap(icon);
        SpecialJemsOfferDialog dialog = Opened<SpecialJemsOfferDialog>();
        Assert.Equal(new[] { "$0.99", "$2.99" }, new[] { dialog.discountPrice.Text, dialog.fullPrice.priceLabel.Text });

        // When the 61 s run out, GameState clears the offer and the icon hides.
        Run(61f);
        Assert.Equal(OfferType.None, GameState.Instance.currentOffer);
        Assert.False(icon.gameObject.activeSelf);
    }

    [Fact]
    public void TheOfferIconHidesWhenItsItemIsOwned()
    {
        GameState.Instance.currentOffer = OfferType.Characters;
        GameState.Instance.currentOfferTime = 600f;
        // With every character unlocked the character offer has nothing to sell, so the icon
        // hides.
        Player.CharactersUnlocked = Units.CharactersTotal;
        SpecialOfferIcon icon = Load<SpecialOfferIcon>();
        Run();

        Assert.False(icon.gameObject.activeSelf);
    }

    [Fact]
    public void TheLifeOfferGivesTwoLivesForAVideoAndThreeForAHundredCoins()
    {
        GameSessionState session = Load<GameSessionState>();
        GameState.Instance.currentOffer = OfferType.Life;
        GameState.Instance.currentOfferTime = 600f;
        GameState.Instance.OpenSpecialOfferDialog();
        Run();
        // The video button sets extraLifes to 2.
        Tap(Opened<SpecialLifeOfferDialog>().extraLifeButton);
        Assert.Equal(2, session.extraLifes);

        Player.Coins = 99;
        GameState.Instance.OpenSpecialOfferDialog();
        Run();
        SpecialLifeOfferDialog dialog = Opened<SpecialLifeOfferDialog>();
        // At 99 coins the mega button changes nothing; at 100 it brings extraLifes to 3, spends
        // all coins and closes the dialog.
        Tap(dialog.megaLifeButton);
        Assert.Equal(2, session.extraLifes);
        Player.Coins = 100;
        Tap(dialog.megaLifeButton);

        Assert.Equal(3, session.extraLifes);
        Assert.Equal(0, Player.Coins);
        Assert.Null(Opened<SpecialLifeOfferDialog>());
    }

    [Fact]
    public void AStorePurchaseTakesEffectOnlyWhenItSucceedsAndARestoreGivesItBack()
    {
        GameState.Instance.TryStartLevel();
        GameState.Instance.currentOffer = OfferType.Characters;
        GameState.Instance.currentOfferTime = 600f;
        GameState.Instance.OpenSpecialOfferDialog();
        Run();
        SpecialCharactersOfferDialog offer = Opened<SpecialCharactersOfferDialog>();

        // Unpaid, the bundle changes nothing: three characters stay unlocked and the offer stays
        // open.
        Tap(offer.purchaseAllCharactersButton);
        Run();
        Assert.Equal(3, Player.CharactersUnlocked);
        Assert.NotNull(Opened<SpecialCharactersOfferDialog>());

        IosDevice.SetPaid(true);
        // Paid, all five unlock, the like and movie ones included, the offer closes and the
        // carousel's fifth sprite shows PharaohIdle.
        Tap(offer.purchaseAllCharactersButton);
        Run();
        Assert.Equal(5, Player.CharactersUnlocked);
        Assert.True(Player.LikeCharacterUnlocked && Player.MovieCharacterUnlocked);
        Assert.Null(Opened<SpecialCharactersOfferDialog>());
        Assert.Equal("PharaohIdle", Opened<LevelStartDialog>().characterSelector.selector.content.transform.GetComponentsInChildren<tk2dSprite>()[4].spriteName);

        // Wiping PlayerPrefs drops the unlocks; the restore must report success and unlock all
        // five again from the store.
        PlayerPrefs.DeleteAll();
        bool restored = false;
        GameState.Instance.OpenPurchasesDialog(result => restored = result);
        Run();
        Tap(Opened<RestoreRurchasesDialog>().ok);
        Run();
        Assert.True(restored);
        Assert.Equal(5, Player.CharactersUnlocked);
    }

    [Fact]
    public void TheChestWarnsOfANewTreasureAndOpensTheBoardOfTwentyLockedUnlessGained()
    {
        Player.HaveNewAchievement = true;
        // Treasure1 is marked gained, so its icon shows unlocked on the board.
        PlayerPrefs.SetInt("Achievement.Treasure1", 1);
        TreasureChestButton chest = Load<TreasureChestButton>();
        Run(1.2f);
        Assert.True(chest.warningIcon.transform.localPosition.y > 5f);

        Tap(chest);
        TreasuresDialog board = Opened<TreasuresDialog>();
        AchievementIcon[] icons = board.content.GetComponentsInChildren<AchievementIcon>();
        Assert.Equal(20, icons.Length);
        // Index 0 holds a locked treasure and index 16 the gained Treasure1; opening the board
        // clears the new-achievement flag and its warning.
        Assert.Equal(new[] { "Treasure17Locked", "Treasure1" }, new[] { icons[0], icons[16] }.Select(icon => icon.GetComponent<tk2dSprite>().spriteName));
        Assert.False(Player.HaveNewAchievement);
        Assert.False(chest.warningIcon.gameObject.activeSelf);

        // Tapping an icon shows its description, and the board-wide tap hides it again.
        Tap(icons[3]);
        Assert.True(icons[3].description.gameObject.activeSelf);
        Tap(board.tapToHideAllDescriprions);
        Assert.False(icons[3].description.gameObject.activeSelf);

        // The list button opens the achievements list and closes the board.
        Tap(board.achievementsListButton);
        Run();
        Assert.True(Logged("achievements list"));
        Assert.Null(Opened<TreasuresDialog>());
    }

    [Fact]
    public void AFreeKeyComesEveryTenMinutesAndDoubleGemsAndOffersRunOut()
    {
        Player.Keys = 0;
        GameState.Instance.doubleGemsTime = 30f;
        GameState.Instance.currentOffer = OfferType.Life;
        GameState.Instance.currentOfferTime = 60f;

        // 601 s is just over ten minutes, so one free key arrives, while the 30 s of double gems
        // and the 60 s offer both run out.
        Run(601f);

        Assert.Equal(1, Player.Keys);
        Assert.Equal(0f, GameState.Instance.doubleGemsTime);
        Assert.Equal(OfferType.None, GameState.Instance.currentOffer);
    }
}
