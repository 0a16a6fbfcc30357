/*
 * Tests in-level UI by loading prefabs, advancing simulated time with Run and tapping or pressing
 * objects: the tutorial's pause-and-hint flow, the resume countdown, the HUD counters and the
 * victory star sequence. Time.timeScale is the signal checked throughout, 0 while the game waits
 * on the player and 1 while it plays.
 */
using System.Collections.Generic;
using System.Linq;
using TouchScript.Gestures;
using UnityEngine;
using Xunit;

public class LevelTests : EngineTest
{
    [Fact]
    public void TheTutorialPausesForEachHintAndItsAnswerResumesAndMovesTheCharacter()
    {
        Load<GameSessionState>();
        Character character = Load<Character>();
        Tutorial tutorial = Load<Tutorial>();
        Run();
        tutorial.Show();
        // Just over a second in, the first hint appears and the game pauses with only the go-right
        // hint active.
        Run(1.1f);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(new[] { true, false }, new[] { tutorial.holdToGoRight.activeSelf, tutorial.holdToGoLeft.activeSelf });

        // Pressing the active hint resumes play; 1.1 s later the character has moved 80 to 120
        // units right and the game pauses again on the go-left hint.
        tutorial.holdToGoRight.GetComponent<PressGesture>().Press();
        Assert.Equal(1f, Time.timeScale);
        Run(1.1f);
        float right = character.transform.localPosition.x;
        Assert.InRange(right, 80f, 120f);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(new[] { false, true }, new[] { tutorial.holdToGoRight.activeSelf, tutorial.holdToGoLeft.activeSelf });

        tutorial.holdToGoLeft.GetComponent<PressGesture>().Press();
        Run(1.1f);
        // Moving left must bring the character more than 80 units back from its right-hand
        // position.
        Assert.True(character.transform.localPosition.x < right - 80f);
        // Tapping the bomb hint is expected to spawn a Bomb clone.
        Tap(tutorial.tapToPlaceBomb.transform);
        Assert.NotNull(GameObject.Find("Bomb(Clone)"));
        Run(1.1f);
        Tap(tutorial.tapToContinue.transform);
        Run(1.1f);

        Assert.Equal(1f, Time.timeScale);
        Assert.False(tutorial.tapToContinue.activeSelf);
    }

    [Fact]
    public void TheResumeCountdownShowsThreeTwoOneGoInRealTimeThenRunsTheGameAndCancelStopsIt()
    {
        GameSessionState session = Load<GameSessionState>();
        ResumeGameCounter counter = Load<ResumeGameCounter>();
        Run();
        session.PauseImmediate();
        // The countdown must advance although PauseImmediate left timeScale at 0, so it runs on
        // real time.
        counter.Resume();
        Assert.NotNull(GameObject.Find("invisibleSchemeHint(Clone)"));
        var shown = new List<string>();
        // 150 frames of 1/30 s cover five seconds; only text changes are recorded, so the list
        // holds each distinct caption once, ending with the empty text.
        for (int frame = 0; frame < 150; frame++) {
            Run(1f / 30f);
            if (shown.LastOrDefault() != counter.timeToResumeText.Text) {
                shown.Add(counter.timeToResumeText.Text);
            }
        }
        Assert.Equal(new[] { "3", "2", "1", "GO!", string.Empty }, shown);
        Assert.Equal(1f, Time.timeScale);
        Run(5f);
        Assert.Null(GameObject.Find("invisibleSchemeHint(Clone)"));

        session.PauseImmediate();
        counter.Resume();
        Run(1f);
        // Cancelling a second in leaves the game paused, clears the caption and removes the scheme
        // hint.
        counter.CancelResume();
        Run(4f);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(string.Empty, counter.timeToResumeText.Text);
        Assert.Null(GameObject.Find("invisibleSchemeHint(Clone)"));
    }

    [Fact]
    public void HudCountersShowTheirCountsAndPulseToTwiceTheirSizeAndBack()
    {
        ItemCounter items = Load<ItemCounter>();
        KeyCounter keys = Load<KeyCounter>();
        StarsetCounter stars = Load<StarsetCounter>();
        CompletenessCounter completeness = Load<CompletenessCounter>();
        Run();

        // Count shows alone until total is set, then as "7 / 20"; each change pulses the sprite to
        // nearly 2x by 0.2 s and back to exactly 1 by 0.5 s.
        items.count = 7;
        Assert.Equal("7", items.text.Text);
        items.total = 20;
        Assert.Equal("7 / 20", items.text.Text);
        Run(0.2f);
        Assert.InRange(items.sprite.transform.localScale.x, 1.8f, 2f);
        Run(0.3f);
        Assert.Equal(1f, items.sprite.transform.localScale.x);

        keys.count = 4;
        Assert.Equal("4", keys.text.Text);
        // ShowTime turns seconds into minutes : seconds, so 75 gives "1 : 15"; with endlessKeys
        // the text is blank and the infinity icon shows.
        keys.ShowTime(75);
        Assert.Equal("1 : 15", keys.text.Text);
        keys.endlessKeys = true;
        keys.ShowTime(10);
        Assert.Equal(string.Empty, keys.text.Text);
        Assert.Equal("infinityIcon", keys.infinityIcon.spriteName);

        // Going from 0 to 1 star turns on only the first of the three star objects.
        stars.count = 0;
        stars.count = 1;
        Assert.Equal(new[] { true, false, false }, stars.stars.Select(star => star.gameObject.activeSelf));

        completeness.count = 75;
        Assert.Equal("75%", completeness.text.Text);
    }

    [Fact]
    public void VictoryPopsTheLevelsStarsInTurnWithTheirSoundThenConfettiOnTheWorldCamera()
    {
        // Level 1 stored with two stars: two victory stars pop, each playing ui_star once, and at
        // 0.7 s the first is past 1.5 scale while the second has not begun.
        PlayerPrefs.SetInt("Stars1", 2);
        Game game = Load<Game>();
        VictoryStarset starset = Load<VictoryStarset>();

        Run(0.7f);
        Assert.True(starset.victoryStars[0].Scale.x > 1.5f);
        Assert.Equal(1f, starset.victoryStars[1].Scale.x);
        Run(1.5f);

        Assert.Equal(2, Engine.log.Count(line => line == "Sound: ui_star"));
        Assert.Equal(new[] { 1f, 1f, 1f }, starset.victoryStars.Select(star => star.Scale.x));
        // The confetti is expected as the only child under the world camera.
        Assert.Equal(1, game.WorldCamera.transform.childCount);
    }
}
