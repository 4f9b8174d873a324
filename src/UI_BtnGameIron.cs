using UnityEngine;

/// <summary>
/// Empty behaviour with no fields or logic.
/// </summary>
public class UI_BtnGameIron : MonoBehaviour {

    #region Core
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }
    #endregion
}
