/*
 * Level-select screen that lays out numberOfPages LevelGroup pages side by side, each one
 * reference-resolution width apart. It registers the page-change handler, puts the game into the
 * menu state, then jumps to the stored page. UpdatePageNumber writes every page change back to
 * Player.CurrentLevelPage, so the screen reopens where it was left. Closing the screen or pressing
 * back returns to the start screen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelectDialog : SceneScreen {
    public Button closeDialogButton;
    public TextLabel pageNumber;
    public PageSelector selector;

    private float pageWidth;
    public int numberOfPages = 10;

    protected override void Start() {
        base.Start();
        // One page equals the canvas reference width, so exactly one group fills the view.
        pageWidth = GetComponent<CanvasScaler>().referenceResolution.x;
        LevelGroup groupPrefab = Resources.Load<LevelGroup>("Prefabs/UI/levelGroup");
        for (int index = 0; index < numberOfPages; index++) {
            LevelGroup group = Instantiate(groupPrefab, selector.content.transform);
            group.transform.localPosition = new Vector3(index * pageWidth, 0.0f, -0.5f);
            // Passed the 0-based index; LevelGroup turns it into level numbers starting at
            // index·12 + 1.
            group.CreateButtons(index);
            // Only the last page shows the "soon" label.
            group.soonLabel.gameObject.SetActive(index == numberOfPages - 1);
        }
        closeDialogButton.OnPressed += (sender, args) => {
            GameState.Instance.ToStartScreen(gameObject.scene);
        };
        selector.Init(pageWidth, numberOfPages);
        selector.PageSwitched.AddListener(UpdatePageNumber);
        GameState.Instance.state = GameStateType.InMenu;
        // Passing false matches the ControlSchemeSelectDialog call, which passes whether a game
        // session exists.
        TouchInput.Instance.SetControlScheme(false);
        selector.SwitchToPage(Player.CurrentLevelPage);
    }

    void UpdatePageNumber() {
        // currentPageNumber is 1-based, for example "3 / 10".
        pageNumber.Text = string.Format("{0} / {1}", selector.currentPageNumber, numberOfPages);
        Player.CurrentLevelPage = selector.currentPageNumber;
    }

    public override void OnBackButtonPressed() {
        GameState.Instance.ToStartScreen(gameObject.scene);
    }
}
