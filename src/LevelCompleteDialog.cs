/*
 * Post-level dialog showing the level caption with three exits. Each button closes the dialog with
 * its own result string: replay gives "NEGATIVE", level select gives "CANCELED", and next level
 * gives "POSITIVE".
 */
using UnityEngine;

public class LevelCompleteDialog : Dialog {
    public tk2dSprite stars;
    public TextLabel caption;
    public Button closeButton;
    public Button replayButton;
    public Button nextButton;

    protected override void Start() {
        base.Start();
        caption.Text = string.Format("LEVEL {0}", Player.CurrentLevel);
        closeButton.OnPressed += (sender, args) => {
            ToLevelSelect();
        };
        replayButton.OnPressed += (sender, args) => {
            RestartLevel();
        };
        nextButton.OnPressed += (sender, args) => {
            NextLevel();
        };
    }

    void RestartLevel() {
        Close("NEGATIVE");
    }

    void ToLevelSelect() {
        Close("CANCELED");
    }

    void NextLevel() {
        Close("POSITIVE");
    }
}
