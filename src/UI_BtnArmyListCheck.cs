/*
 * Acts as the check box on an army-list entry and behaves by panel type. On the hero-increase
 * panel, a click opens that hero's increase page. On the soldier-to-war panel, it toggles the
 * entry's selection, with the selected count shared through StaticPoint.pArmyList. RefreshBg keeps
 * the sprite and label in step with bSelect.
 */
using UnityEngine;

public class UI_BtnArmyListCheck : MonoBehaviour {
    public int iGUID;
    public bool bSelect;
    public GameObject Lb_Check;
    public GameObject S_CheckBg;
    public Panel_Type iType;

    string strEnbleName = "ui_atlas_common_14";
    string strDisEnName = "ui_atlas_common_15";

    #region Core
    void OnClick() {
        if (iType == Panel_Type.Type_HeroIncrease) {
            UIControl.pUIControl.ChangePage(UI_Name.CheckIncrease, iGUID);
        }
        else if (iType == Panel_Type.Type_SoldierToWar) {
            // An entry can be selected only while the shared count is below MAX_SOLDIERTOWAR. At
            // the limit, a click on an unselected entry changes nothing but still triggers the
            // refresh calls.
            if (!bSelect && StaticPoint.pArmyList.iSelectCount < GameDefine.MAX_SOLDIERTOWAR) {
                bSelect = true;
                StaticPoint.pArmyList.iSelectCount++;
            }
            else if (bSelect) {
                bSelect = false;
                StaticPoint.pArmyList.iSelectCount--;
            }
            RefreshBg();
            StaticPoint.pArmyList.UpdateToSoliderID();
        }
    }

    public void RefreshBg() {
        if (iType == Panel_Type.Type_HeroIncrease) {
            ToolKit.SetStrByID(27, Lb_Check.GetComponent<UILabel>());
            if (bSelect) {
                S_CheckBg.GetComponent<UISprite>().spriteName = strEnbleName;
            }
            else {
                S_CheckBg.GetComponent<UISprite>().spriteName = strDisEnName;
            }
        }
        else if (iType == Panel_Type.Type_SoldierToWar) {
            if (bSelect) {
                S_CheckBg.GetComponent<UISprite>().spriteName = strEnbleName;
                ToolKit.SetStrByID(148, Lb_Check.GetComponent<UILabel>());
            }
            else {
                S_CheckBg.GetComponent<UISprite>().spriteName = strDisEnName;
                ToolKit.SetStrByID(149, Lb_Check.GetComponent<UILabel>());
            }
        }
    }
    #endregion
}
