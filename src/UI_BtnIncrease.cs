/*
 * Raises a hero's quality by one step. A click is refused at the maximum quality; otherwise it
 * logs the target quality, sends the request, and refreshes this button and the card view.
 * RefreshBtn enables the button only when the hero is below the maximum and the bag holds the
 * needed items.
 */
using UnityEngine;

public class UI_BtnIncrease : MonoBehaviour {
    public int iHeroID;

    private void OnClick() {
        if (PlayerData.HeroInfo[iHeroID].m_iQuality >= GameDefine.MAX_HEROQUELITY) {
            return;
        }

        if (GoogleAnalytics.instance) {
            // The hero's name is logged in English, and the logged value is the quality being
            // reached.
            string pTempStr = DBFData.m_DBFString.GetEngSting(DBFData.m_DBFHero.GetObjNameID(iHeroID));
            GoogleAnalytics.instance.LogEvent(PlayerData.iGUID, Event_Category.Hero, pTempStr, Event_Lable.Null, PlayerData.HeroInfo[iHeroID].m_iQuality + 1);
        }

        StaticPoint.pLoading.OpenPage((int)eLangTip.WaitAmin);

        if (!cServer.m_ccClientNetwork.Send_HeroIncrease(PlayerData.iGUID, iHeroID)) {
            StaticPoint.pTip.TipStrID((int)eLangTip.FailServer);
            StaticPoint.pLoading.LeavePage();
        }

        // The button and the card are refreshed right after sending, before any server reply.
        RefreshBtn();

        StaticPoint.pCheckIncrease.RefreshCard();
    }

    public void RefreshBtn() {
        if (PlayerData.HeroInfo[iHeroID].m_iQuality >= GameDefine.MAX_HEROQUELITY || !CheckItem()) {
            gameObject.GetComponent<UIButton>().isEnabled = false;
        }
        else {
            gameObject.GetComponent<UIButton>().isEnabled = true;
        }
    }

    bool CheckItem() {
        int iNeedCount;
        int iNeedID;

        // The needs come from the power-up table row for the next quality; for example, quality 2
        // reads row 3. The same count applies to each of the MAX_POWERITEM item IDs, and any
        // missing or short item fails the check.
        iNeedCount = DBFData.m_DBFPowerUp.GetCount(PlayerData.HeroInfo[iHeroID].m_iQuality + 1);

        for (int i = 0; i < GameDefine.MAX_POWERITEM; i++) {
            iNeedID = DBFData.m_DBFPowerUp.GetItemID(PlayerData.HeroInfo[iHeroID].m_iQuality + 1, i);

            //Check have item
            if (!PlayerData.ItemBag.ContainsKey(iNeedID) || PlayerData.ItemBag[iNeedID] < iNeedCount) {
                return false;
            }
        }

        return true;
    }
}
