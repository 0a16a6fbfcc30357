/*
 * Button that opens the treasures dialog. It shows a bouncing warning icon while a new achievement
 * is flagged, and Update hides the icon once the flag clears.
 */
using UnityEngine;
using Tween;
using Hive.GameCenter;

public class TreasureChestButton : IconButton
{
    public tk2dSprite warningIcon;
    public bool closeCurrentDialog;
    

    void Start()
    {
        OnPressed += delegate
        {
            ShowTreasureDialog();
        };
        
        EnableWarning(Player.HaveNewAchievement);
    }

    void EnableWarning(bool enable)
    {
        warningIcon.gameObject.SetActive(enable);

        if (enable)
        {
            var pos = warningIcon.transform.localPosition;
            // pos is captured before the loop, so each bounce lands back on the starting spot
            // instead of drifting 15 units up per cycle.
            warningIcon.RunTween(new RepeatForever(
            new Sequence(
                new Delay(1f),
                new EaseExponentialOut(new PositionBy(0f, 15f, 0.4f, Space.Self)),
                new EaseBounceOut(new PositionTo(pos, 0.6f, Space.Self, Axes.All))
                )));
        }
    }

    private void ShowTreasureDialog()
    {
        GameState.Instance.OpenTreasuresDialog(closeCurrentDialog);
    }

    void Update()
    {
        // Checking activeInHierarchy makes this run once, when the flag first clears.
        if (!Player.HaveNewAchievement && warningIcon.gameObject.activeInHierarchy)
        {
            EnableWarning(false);
        }
    }
}
