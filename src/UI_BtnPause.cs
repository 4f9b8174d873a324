/*
 * Opens the in-battle settings panel from its prefab and calls its OpenPage if the panel was
 * created.
 */
using UnityEngine;

//前景:ポーズ
public class UI_BtnPause : MonoBehaviour {

    void OnClick() {
        GameObject obj = StaticPoint.pUITool.CreatePanel("Ui/Prefab/P_FightSetting");
        if (obj) {
            obj.GetComponent<P_FightSetting>().OpenPage();
        }
    }
}
