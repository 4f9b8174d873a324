/*
 * Buys energy with diamonds. A player with fewer diamonds than the energy price gets tip 381;
 * otherwise a purchase request is sent behind a waiting page.
 */
using UnityEngine;

public class Btn_SendBuyEngry : MonoBehaviour {

    private void OnClick() {
        if (PlayerData.iDiamon < DBFData.m_DBFItem.GetDiamond((int)Bag.Energy)) {
            StaticPoint.pTip.TipStrID(381);
            return;
        }

        StaticPoint.pLoading.OpenPage((int)eLangTip.WaitAmin);
        if (!cServer.m_ccClientNetwork.Send_Item(PlayerData.iGUID, (int)Bag.Energy)) {
            StaticPoint.pTip.TipStrID((int)eLangTip.FailServer);
            StaticPoint.pLoading.LeavePage();
            return;
        }
    }
}
