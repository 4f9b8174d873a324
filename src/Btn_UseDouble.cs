/*
 * Buys the double item from a paused offer, then closes the offer and restarts the war. Refresh
 * shows either the diamond price or the owned count.
 */
using UnityEngine;

public class Btn_UseDouble : MonoBehaviour {

    public int iItemID;

    public GameObject pDiamond;
    public GameObject Black;
    public UILabel pLbNum;
    // Use this for initialization
    void Start() {
        Refresh();
    }

    void OnClick() {
        // The offer closes and the war resumes whether or not the request was sent; a send failure
        // only adds a tip and leaves the loading page.
        if (!cServer.m_ccClientNetwork.Send_Item(PlayerData.iGUID, iItemID)) {
            StaticPoint.pTip.TipStrID((int)eLangTip.FailServer);
            StaticPoint.pLoading.LeavePage();
        }
        //執行可以進行連續
        gameObject.transform.parent.gameObject.SetActive(false);
        Black.SetActive(false);

        MainData.bIsGamePause = false;
        StaticPoint.pSysMain.StartWar();
    }

    public void Refresh() {
        // With enough diamonds it shows x plus the price, for example x5. Otherwise it shows
        // string 8 followed by the owned count in brackets, for example (2).
        if (PlayerData.iDiamon >= DBFData.m_DBFItem.GetDiamond(iItemID)) {
            pDiamond.SetActive(true);
            pLbNum.text = string.Format("x{0}", DBFData.m_DBFItem.GetDiamond(iItemID));
            return;
        }
        else {
            pDiamond.SetActive(false);
            ToolKit.SetStrByID(8, pLbNum);
            pLbNum.text = pLbNum.text + "(" + PlayerData.ItemBag[iItemID] + ")";
            return;
        }
    }
}
