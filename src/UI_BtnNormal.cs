/*
 * On click, records the current page and type as the main menu's back target, then opens MyTag
 * with iType.
 */
using UnityEngine;

public class UI_BtnNormal : MonoBehaviour {
    public UI_Name MyTag;
    public Panel_Type iType;

    #region Core
    void OnClick() {
        UIControl.pMainMenu.SetBackTag(UIControl.pUIControl.eNowPage, UIControl.pUIControl.iNowType);
        UIControl.pUIControl.ChangePage(MyTag, (int)iType);
    }
    #endregion
}
