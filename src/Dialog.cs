using UnityEngine;

/// <summary>
/// Base of the game's dialogs: Close hands its result to the handler the dialog was opened with,
/// then removes the dialog.
/// </summary>
public class Dialog : MonoBehaviour {
    private DialogHandler handler;

    /// <summary>
    /// Opens the dialog's prefab, named after its class, e.g. "Prefabs/UI/optionsDialog".
    /// </summary>
    public static T Open<T>(DialogHandler handler) where T : Dialog {
        string name = typeof(T).Name;
        T dialog = Instantiate(Resources.Load<T>("Prefabs/UI/" + char.ToLowerInvariant(name[0]) + name.Substring(1)));
        dialog.handler = handler;
        return dialog;
    }

    protected virtual void Start() {
    }

    /// <summary>
    /// Closes with no result.
    /// </summary>
    public void Close() {
        Close(null);
    }

    public void Close(string result) {
        Debug.Log(name + " closed: " + (result ?? "no result"));
        if (handler != null) {
            handler(this, result);
        }
        Destroy(gameObject);
    }
}
