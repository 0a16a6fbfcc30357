/*
 * Exposes saved progress as static properties that read and write PlayerPrefs directly on every
 * access, with nothing cached. Integers pass straight through with their own defaults, booleans go
 * through GetFlag and SetFlag as 0 or 1, and CurrentCharacter is stored as the enum's integer
 * value. Nothing here calls PlayerPrefs.Save.
 */
using UnityEngine;

/// <summary>
/// The player's saved progress, kept in PlayerPrefs under the names of these properties.
/// </summary>
public static class Player {
    public static int Coins {
        get { return PlayerPrefs.GetInt("Coins"); }
        set { PlayerPrefs.SetInt("Coins", value); }
    }

    public static int Keys {
        // A new player starts with five keys; once any value is saved, that value wins, including
        // zero.
        get { return PlayerPrefs.GetInt("Keys", 5); }
        set { PlayerPrefs.SetInt("Keys", value); }
    }

    public static bool EndlessKeys {
        get { return GetFlag("EndlessKeys"); }
        set { SetFlag("EndlessKeys", value); }
    }

    public static bool EndlessDoubleGems {
        get { return GetFlag("EndlessDoubleGems"); }
        set { SetFlag("EndlessDoubleGems", value); }
    }

    public static bool IsNoAdsPurchased {
        get { return GetFlag("IsNoAdsPurchased"); }
        set { SetFlag("IsNoAdsPurchased", value); }
    }

    /// <summary>
    /// Counts the first characters of the carousel; the like and video characters among them
    /// are usable only once their flags are set.
    /// </summary>
    public static int CharactersUnlocked {
        // Three characters count as unlocked before anything is saved.
        get { return PlayerPrefs.GetInt("CharactersUnlocked", 3); }
        set { PlayerPrefs.SetInt("CharactersUnlocked", value); }
    }

    public static bool LikeCharacterUnlocked {
        get { return GetFlag("LikeCharacterUnlocked"); }
        set { SetFlag("LikeCharacterUnlocked", value); }
    }

    public static bool MovieCharacterUnlocked {
        get { return GetFlag("MovieCharacterUnlocked"); }
        set { SetFlag("MovieCharacterUnlocked", value); }
    }

    public static CharacterType CurrentCharacter {
        // With nothing saved this casts 0, the enum's first value; a saved number outside the enum
        // still casts without error.
        get { return (CharacterType)PlayerPrefs.GetInt("CurrentCharacter"); }
        set { PlayerPrefs.SetInt("CurrentCharacter", (int)value); }
    }

    public static int LevelsUnlocked {
        // Level numbers start at 1, so a new player has level 1 open and is on level 1, page 1.
        get { return PlayerPrefs.GetInt("LevelsUnlocked", 1); }
        set { PlayerPrefs.SetInt("LevelsUnlocked", value); }
    }

    public static int CurrentLevel {
        get { return PlayerPrefs.GetInt("CurrentLevel", 1); }
        set { PlayerPrefs.SetInt("CurrentLevel", value); }
    }

    public static int CurrentLevelPage {
        get { return PlayerPrefs.GetInt("CurrentLevelPage", 1); }
        set { PlayerPrefs.SetInt("CurrentLevelPage", value); }
    }

    public static int ControlScheme {
        get { return PlayerPrefs.GetInt("ControlScheme"); }
        set { PlayerPrefs.SetInt("ControlScheme", value); }
    }

    public static bool DeveloperMode {
        get { return GetFlag("DeveloperMode"); }
        set { SetFlag("DeveloperMode", value); }
    }

    public static bool HaveNewAchievement {
        get { return GetFlag("HaveNewAchievement"); }
        set { SetFlag("HaveNewAchievement", value); }
    }

    /// <summary>
    /// Saved as "Stars" and the level number.
    /// </summary>
    public static int GetStarsCollectedOnLevel(int level) {
        // Level 3 reads the key "Stars3"; a level never played gives 0.
        return PlayerPrefs.GetInt("Stars" + level);
    }

    public static int StarsCollectedOnCurrentLevel {
        get { return GetStarsCollectedOnLevel(CurrentLevel); }
    }

    private static bool GetFlag(string key) {
        // Any nonzero stored integer reads as true, not just the 1 that SetFlag writes.
        return PlayerPrefs.GetInt(key) != 0;
    }

    private static void SetFlag(string key, bool value) {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }
}
