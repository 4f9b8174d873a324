/*
 * Restarts the current battle. If a settings panel is linked, it is destroyed and unused assets
 * are unloaded.
 */
using UnityEngine;

public class Btn_RestartGame : MonoBehaviour {

    public GameObject PanelSetting;
    //===============================
    // Event Fun.
    //===============================

    void OnClick() {
        StaticPoint.pSysMain.Restrart();

        if (PanelSetting != null) {
            Destroy(PanelSetting);
            Resources.UnloadUnusedAssets();
        }
    }
}
