using Hive;
using UnityEngine;

/// <summary>
/// The on-screen controls: in a level those of the player's control scheme, in menus none.
/// Created on first use.
/// </summary>
public class TouchInput : MonoBehaviour {
    private static TouchInput _instance;

    public static TouchInput Instance {
        get {
            if (_instance == null) {
                _instance = FoundationBase.GetExtensionComponentInstance<TouchInput>("TouchInput");
            }
            return _instance;
        }
    }

    /// <summary>
    /// The scheme applied, as Player.ControlScheme counts them, or -1 for none.
    /// </summary>
    public int activeScheme { get; private set; }

    public void SetControlScheme(bool inGame) {
        activeScheme = inGame ? Player.ControlScheme : -1;
    }
}
