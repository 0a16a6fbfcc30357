/*
 * Shows an on-screen countdown and then restores the time scale to resume play. Resume restarts
 * the countdown. CancelResume aborts it, removes any control-scheme hint and clears the text.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ResumeGameCounter : MonoBehaviour
{
    public TextLabel timeToResumeText;

    public void Resume()
    {
        StopAllCoroutines();
        StartCoroutine(ResumeGame());
    }

    public void CancelResume()
    {
        InvisibleSchemeHint.Destroy();
        timeToResumeText.Text = string.Empty;
        StopAllCoroutines();
    }

    IEnumerator ResumeGame()
    {
        if (Player.ControlScheme == 0)
        {
            InvisibleSchemeHint.Create(GameSessionState.Instance.transform);
        }

        float timeToResume = 4;

        SoundManager.Instance.PlaySfx("Audio/Sound/ui_count");
        while (timeToResume >= 1)
        {
            yield return null;
            // Unscaled time is used because timeScale is set to 1 only after the count. Starting
            // from 4, the truncated label reads 3, 2, 1, then "GO!" once the value drops below 1.
            timeToResume -= Time.unscaledDeltaTime;
            timeToResumeText.Text = ((int)timeToResume).ToString();
        }
        timeToResumeText.Text = "GO!";
        Time.timeScale = 1;
        
        yield return new WaitForSecondsRealtime(0.5f);
        timeToResumeText.Text = string.Empty;
    }
}
