/*
 * Victory screen star row. It reveals as many stars as GameState reports, one after another, and
 * then spawns confetti under the world camera.
 */
using System.Collections.Generic;
using UnityEngine;
using Tween;

public class VictoryStarset : TweenTarget
{
    public List<VictoryStar> victoryStars;
    public float speed = 4f;

    void Start()
    {
        RunTween(
            new Sequence(
                new InvokeAction(() => ShowStars(), false),
                new Delay(8 / speed),
                new InvokeAction(ShowConfetti, false)
            ));
    }
        
    public void ShowStars()
    {
        var starsAmount = GameState.Instance.numberOfStarsInStarset;

        for (int i = 0; i < starsAmount; ++i)
        {
            // Stars start 2/speed apart: at speed 4 they begin at 0.5 s, 1 s and 1.5 s, and
            // confetti follows at 8/speed = 2 s. The star count must not exceed the list size.
            victoryStars[i].Show((i + 1) * 2 / speed, speed);
        }
    }

    private void ShowConfetti()
    {
        var c = Instantiate(Resources.Load<ParticleSystem>("Particles/Confetti"));
        c.transform.position = transform.position.Translate(0, 100, -10);
        c.transform.parent = Game.Instance.WorldCamera.transform;
    }
}
