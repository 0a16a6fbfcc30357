/*
 * One victory star that waits, pops toward the camera at double size, then settles back with a
 * sound.
 */
using UnityEngine;
using Tween;

public class VictoryStar : TweenTarget
{
	public void Show(float delay, float speed)
	{
        // Each stage lasts 1/speed: at speed 4 that is 0.25 s. Stage one moves z by -1 and scales
        // to 2, and stage two moves z by 0.5, scales back to 1 and plays the star sound.
        float duration = 1f / speed;

        RunTween(new Sequence(
            new Delay(delay),
            new Union(
                ChangePosition.ByZ(-1, duration, Space.Self),
                ChangeScale.ToXY(2, 2, duration)),
            new Union(
                ChangePosition.ByZ(0.5f, duration, Space.Self),
                ChangeScale.ToXY(1, 1, duration),
                new InvokeDelegate(delegate {SoundManager.Instance.PlaySfx("Audio/Sound/ui_star"); }, false)
            )
            ));
	}
}
