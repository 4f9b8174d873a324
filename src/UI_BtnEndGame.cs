/*
 * Ends the current battle as a loss, but only once the tutorial has reached CheckNoFly. Before
 * that, holding the button shows a hint and clicks are ignored. If a settings panel is linked, it
 * is destroyed and unused assets are unloaded.
 */
using UnityEngine;

//顔ボタン:終了
public class UI_BtnEndGame : MonoBehaviour {    
    public GameObject PanelSetting;

    public GameObject pObjTip;
    public UILabel pLbTip;

    void Start() {
        ToolKit.SetStrByID(568, pLbTip);
        pObjTip.SetActive(false);
    }

    void OnPress(bool bPress) {
        if (bPress) {
            if (Setting.iTeach < (int)eTeach.CheckNoFly) {
                pObjTip.SetActive(true);
            }
        }
        else {
            pObjTip.SetActive(false);
        }
    }

    void OnClick() {
        if (Setting.iTeach < (int)eTeach.CheckNoFly) {
            return;
        }

        // Does nothing once the game is no longer running.
        if(!MainData.bIsGameRun) {
            return;
        }

        StaticPoint.pEndShow.bShowBtn = false;
        StaticPoint.pSysMain.GameOver(false);
        if (PanelSetting != null) {
            Destroy(PanelSetting);
            Resources.UnloadUnusedAssets();
        }
    }
}
