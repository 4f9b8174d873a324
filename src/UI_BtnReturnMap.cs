/*
 * Hides itself, clears battle data and loads the main scene asynchronously.
 */
using UnityEngine;

public class UI_BtnReturnMap : MonoBehaviour {

    void OnClick() {
        gameObject.SetActive(false);
        StaticPoint.pSysMain.ClearData();
        Application.LoadLevelAsync("S_MainScene");
    }
}
