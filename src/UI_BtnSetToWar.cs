/*
 * Marks one hero as the attacking hero. A click sets MainData.iMyHeroID to this GUID, or clears it
 * to 0 if this hero is already chosen, and then the whole army list is redrawn.
 */
using UnityEngine;

public class UI_BtnSetToWar : MonoBehaviour {
    public int iGUID;
    public UILabel pLb_Check;
    public UISprite pS_CheckBg;

    string strEnbleName = "ui_atlas_common_14";
    string strDisEnName = "ui_atlas_common_15";

    #region Core
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }

    void OnClick() {
        if (iGUID == MainData.iMyHeroID) {
            MainData.iMyHeroID = 0;
        }
        else {
            MainData.iMyHeroID = iGUID;
        }

        // The same hero is dropped from the defending slot, keeping the two roles on different
        // heroes.
        if (iGUID == MainData.iMyDefHeroID) {
            MainData.iMyDefHeroID = 0;
        }

        StaticPoint.pArmyList.RefreshAll();
    }

    public void RefreshBg() {
        if (iGUID == MainData.iMyHeroID) {
            pS_CheckBg.spriteName = strEnbleName;
        }
        else {
            pS_CheckBg.spriteName = strDisEnName;
        }

        ToolKit.SetStrByID(20, pLb_Check);
    }
    #endregion
}
