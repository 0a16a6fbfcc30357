/*
 * Shows an integer as a percentage on a text label, rewriting the label every time the count is
 * assigned.
 */
using UnityEngine;

public class CompletenessCounter : MonoBehaviour
{
    public TextLabel text;

    private int _count;
    public int count
    {
        get { return _count; }
        set {_count = value; UpdateText(); }
    }

    void UpdateText()
    {
        text.Text = string.Format("{0}%", _count);
    }
}
