using System;
using TouchScript.Gestures;
using UnityEngine;

/// <summary>
/// Raises OnPressed when its object is tapped, enabled or not: handlers check IsEnabled. A
/// disabled button is greyed.
/// </summary>
public class Button : MonoBehaviour {
    public event EventHandler OnPressed;

    private bool _isEnabled = true;

    public bool IsEnabled {
        get {
            return _isEnabled;
        } set {
            _isEnabled = value;
            GetComponent<tk2dSprite>().color = _isEnabled ? Color.white : Color.gray;
        }
    }

    protected virtual void Awake() {
        GetComponent<TapGesture>().Tapped += (sender, args) => {
            if (OnPressed != null) {
                OnPressed(this, args);
            }
        };
    }
}
