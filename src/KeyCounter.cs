/*
 * Key counter display. It shows the key count with a pulse, a countdown from ShowTime, or an
 * infinity icon in endless mode. In endless mode count still stores its value but leaves the label
 * and the sprite untouched.
 */
using UnityEngine;
using Tween;

public class KeyCounter : MonoBehaviour
{
    public tk2dSprite sprite;
    public TextLabel text;
    public tk2dSprite infinityIcon;

    private int _count;
    public int count
    {
        get { return _count; }
        set
        {
            _count = value;
            
            // ShowTime writes to this same label, so whichever of the two ran last is what stays
            // on screen.
            if (!_endlessKeys)
            {
                sprite.RunTween(
                    new Sequence(new ScaleTo(2, 0.2f), new ScaleTo(1, 0.2f))
                );
                
                text.Text = string.Format("{0}", _count);
            }
        }
    }

    public float newKeyEachMinutes = 10f;

    private bool _endlessKeys;
    public bool endlessKeys {
        get { return _endlessKeys; }
        set
        {
            _endlessKeys = value;
            
            if (_endlessKeys)
            {
                text.Text = string.Empty;
                infinityIcon.SetSprite("infinityIcon");
            }
            else
            {
                // Assigning count to itself re-runs its setter, which puts the stored number (with
                // a pulse) back on the label that endless mode cleared.
                count = count;
                infinityIcon.SetSprite("emptyDot");
            }
        }
    }

    public void ShowTime(int seconds)
    {
        if (!endlessKeys)
        {
            text.Text = Utils.SecondsToTime(seconds, true);
        }
    }
}
