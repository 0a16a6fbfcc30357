using UnityEngine;

/// <summary>
/// The level scene's root, holding its world camera.
/// </summary>
public class Game : MonoBehaviour {
    public Camera WorldCamera;

    private static Game _instance;

    public static Game Instance {
        get {
            return _instance;
        }
    }

    void Awake() {
        _instance = this;
    }
}
