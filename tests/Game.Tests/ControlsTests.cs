/*
 * Drives the dialogs, the toggle and the page selector through simulated taps and swipes, and
 * checks the results and events they raise.
 */
using System.Collections.Generic;
using TouchScript.Gestures;
using UnityEngine;
using Xunit;

public class ControlsTests : EngineTest
{
    [Fact]
    public void EachDialogButtonClosesWithItsOwnResultToTheOpener()
    {
        var results = new List<string>();
        DialogHandler opener = (sender, result) => results.Add(sender.GetType().Name + " " + result);
        Press<PauseMenuDialog>(opener, d => d.resumeButton);
        Press<PauseMenuDialog>(opener, d => d.exitButton);
        Press<PauseMenuDialog>(opener, d => d.closeButton);
        Press<LevelCompleteDialog>(opener, d => d.nextButton);
        Press<LevelCompleteDialog>(opener, d => d.replayButton);
        Press<LevelCompleteDialog>(opener, d => d.closeButton);
        Press<RateUsDialog>(opener, d => d.likeButton);
        Press<RateUsDialog>(opener, d => d.dislikeButton);
        Press<RateUsDialog>(opener, d => d.closeButton);
        // This dialog has only two buttons, so it gives POSITIVE and CANCELED but no NEGATIVE.
        Press<RestoreRurchasesDialog>(opener, d => d.ok);
        Press<RestoreRurchasesDialog>(opener, d => d.close);

        Assert.Equal(new[] {
            "PauseMenuDialog POSITIVE", "PauseMenuDialog NEGATIVE", "PauseMenuDialog CANCELED",
            "LevelCompleteDialog POSITIVE", "LevelCompleteDialog NEGATIVE", "LevelCompleteDialog CANCELED",
            "RateUsDialog POSITIVE", "RateUsDialog NEGATIVE", "RateUsDialog CANCELED",
            "RestoreRurchasesDialog POSITIVE", "RestoreRurchasesDialog CANCELED" }, results);
        // No dialog is left at the top of the scene, so each press also closed the dialog it came
        // from.
        Assert.Null(Opened<Dialog>());
    }

    private static void Press<T>(DialogHandler opener, System.Func<T, Button> button) where T : Dialog
    {
        T dialog = Dialog.Open<T>(opener);
        Run();
        Tap(button(dialog));
    }

    [Fact]
    public void ATapFlipsAToggleAndSettingItRaisesOnlyOnAChange()
    {
        ToogleButton toggle = Load<ToogleButton>();
        var changes = new List<bool>();
        toggle.OnStateChanged += (sender, isChecked) => changes.Add(isChecked);

        // The tap checks the toggle and raises true, setting true again raises nothing, and
        // setting false raises false.
        Tap(toggle);
        toggle.IsChecked = true;
        toggle.IsChecked = false;

        Assert.Equal(new[] { true, false }, changes);
        Assert.Equal("unchecked", toggle.GetComponent<tk2dSprite>().spriteName);
    }

    [Fact]
    public void PagesSitOneWidthApartStopAtTheEndsAndASwipeSnapsToTheNearest()
    {
        PageSelector selector = Load<PageSelector>();
        var pages = new List<int>();
        selector.PageSwitched.AddListener(() => pages.Add(selector.currentPageNumber));
        selector.Init(640f, 10);

        selector.SwitchToPage(3);
        // Page 3 sits two widths left of page 1: -2 × 640 = -1280.
        Assert.Equal(-1280f, selector.content.transform.localPosition.x);
        selector.SwitchToPage(12);
        // Page 12 stops at page 10, at -9 × 640 = -5760. A 700 swipe leaves -5060, nearest to page
        // 9 at -5120. A further 250 leaves -4870, still nearest page 9, which raises the event
        // again.
        selector.GetComponent<TransformGesture>().Swipe(new Vector3(700f, 0f, 0f));
        selector.GetComponent<TransformGesture>().Swipe(new Vector3(250f, 0f, 0f));

        Assert.Equal(new[] { 3, 10, 9, 9 }, pages);
        Assert.Equal(-5120f, selector.content.transform.localPosition.x);
    }
}
