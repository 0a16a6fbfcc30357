/// <summary>
/// Raises its own OnStateChanged, typed to IconToogleButton, with IsChecked whenever StateChanged
/// runs.
/// </summary>
public class IconToogleButton : ToogleButton {
    public new event ToogleButtonHandler<IconToogleButton> OnStateChanged;

    protected override void StateChanged() {
        if (OnStateChanged != null) {
            OnStateChanged(this, IsChecked);
        }
    }
}
