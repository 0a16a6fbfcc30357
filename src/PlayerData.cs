using UnityEngine;

/// <summary>
/// The player's sound settings, saved in PlayerPrefs; both are on at first.
/// </summary>
public class PlayerData {
    private static readonly PlayerData _instance = new PlayerData();

    public static PlayerData Instance {
        get {
            return _instance;
        }
    }

    public bool MusicEnabled {
        get { return PlayerPrefs.GetInt("MusicEnabled", 1) != 0; }
        set { PlayerPrefs.SetInt("MusicEnabled", value ? 1 : 0); }
    }

    public bool SfxEnabled {
        get { return PlayerPrefs.GetInt("SfxEnabled", 1) != 0; }
        set { PlayerPrefs.SetInt("SfxEnabled", value ? 1 : 0); }
    }
}
