/*
 * Positions and scales one character icon in a horizontal carousel every frame, based on how far
 * its slot is from the current scroll offset of its parent. The icon under the centre grows up to
 * four times larger, its neighbours shrink back to normal size, and icons further out pile up one
 * cell to either side. Setting the type or the lock flag redraws the sprite by name and tints it.
 */
using UnityEngine;

public class CharacterSelectIcon : MonoBehaviour {
    /// <summary>
    /// Slot number in the carousel; it is compared against the parent offset measured in cells.
    /// </summary>
    public float index;
    public TextLabel info;
    public float cellWidth = 150.0f;
    public Color lockedColor;

    private float indexOffset;
    private float indexDelta;
    private float halfWidth = 320.0f;
    private tk2dSprite sprite;

    private CharacterType _characterType;
    private bool _locked;

    public CharacterType characterType {
        get {
            return _characterType;
        } set {
            _characterType = value;
            SetIcon();
        }
    }

    public bool locked {
        get {
            return _locked;
        }
        set {
            _locked = value;
            SetIcon();
        }
    }

    void SetIcon() {
        if (_locked) {
            // Sprite names are built from the enum name, for example a Tiger type looks up
            // "TigerLocked" or "TigerIdle".
            sprite.SetSprite(string.Format("{0}Locked", _characterType));
            sprite.color = lockedColor;
            info.gameObject.SetActive(true);
        } else {
            sprite.SetSprite(string.Format("{0}Idle", _characterType));
            sprite.color = Color.white;
            info.gameObject.SetActive(false);
        }
    }

    void Awake() {
        sprite = GetComponent<tk2dSprite>();
    }

    void Update () {
        Vector3 position = transform.localPosition;
        // The parent's x offset divided by the cell width gives how many cells the content has
        // scrolled. indexDelta is then this icon's distance in cells from the centre.
        indexOffset = transform.parent.localPosition.x / cellWidth;
        indexDelta = index + indexOffset;
        if (indexDelta > -2.0f && indexDelta < 2.0f) {
            // At delta 0 the scale is 3·cos(0)+1 = 4. At ±1 it is about 3.12. At ±2 the cosine
            // reaches 0, giving 1, which matches the else branch so the size does not jump.
            float value = (Mathf.Cos(indexDelta / 2.0f * Mathf.PI / 2.0f)) * 3.0f;
            transform.localScale = Vector3.one * (value + 1.0f);
        } else {
            transform.localScale = Vector3.one;
        }
        // Icons closer to the centre get a smaller z, so the centred icon is drawn in front.
        position.z = -1.0f + Mathf.Abs(indexDelta) * 0.1f;
        // Subtracting the parent offset cancels the scroll. Icons within one cell slide across the
        // middle, and farther ones are held at halfWidth ± cellWidth.
        position.x = Mathf.Clamp(indexDelta, -1.0f, 1.0f) * cellWidth + halfWidth - transform.parent.localPosition.x;
        transform.localPosition = position;
    }
}
