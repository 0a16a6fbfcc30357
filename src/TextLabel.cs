/*
 * A component holding a text string and a color, white by default.
 */
using UnityEngine;

public class TextLabel : MonoBehaviour {
    public string Text { get; set; }

    public Color Color { get; set; } = Color.white;
}
