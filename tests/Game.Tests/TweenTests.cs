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
        target.RunTween(new Sequence(
            new InvokeAction(() => calls.Add("first"), false),
            new ScaleTo(3, 0.5f),
            new InvokeAction(() => calls.Add("after scale"), false)));

        Assert.Equal(new[] { "first" }, calls);
        Run(0.25f);
        Assert.Equal(new[] { "first" }, calls);
        Assert.InRange(target.Scale.x, 1.9f, 2.1f);
        Run(0.3f);
        Assert.Equal(new[] { "first", "after scale" }, calls);
        Assert.Equal(3f, target.Scale.x);
    }

    [Fact]
    public void AUnionEndsWithItsLongestTween()
    {
        bool ended = false;
        target.RunTween(new Sequence(
            new Union(new ScaleTo(2, 0.2f), new PositionBy(0f, 10f, 0.6f, Space.Self)),
            new InvokeAction(() => ended = true, false)));

        Run(0.3f);
        Assert.Equal(2f, target.Scale.x);
        Assert.False(ended);
        Run(0.4f);
        Assert.True(ended);
        Assert.Equal(10f, target.LocalPosition.y);
    }

    [Fact]
    public void RepeatForeverStartsItsTweenOverAndAnOnceCallRunsOnlyTheFirstTime()
    {
        int every = 0, once = 0;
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

        target.StopTween(7);
        Run(1.1f);

        Assert.Equal(1f, target.Scale.x);
        Assert.Equal(5f, target.LocalPosition.x);
    }

    [Fact]
    public void UnscaledTweensRunWhileTheGameIsPausedAndScaledOnesWait()
    {
        TweenTarget other = Load<TweenTarget>();
        Time.timeScale = 0f;
        target.RunTween(new ScaleTo(2, 0.2f), TimeMode.UnscaledTime);
        other.RunTween(new ScaleTo(2, 0.2f));

        Run(0.3f);

        Assert.Equal(2f, target.Scale.x);
        Assert.Equal(1f, other.Scale.x);
    }
}
