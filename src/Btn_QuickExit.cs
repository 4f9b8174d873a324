/*
 * Leaves the battle for the main scene, but only once the tutorial has reached the CheckNoFly
 * step. Before that step, holding the button shows a hint and a click does nothing.
 */
using UnityEngine;

public class Btn_QuickExit : MonoBehaviour {

    public GameObject pObjTip;
    public UILabel pLbTip;

    void Start() {
        ToolKit.SetStrByID(568, pLbTip);   
        pObjTip.SetActive(false);
    }
   
    void OnPress(bool bPress) {
        if (bPress) {
            if(Setting.iTeach < (int)eTeach.CheckNoFly) {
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

        gameObject.SetActive(false);
        StaticPoint.pLoading.OpenPage(390);
        // Battle state is cleared before the main scene starts loading.
        StaticPoint.pSysMain.ClearData();
        Application.LoadLevelAsync("S_MainScene");
    }
}
