/*
 * Rate prompt. Each button closes the dialog with its own result: close gives "CANCELED", like
 * gives "POSITIVE" and dislike gives "NEGATIVE".
 */
using UnityEngine;
using UnityEngine.UI;
using Tween;

public class RateUsDialog : Dialog
{
    public Button closeButton;
    public Button likeButton;
    public Button dislikeButton;

    protected override void Start()
    {
        base.Start();

        closeButton.OnPressed += delegate
        {
            Close("CANCELED");
        };

        likeButton.OnPressed += delegate
        {
            Close("POSITIVE");
        };

        dislikeButton.OnPressed += delegate
        {
            Close("NEGATIVE");
        };
    }
}
