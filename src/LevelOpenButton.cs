/*
 * Level buttons for the level-select grid. The setters for levelNumber, levelState and
 * numberOfStars each restyle the icon, number colour and star sprites at once, and numberOfStars
 * builds on the state style. LevelSettings holds the raw values behind these setters. On Start the
 * button scales in and starts listening for presses. A press starts the level only when the button
 * is unlocked and its page is the current one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelSettings {
    public int number = 1;
    public LevelState state;
    public int numberOfStars;
}

public class LevelOpenButton : Button {
    [Header("Prefabs")]
    public tk2dSprite icon;
    public tk2dSprite stars;
    public tk2dSprite starsBackground;
    public TextLabel number;

    [Header("Settings")]
    public Color locked = Color.gray;
    public Color unlocked = Color.cyan;
    public Color current = Color.white;
    public Color allStars = Color.yellow;

    LevelSettings settings = new LevelSettings();

    public LevelState levelState {
        get {
            return settings.state;
        } set {
            settings.state = value;
            switch (settings.state) {
                case LevelState.Locked:
                    number.Color = locked;
                    icon.SetSprite("inactiveLevelIcon");
                    starsBackground.SetSprite("emptyDot");
                    break;
                case LevelState.Unlocked:
                    number.Color = unlocked;
                    icon.SetSprite("goldLevelIcon");
                    break;
            }
        }
    }

    public int numberOfStars {
        get {
            return settings.numberOfStars;
        } set {
            settings.numberOfStars = value;
            // Under three stars, the state style is reapplied first so each branch below starts
            // from the plain locked or unlocked look.
            if (settings.numberOfStars < 3) {
                levelState = levelState;
                // Levels at or past the unlocked count hide the stars when there are none. Earlier
                // levels always show an "{n}Stars" sprite, even for zero.
                if (levelNumber >= Player.LevelsUnlocked) {
                    if (settings.numberOfStars == 0) {
                        stars.SetSprite("emptyDot");
                        starsBackground.SetSprite("emptyDot");
                    } else {
                        stars.SetSprite(string.Format("{0}Stars", settings.numberOfStars));
                        starsBackground.SetSprite("starsBackground");
                    }
                    // The frontier level is highlighted as the active one until it earns a star.
                    // After that it switches to the gold, all-stars look.
                    if (levelNumber == Player.LevelsUnlocked) {
                        if (settings.numberOfStars == 0) {
                            icon.SetSprite("activeLevelIcon");
                            number.Color = current;
                        } else {
                            icon.SetSprite("goldLevelIcon");
                            number.Color = allStars;
                        }
                    }
                } else {
                    stars.SetSprite(string.Format("{0}Stars", settings.numberOfStars));
                    starsBackground.SetSprite("starsBackground");
                }

            } else {
                icon.SetSprite("goldLevelIcon");
                number.Color = allStars;
                stars.SetSprite(string.Format("{0}Stars", settings.numberOfStars));
                starsBackground.SetSprite("starsBackground");
            }
        }
    }

    public int levelNumber {
        get {
            return settings.number;
        } 
        set {
            settings.number = value;
            // Numbers past the last level get a blank label, so empty slots on the last page show
            // no text.
            if (settings.number <= Units.LevelsTotal) {
                number.Text = settings.number.ToString();
            } else {
                number.Text = string.Empty;
            }
        }
    }

    void Start() {
        // Grows from 0 to full size over about 0.2 s using unscaled time, so it still runs when
        // the time scale is 0.
        StartCoroutine(ShowEffect());
        OnPressed += (sender, args) => {
            Pressed();
        };
    }

    private bool isOnCurrentLevelPage()
    {
        // Page of this level, 1-based: levels 1–12 are page 1 and level 13 gives 12 / 12 + 1 = 2.
        return ((settings.number - 1) / 12 + 1) == Player.CurrentLevelPage;
    }

    protected void Pressed() {
        // Presses on buttons from any page other than Player.CurrentLevelPage are ignored, just
        // like locked ones.
        if (settings.state != LevelState.Locked && isOnCurrentLevelPage())
        {
            Player.CurrentLevel = settings.number;
            GameState.Instance.TryStartLevel();
        }
        else {
            Debug.Log("Level " + levelNumber + " locked");
        }
    }

    System.Collections.IEnumerator ShowEffect() {
        var t = 0.0f;
        while (t < 1.0f) {
            yield return null;
            t += Time.unscaledDeltaTime * 5.0f;
            if (t > 1.0f) {
                t = 1.0f;
            }
            transform.localScale = Vector3.one * t;
        }
    }
}
