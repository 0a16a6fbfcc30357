/// <summary>
/// A two-state button: each press flips IsChecked, the tk2dSprite on the same object shows
/// "checked" or "unchecked", and OnStateChanged reports each new value with its sender.
/// </summary>
public delegate void ToogleButtonHandler<T>(T sender, bool isChecked);

/// <summary>
/// A tap flips IsChecked; OnStateChanged follows each change of it, from a tap or from code.
/// </summary>
public class ToogleButton : Button {
    public event ToogleButtonHandler<ToogleButton> OnStateChanged;

    private bool _isChecked;

    public bool IsChecked {
        get {
            return _isChecked;
        } set {
            // Setting the value it already has does nothing, so there is no redraw and no event;
            // Awake shows the initial unchecked frame itself.
            if (_isChecked != value) {
                _isChecked = value;
                ShowState();
                StateChanged();
            }
        }
    }

    protected override void Awake() {
        base.Awake();
        ShowState();
        OnPressed += (sender, args) => {
            IsChecked = !IsChecked;
        };
    }

    void ShowState() {
        GetComponent<tk2dSprite>().SetSprite(_isChecked ? "checked" : "unchecked");
    }

    protected virtual void StateChanged() {
        if (OnStateChanged != null) {
            OnStateChanged(this, _isChecked);
        }
    }
}
