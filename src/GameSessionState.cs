using UnityEngine;

/// <summary>
/// One level's session, held by the level's scene.
/// </summary>
public class GameSessionState : MonoBehaviour {
    private static GameSessionState _instance;

    /// <summary>
    /// Percent of the level done.
    /// </summary>
    public int completeness;
    public int extraLifes;

    public static GameSessionState Instance {
        get {
            return _instance;
        }
    }

    public static bool IsCreated {
        get {
            return _instance != null;
        }
    }

    void Awake() {
        _instance = this;
    }

    public void PauseImmediate() {
        Time.timeScale = 0.0f;
    }

    public void ResumeImmediate() {
        Time.timeScale = 1.0f;
    }
}
