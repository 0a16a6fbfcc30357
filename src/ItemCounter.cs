/*
 * A counter label with an icon. Every count assignment pulses the sprite to scale 2 and back to 1
 * over 0.2 s each.
 */
using UnityEngine;
using Tween;

public class ItemCounter : MonoBehaviour
{
    public TextLabel text;
    public tk2dSprite sprite;

    private int _count;
    public int count
    {
        get { return _count; }
        set 
        {
            _count = value; 
            
            sprite.RunTween(
                new Sequence(new ScaleTo(2, 0.2f), new ScaleTo(1, 0.2f))
            );
            
            UpdateText(); 
        }
    }

    private int _total;
    public int total
    {
        get { return _total; }
        set { _total = value; UpdateText(); }
    }

    void UpdateText()
    {
        // A total of zero means no total is shown: count 3 with total 0 shows "3", and with total
        // 10 shows "3 / 10".
        if (_total != 0)
        {
            text.Text = string.Format("{0} / {1}", _count, _total);
        }
        else
        {
            text.Text = string.Format("{0}", _count);
        }
    }
}
