/*
 * Marks one hero as the defending hero. A click sets MainData.iMyDefHeroID to this GUID, or clears
 * it to 0 if this hero is already chosen, and then the whole army list is redrawn.
 */
using UnityEngine;

public class UI_BtnSetGuard : MonoBehaviour {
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
        if (iGUID == MainData.iMyDefHeroID) {
            MainData.iMyDefHeroID = 0;
        }
        else {
            MainData.iMyDefHeroID = iGUID;
        }

        // The same hero is dropped from the attacking slot, keeping the two roles on different
        // heroes.
        if (iGUID == MainData.iMyHeroID) {
            MainData.iMyHeroID = 0;
        }

        StaticPoint.pArmyList.RefreshAll();
    }
        
    public void RefreshBg() {
        if (iGUID == MainData.iMyDefHeroID) {
            pS_CheckBg.spriteName = strEnbleName;
        }
        else {
            pS_CheckBg.spriteName = strDisEnName;
        }

        ToolKit.SetStrByID(19, pLb_Check);
    }
    #endregion
}
