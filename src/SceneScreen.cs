using UnityEngine;

/// <summary>
/// A screen that fills its scene; the back key reaches OnBackButtonPressed.
/// </summary>
public class SceneScreen : MonoBehaviour {
    protected virtual void Start() {
    }

    public virtual void OnBackButtonPressed() {
    }

    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            OnBackButtonPressed();
        }
    }
}
