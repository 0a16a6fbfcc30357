/*
 * Shows the double-gems boost as a button with three looks: a countdown while the timer runs, an
 * infinity mark for the endless purchase, and a dimmed, bouncing icon when inactive. Update picks
 * the state every frame from Player and GameState. Each Set method only restyles and starts or
 * stops the tween when the state actually changes, but the running timer text is refreshed on
 * every frame. Pressing the button opens the gem purchase dialog unless endless double gems were
 * already owned at Start.
 */
using Tween;
using UnityEngine;

public class DoubleGemsIcon : Button {
    [Header("Prefabs")]
    public tk2dSprite doubleGemsIcon;
    public TextLabel doubleGemsTime;
    public tk2dSprite infinityIcon;
    
    [Header("Settings")]
    public Color doubleGemsEnabled;
    public Color doubleGemsDisabled;

    enum State {
        Enabled, Disabled, Endless, Empty
    }

    /// <summary>
    /// Starts as Empty, a value that none of the Set methods matches, so the first Update always
    /// applies a full style.
    /// </summary>
    State currentState = State.Empty;

    /// <summary>
    /// Captured at Start and restored whenever the bounce tween is stopped, so the icon does not
    /// stay stuck mid-jump.
    /// </summary>
    Vector3 restPosition;

    protected void Start() {
        restPosition = doubleGemsIcon.transform.localPosition;
        infinityIcon.color = doubleGemsEnabled;
        if (Player.EndlessDoubleGems) {
            SetDoubleGemsEndless();
        } else {
            // The handler is attached only in this branch. If endless gems are bought later, the
            // existing handler stays.
            OnPressed += (sender, args) => {
                OpenPurchaseJemsDialog();
            };
        }
    }

    void Update() {
        if (Player.EndlessDoubleGems) {
            SetDoubleGemsEndless();
        } else if (GameState.Instance.doubleGemsTime > 0) {
            SetDoubleGemsEnabled();
        } else {
            SetDoubleGemsDisabled();
        }
    }

    void OpenPurchaseJemsDialog() {
        GameState.Instance.OpenPurchaseJemsDialog();
    }

    void SetDoubleGemsEnabled() {
        if (currentState != State.Enabled) {
            doubleGemsIcon.color = doubleGemsEnabled;
            doubleGemsTime.Color = doubleGemsEnabled;
            currentState = State.Enabled;
            infinityIcon.SetSprite("emptyDot");
            doubleGemsIcon.StopAllTweens();
            doubleGemsIcon.transform.localPosition = restPosition;
        }
        // Runs on every frame, not just on entry, so the countdown keeps ticking.
        doubleGemsTime.Text = Utils.SecondsToTime((int)GameState.Instance.doubleGemsTime, true);
    }

    void SetDoubleGemsDisabled() {
        if (currentState != State.Disabled) {
            doubleGemsIcon.color = doubleGemsDisabled;
            doubleGemsTime.Color = doubleGemsDisabled;
            doubleGemsTime.Text = "0 : 00";
            infinityIcon.SetSprite("emptyDot");
            currentState = State.Disabled;
            Vector3 position = doubleGemsIcon.transform.localPosition;
            // Loop: wait 1 s, rise 15 units in 0.4 s, then bounce back to the position captured on
            // entering this state in 0.6 s, moving on the Y axis only.
            doubleGemsIcon.RunTween(new RepeatForever(new Sequence(
                new Delay(1.0f),
                new EaseExponentialOut(new PositionBy(0.0f, 15.0f, 0.4f)),
                new EaseBounceOut(new PositionTo(position, 0.6f, Space.Self, Axes.Y))
            )));
        }
    }

    void SetDoubleGemsEndless() {
        if (currentState != State.Endless) {
            doubleGemsIcon.color = doubleGemsEnabled;
            doubleGemsTime.Color = doubleGemsEnabled;
            doubleGemsTime.Text = string.Empty;
            infinityIcon.SetSprite("infinityIcon");
            currentState = State.Endless;
            doubleGemsIcon.StopAllTweens();
            doubleGemsIcon.transform.localPosition = restPosition;
        }
    }
}
