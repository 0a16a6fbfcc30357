/*
 * Guided tutorial made of four chained hints: hold right, hold left, tap to place a bomb, tap to
 * continue. Show waits, pauses the game and reveals the first hint. Each gesture resumes the game,
 * hides its hint, runs a character action, then after the same delay pauses again and shows the
 * next hint. Movement is stored in axis, applied in FixedUpdate, and cleared by CharacterStop.
 * Start must run before Show, because it wires the gestures and sets the static instance.
 */
using UnityEngine;
using System.Collections;
using TouchScript.Gestures;

public class Tutorial : MonoBehaviour
{
    [Header("Prefabs")]
    public GameObject holdToGoRight;
    public GameObject holdToGoLeft;
    public GameObject tapToPlaceBomb;
    public GameObject tapToContinue;

    [Header("Settings")]
    public float delay = 1;

    private PressGesture _goRight;
    private PressGesture _goLeft;
    private TapGesture _placeBomb;
    private TapGesture _continue;

    private float axis;

    delegate void CharacterAction();

    private static Tutorial _instance = null;
    public static Tutorial Instance
    {
        get
        {
            return _instance;
        }
    }

    void Start()
    {
        _instance = this;

        _goRight = holdToGoRight.GetComponent<PressGesture>();
        _goLeft = holdToGoLeft.GetComponent<PressGesture>();
        _placeBomb = tapToPlaceBomb.GetComponent<TapGesture>();
        _continue = tapToContinue.GetComponent<TapGesture>();

        _goRight.Pressed += delegate
        {
            StartCoroutine(HideHint(holdToGoRight, holdToGoLeft, CharacterGoRight));
        };

        _goLeft.Pressed += delegate
        {
            StartCoroutine(HideHint(holdToGoLeft, tapToPlaceBomb, CharacterGoLeft));
        };

        _placeBomb.Tapped += delegate
        {
            StartCoroutine(HideHint(tapToPlaceBomb, tapToContinue, CharacterPlaceBomb));
        };

        _continue.Tapped += delegate
        {
            StartCoroutine(HideHint(tapToContinue, null, null));
        };

        // The later hints start hidden so that only the chain reveals them.
        holdToGoLeft.SetActive(false);
        tapToPlaceBomb.SetActive(false);
        tapToContinue.SetActive(false);
    }
        
    public void Show()
    {
        StartCoroutine(ShowHint(holdToGoRight));
    }

    IEnumerator ShowHint(GameObject hint)
    {
        // The wait uses real time, so it does not depend on time scale. The pause comes after it,
        // so the character's action plays during the delay.
        yield return new WaitForSecondsRealtime(delay);
        GameSessionState.Instance.PauseImmediate();
        hint.SetActive(true);
    }

    IEnumerator HideHint(GameObject hint, GameObject next, CharacterAction action)
    {
        GameSessionState.Instance.ResumeImmediate();
        hint.SetActive(false);

        if (action != null)
        {
            action();
        }

        if (next != null)
        {
            // Yielding the nested enumerator runs ShowHint inside this coroutine, so the next hint
            // appears delay seconds after the action starts.
            yield return ShowHint(next);
        }
    }

    private void CharacterGoRight()
    {
        axis = 1f;
        StartCoroutine(CharacterStop());
    }

    private void CharacterGoLeft()
    {
        axis = -1f;
        StartCoroutine(CharacterStop());
    }

    private IEnumerator CharacterStop()
    {
        // The move lasts delay seconds of real time. With delay 1, the character walks for one
        // second and is then stopped.
        yield return new WaitForSecondsRealtime(delay);
        axis = 0f;

        if (Character.IsCreated)
        {
            Character.Instance.Stop();
        }
        
    }

    private void CharacterPlaceBomb()
    {
        if (Character.IsCreated)
        {
            Character.Instance.UseItem();
        }
    }

    void FixedUpdate()
    {
        // Applied every physics step while axis is nonzero, and skipped when no character exists.
        if (axis != 0 && Character.IsCreated)
        {
            Character.Instance.MoveDirection(axis);
        }
    }
}
