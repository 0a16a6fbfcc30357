/*
 * Shows up to three stars. Each positive count assignment reveals one star and pulses it, and zero
 * or less hides them all.
 */
using System.Collections.Generic;
using UnityEngine;
using Tween;

public class StarsetCounter : MonoBehaviour
{
    public List<tk2dSprite> stars;
    public tk2dSprite icon;

    private int _count;
    public int count
    {
        get { return _count; }
        set { 
            _count = value;

            if(count > 0) 
            {
                // The count picks the star: 1 is the first, 3 or more the third (clamped to index
                // 2). Only that star is touched, and earlier stars keep their state.
                var target = stars[Mathf.Clamp(_count - 1, 0, 2)];
                target.RunTween(
                    new Sequence(
                        new InvokeAction(() => target.gameObject.SetActive(true), false),
                        new ScaleTo(2, 0.2f), new ScaleTo(1, 0.2f)));
            }
            else
            {
                foreach (var star in stars)
                {
                    star.gameObject.SetActive(false);
                }
            }
        }
    }
}
