/*
 * Runs one button in the battle item tray. It registers itself with the item system under its item
 * ID, and Refresh moves it between the usable and unused groups. A click pauses the game behind a
 * half-transparent loading page, closes the tray and sends a use request. If the request cannot be
 * sent, the tip shows and the page and pause are undone.
 */
using UnityEngine;

public class Btn_UseItem : MonoBehaviour {

    public int iItemID;
    public bool bActive = false;

    public GameObject pDiamond;

    public UILabel pLbNum;


    // Use this for initialization
    void Start() {
        StaticPoint.pItem.pBtnItem.Add(iItemID, this);
    }

    void OnClick() {
        StaticPoint.pLoading.OpenPage((int)eLangTip.WaitAmin);
        StaticPoint.pLoading.SetAlpha(0.5f);
        StaticPoint.pSysMain.SetPause(true);
        StaticPoint.pItem.pItemConrtol.CloseList();
        if (!cServer.m_ccClientNetwork.Send_Item(PlayerData.iGUID, iItemID)) {
            StaticPoint.pTip.TipStrID((int)eLangTip.FailServer);
            StaticPoint.pLoading.LeavePage();
            StaticPoint.pSysMain.SetPause(false);
        }
    }

    public void Refresh() {
        // Owned copies take priority: with 3 in the bag the button shows x3 and no diamond. The
        // diamond price is used only when none are owned. If the price is also unaffordable, the
        // button is hidden under pG_NoUseItem.
        if (PlayerData.ItemBag.ContainsKey(iItemID) && PlayerData.ItemBag[iItemID] > 0) {
            gameObject.SetActive(true);
            gameObject.transform.parent = StaticPoint.pItem.pG_Item.transform;
            pDiamond.SetActive(false);
            pLbNum.text = string.Format("x{0}", PlayerData.ItemBag[iItemID]);
        }
        else if (PlayerData.iDiamon >= DBFData.m_DBFItem.GetDiamond(iItemID)) {
            gameObject.SetActive(true);
            gameObject.transform.parent = StaticPoint.pItem.pG_Item.transform;
            pDiamond.SetActive(true);
            pLbNum.text = string.Format("x{0}", DBFData.m_DBFItem.GetDiamond(iItemID));
        }
        else {
            gameObject.SetActive(false);
            gameObject.transform.parent = StaticPoint.pItem.pG_NoUseItem.transform;
        }
    }
}
