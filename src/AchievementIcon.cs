using TouchScript.Gestures;
using UnityEngine;

/// <summary>
/// A treasure on the board; a tap shows its description and hides the others.
/// </summary>
public class AchievementIcon : MonoBehaviour {
    public AchievementDescription description;

    private AchievementType _type;
    private bool _locked;

    public AchievementType type {
        get {
            return _type;
        } set {
            _type = value;
            SetIcon();
        }
    }

    public bool locked {
        get {
            return _locked;
        } set {
            _locked = value;
            SetIcon();
        }
    }

    /// <summary>
    /// Of the board's four; the description is moved over the board's middle.
    /// </summary>
    public int column {
        set {
            description.transform.localPosition = new Vector3(Units.ReferencePixelWidht * 2f / 9f * (1.5f - value), Units.ReferencePixelHeight / 14f, -1f);
        }
    }

    void Awake() {
        GetComponent<TapGesture>().Tapped += (sender, args) => {
            TreasuresDialog.HideAllDescriprions();
            description.gameObject.SetActive(true);
        };
    }

    /// <summary>
    /// Sprite names are built from the enum name, e.g. "Treasure3Locked" or "Treasure3".
    /// </summary>
    void SetIcon() {
        GetComponent<tk2dSprite>().SetSprite(string.Format(_locked ? "{0}Locked" : "{0}", _type));
    }
}
