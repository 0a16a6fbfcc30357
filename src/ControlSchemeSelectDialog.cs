/// <summary>
/// Lets the player choose one of four control schemes, numbered 0 to 3, through check boxes that
/// act like radio buttons. Each press stores the number in Player.ControlScheme, tells TouchInput
/// to reapply its scheme (passing whether a game session exists), and checks only the matching box.
/// Start runs the same path with the stored value so the boxes match it when the dialog opens.
/// </summary>
public class ControlSchemeSelectDialog : Dialog {
    public CheckBox invisibleScheme;
    public CheckBox leftHandedScheme;
    public CheckBox twoHandedScheme;
    public CheckBox rightHandedScheme;
    public Button closeButton;

    protected override void Start() {
        base.Start();
        invisibleScheme.OnPressed += (sender, args) => {
            SetControlScheme(0);
        };
        leftHandedScheme.OnPressed += (sender, args) => {
            SetControlScheme(1);
        };
        twoHandedScheme.OnPressed += (sender, args) => {
            SetControlScheme(2);
        };
        rightHandedScheme.OnPressed += (sender, args) => {
            SetControlScheme(3);
        };
        closeButton.OnPressed += (sender, args) => {
            Close();
        };
        SetControlScheme(Player.ControlScheme);
    }

    void SetControlScheme(int controlScheme) {
        Player.ControlScheme = controlScheme;
        TouchInput.Instance.SetControlScheme(GameSessionState.IsCreated);
        invisibleScheme.IsChecked = controlScheme == 0;
        leftHandedScheme.IsChecked = controlScheme == 1;
        twoHandedScheme.IsChecked = controlScheme == 2;
        rightHandedScheme.IsChecked = controlScheme == 3;
    }
}
