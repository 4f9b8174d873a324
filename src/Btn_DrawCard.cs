/*
 * Handles a card-draw button tied to one currency item. OnClick turns the item into a draw type
 * and asks the server for a hero draw. RefreshInfo rewrites the cost labels from the player's bag
 * and the item table.
 */
using UnityEngine;

public class Btn_DrawCard : MonoBehaviour {
    public int iItemID;
    public UILabel pLbCostName;
    public UILabel pLbNum;

    private void OnClick() {
        // Draw type sent to the server: 2 for the diamond item, 1 for the friend item, 0 for any
        // other item ID.
        int iType = 0;
        if (iItemID == GameDefine.ITEM_ID_DIAMOND) {
            if (GoogleAnalytics.instance)
                GoogleAnalytics.instance.LogEvent(PlayerData.iGUID, Event_Category.Friend, "Diamond Draw", Event_Lable.Null, iType);

            iType = 2;
        } else if (iItemID == GameDefine.ITEM_ID_FRIEND) {
            if (GoogleAnalytics.instance)
                GoogleAnalytics.instance.LogEvent(PlayerData.iGUID, Event_Category.Friend, "Friend Draw", Event_Lable.Null, iType);
            iType = 1;
        }

        // A false return means the request never went out, so a tip is shown and the loading page
        // is closed.
        if (!cServer.m_ccClientNetwork.Send_HeroDrawCard(PlayerData.iGUID, iType)) {
            StaticPoint.pTip.TipStrID((int)eLangTip.FailServer);
            StaticPoint.pLoading.LeavePage();
        }
    }

    //更新頁面資訊
    public void RefreshInfo() {
        //只能消耗某種貨幣
        //消耗道具或是剛好有道具
        if (iItemID == GameDefine.ITEM_ID_DIAMOND) {
            // Holding at least one of the item shows string 372 filled in with the held count, and
            // the price label shows dashes instead of a number.
            if (PlayerData.ItemBag.ContainsKey(GameDefine.ITEM_ID_DIAMOND) && PlayerData.ItemBag[GameDefine.ITEM_ID_DIAMOND] > 0) {
                ToolKit.SetStrByID(372, pLbCostName);
                pLbCostName.text = string.Format(pLbCostName.text, PlayerData.ItemBag[GameDefine.ITEM_ID_DIAMOND]);
                pLbNum.text = "----";
            }
            else {
                // With none held, the label shows this currency's own string and the price comes
                // from the item table's diamond cost.
                ToolKit.SetStrByID(97, pLbCostName);
                pLbNum.text = string.Format("{0}", DBFData.m_DBFItem.GetDiamond(GameDefine.ITEM_ID_DIAMOND));
            }
        } else if (iItemID == GameDefine.ITEM_ID_FRIEND) {
            if (PlayerData.ItemBag.ContainsKey(GameDefine.ITEM_ID_FRIEND) && PlayerData.ItemBag[GameDefine.ITEM_ID_FRIEND] > 0) {
                ToolKit.SetStrByID(372, pLbCostName);
                pLbCostName.text = string.Format(pLbCostName.text, PlayerData.ItemBag[GameDefine.ITEM_ID_FRIEND]);
                pLbNum.text = "----";
            }
            else {
                ToolKit.SetStrByID(96, pLbCostName);
                pLbNum.text = string.Format("{0}", DBFData.m_DBFItem.GetDiamond(GameDefine.ITEM_ID_FRIEND));
            }
        }
    }
}
