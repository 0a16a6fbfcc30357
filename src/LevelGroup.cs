/*
 * Fills one level-select page with a 3×4 grid of level buttons. Each button gets its level number
 * and lock state, and unlocked ones also get their star count from Player.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelGroup : MonoBehaviour {
    public RectTransform rectTransform;
    public TextLabel soonLabel;

    public void CreateButtons(int pageIndex) {
        Vector2 referenceResolution = GetComponentInParent<CanvasScaler>().referenceResolution;
        LevelOpenButton buttonPrefab = Resources.Load<LevelOpenButton>("Prefabs/UI/levelOpenButton");
        // Four rows of three give 12 levels per page. x runs from 1 to 3, so buttons sit at one,
        // two and three quarters of the reference width.
        for (int y = 0; y < 4; y++) {
            for (int x = 1; x <= 3; x++) {
                LevelOpenButton button = Instantiate(buttonPrefab, transform);
                button.transform.localPosition = new Vector3(
                    referenceResolution.x / 4.0f * x,
                    referenceResolution.y * 0.9f / 5.0f * (4.45f - y), -0.5f
                );
                int linearIndex = x + y * 3;
                // linearIndex runs from 1 to 12, so page 0 holds levels 1–12 and page 2 holds
                // 25–36.
                button.levelNumber = pageIndex * 12 + linearIndex;
                // Levels above the unlocked count, or beyond the total, are locked. levelNumber
                // must be set first because both branches and the numberOfStars setter read it.
                if (button.levelNumber > Mathf.Min(Player.LevelsUnlocked, Units.LevelsTotal)) {
                    button.levelState = LevelState.Locked;
                } else {
                    button.levelState = LevelState.Unlocked;
                    // Set after levelState because the numberOfStars setter reapplies the state
                    // before adding its own styling.
                    button.numberOfStars = Player.GetStarsCollectedOnLevel(button.levelNumber);
                }
            }
        }
    }
}
