using UnityEngine;

/// <summary>
/// Holds a page name; its handlers are empty.
/// </summary>
public class UI_BtnClose : MonoBehaviour {
    public UI_Name pUIName = UI_Name.Null;

    #region Core
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }

    void OnClick() {
    }
    #endregion
}
