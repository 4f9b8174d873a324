using UnityEngine;

/// <summary>
/// 繼續遊戲
/// </summary>
public class Btn_ResumeGame : MonoBehaviour {

    //===============================
    // Event Fun.
    //===============================

    void OnClick() {
        // Closes the pause and lets the battle continue.
        StaticPoint.pSysMain.SetPause(false);
    }
}
