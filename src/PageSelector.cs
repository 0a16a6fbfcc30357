using TouchScript.Gestures;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Pages its content sideways: page n (1-based) sits at x = -(n - 1) * pageWidth. A swipe drags
/// the content and lets it snap to the nearest page.
/// </summary>
public class PageSelector : MonoBehaviour {
    public GameObject content;
    public UnityEvent PageSwitched = new UnityEvent();

    private float pageWidth;
    private int pages;

    public int currentPageNumber { get; private set; }

    void Awake() {
        TransformGesture swipe = GetComponent<TransformGesture>();
        swipe.Transformed += (sender, args) => {
            content.transform.localPosition += new Vector3(swipe.DeltaPosition.x, 0.0f, 0.0f);
        };
        swipe.TransformCompleted += (sender, args) => {
            SwitchToPage(Mathf.RoundToInt(-content.transform.localPosition.x / pageWidth) + 1);
        };
    }

    public void Init(float pageWidth, int pages) {
        this.pageWidth = pageWidth;
        this.pages = pages;
    }

    /// <summary>
    /// Pages past either end stop at it.
    /// </summary>
    public void SwitchToPage(int page) {
        currentPageNumber = Mathf.Clamp(page, 1, pages);
        Vector3 position = content.transform.localPosition;
        position.x = -(currentPageNumber - 1) * pageWidth;
        content.transform.localPosition = position;
        PageSwitched.Invoke();
    }
}
