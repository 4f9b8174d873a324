/*
 * Labels the button with string 563. On click, it frees unused assets and loads the fight scene
 * asynchronously.
 */
using UnityEngine;

public class Btn_ToBattle : MonoBehaviour {
    public UILabel pLbSrc;

    void Start() {
        ToolKit.SetStrByID(563, pLbSrc);
    }

    private void OnClick() {
        Resources.UnloadUnusedAssets();
        Application.LoadLevelAsync("S_Fight");
    }
}
