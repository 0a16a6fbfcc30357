/*
 * Tests the Tween library on a TweenTarget the constructor loads fresh for each test: Sequence and
 * Union timing, RepeatForever with once-only actions, eases hitting exact end values, stopping by
 * tag, and scaled versus unscaled time. Update returns the part of a step a tween did not use,
 * which is how a finished tween hands leftover time on.
 */
using System.Collections.Generic;
using Tween;
using UnityEngine;
using Xunit;

public class TweenTests : EngineTest
{
    private readonly TweenTarget target;

    public TweenTests()
    {
        target = Load<TweenTarget>();
    }

    [Fact]
    public void ASequenceRunsItsTweensInTurnAndHandsOnTheTimeLeft()
    {
        var calls = new List<string>();
        var sequence = new Sequence(
            new InvokeAction(() => calls.Add("first"), false),
            new Delay(0.25f),
            new ScaleTo(3, 0.5f),
            new InvokeAction(() => calls.Add("after scale"), false));
        // The first 0.5 s spends 0.25 on the delay and 0.25 scaling 1 toward 3, reaching 2; the
        // next 0.5 s needs only 0.25 to finish and returns 0.25.
        sequence.Start(target);

        Assert.Equal(0f, sequence.Update(0.5f));
        Assert.Equal(new[] { "first" }, calls);
        Assert.Equal(2f, target.Scale.x);
        Assert.Equal(0.25f, sequence.Update(0.5f));
        Assert.Equal(new[] { "first", "after scale" }, calls);
        Assert.True(sequence.IsDone);
    }

    [Fact]
    public void AUnionEndsWithItsLongestTween()
    {
        // The union lasts 0.6 s: after 0.3 the 0.2 s scale is done but the union is not, and the
        // next 0.4 covers the remaining 0.3 and returns 0.1.
        var union = new Union(new ScaleTo(2, 0.2f), new PositionBy(0f, 10f, 0.6f, Space.Self));
        union.Start(target);

        Assert.Equal(0f, union.Update(0.3f));
        Assert.Equal(2f, target.Scale.x);
        Assert.False(union.IsDone);
        Assert.Equal(0.1f, union.Update(0.4f), 5);
        Assert.True(union.IsDone);
        Assert.Equal(10f, target.LocalPosition.y);
    }

    [Fact]
    public void RepeatForeverStartsItsTweenOverAndAnOnceCallRunsOnlyTheFirstTime()
    {
        int every = 0, once = 0;
        // Each pass runs the every action and waits 0.1 s, so 0.5 s gives about five passes; the
        // once action fires only on the first.
        target.RunTween(new RepeatForever(new Sequence(
            new InvokeAction(() => every++, false),
            new InvokeAction(() => once++, true),
            new Delay(0.1f))));

        Run(0.5f);

        Assert.InRange(every, 4, 6);
        Assert.Equal(1, once);
    }

    [Fact]
    public void EasesStartWhereTheTweenStartsAndEndExactlyAtItsEnd()
    {
        var moved = new List<float>();
        // The exponential-out ease covers most of 15 units in 0.05 s; the action records exactly
        // 15 and the bounce ends at exactly 0.
        target.RunTween(new Sequence(
            new EaseExponentialOut(new PositionBy(0f, 15f, 0.4f, Space.Self)),
            new InvokeAction(() => moved.Add(target.LocalPosition.y), false),
            new EaseBounceOut(new PositionTo(Vector3.zero, 0.6f, Space.Self, Axes.Y))));

        Assert.Equal(0f, target.LocalPosition.y);
        Run(0.05f);
        Assert.InRange(target.LocalPosition.y, 10f, 15f);
        Run(1f);
        Assert.Equal(new[] { 15f }, moved);
        Assert.Equal(0f, target.LocalPosition.y);
    }

    [Fact]
    public void StopTweenByTagStopsOnlyThoseTweens()
    {
        target.RunTween(new ScaleTo(2, 1f) { Tag = 7 });
        target.RunTween(new PositionBy(5f, 0f, 1f, Space.Self));

        // Only the tag-7 scale stops, before it moves; the untagged move still finishes at 5.
        target.StopTween(7);
        Run(1.1f);

        Assert.Equal(1f, target.Scale.x);
        Assert.Equal(5f, target.LocalPosition.x);
    }

    [Fact]
    public void UnscaledTweensRunWhileTheGameIsPausedAndScaledOnesWait()
    {
        TweenTarget other = Load<TweenTarget>();
        // With timeScale at 0 only the UnscaledTime tween advances during the 0.3 s.
        Time.timeScale = 0f;
        target.RunTween(new ScaleTo(2, 0.2f), TimeMode.UnscaledTime);
        other.RunTween(new ScaleTo(2, 0.2f));

        Run(0.3f);

        Assert.Equal(2f, target.Scale.x);
        Assert.Equal(1f, other.Scale.x);
    }
}
