/*
 * Claims one gift, named by iItemID, from the server while a waiting page is shown. If the send
 * fails, a tip is shown and that page is closed.
 */
using UnityEngine;

public class Btn_GetGift : MonoBehaviour {
    public UILabel LbGet;
    public int iItemID;

    void Start() {
        ToolKit.SetStrByID(143, LbGet);
    }

    private void OnClick() {
        StaticPoint.pLoading.OpenPage((int)eLangTip.WaitAmin);

        if (!cServer.m_ccClientNetwork.Send_GiftSingle(PlayerData.iGUID, iItemID)) {
            StaticPoint.pTip.TipStrID((int)eLangTip.FailServer);
            StaticPoint.pLoading.LeavePage();

            return;
        }
    }
}
