/*
 * Defeat dialog showing the level number and the session's completeness percentage. Replay closes
 * with "NEGATIVE" and the close button with "CANCELED", the same strings the complete dialog uses.
 */
using UnityEngine;

public class LevelDefeatDialog : Dialog {

    public TextLabel caption;
    public TextLabel completeness;
    public Button closeButton;
    public Button replayButton;

    protected override void Start() {
        base.Start();
        caption.Text = string.Format("LEVEL {0}", Player.CurrentLevel);
        completeness.Text = string.Format("{0}%", GameSessionState.Instance.completeness);
        closeButton.OnPressed += (sender, args) => {
            ToLevelSelect();
        };
        replayButton.OnPressed += (sender, args) => {
            RestartLevel();
        };
    }

    void RestartLevel() {
        Close("NEGATIVE");
    }

    void ToLevelSelect() {
        Close("CANCELED");
    }
}
