/*
 * Turns server result codes and local errors into on-screen responses. The public Tip methods
 * close any loading page, open a P_Tip panel from Ui/Prefab/P_Tip and fill it. CheckServerTip
 * sorts a result code by numeric range into one handler per system, and that handler either
 * refreshes whichever pages are open through StaticPoint or raises one of those tips. A single
 * instance lives in StaticPoint.pTip, and every panel needs StaticPoint.pUITool to be set.
 */
using UnityEngine;

public class Sys_Tip
{
	#region Function
	/// <summary>
	/// The constructor sets nothing; all state is read from StaticPoint when a method runs.
	/// </summary>
	public Sys_Tip()
	{

	}

    /// <summary>
    /// Closes any open loading page first, then shows the error through P_Tip.TipError with both
    /// the result code and the string ID.
    /// </summary>
    public void TipError(int iResultID,int iStrID)
    {
        if (StaticPoint.pLoading)
        {
            StaticPoint.pLoading.LeavePage();
        }

        GameObject pPgTip = StaticPoint.pUITool.CreatePanel("Ui/Prefab/P_Tip");
        pPgTip.GetComponent<P_Tip>().TipError(iResultID, iStrID);
    }

    /// <summary>
    /// Works like TipError but also adds a UI_BtnReturnMap component to the panel; the stage
    /// handler uses it for every refused start.
    /// </summary>
    public void TipErrorAndToMap(int iResultID, int iStrID)
    {
        if (StaticPoint.pLoading)
        {
            StaticPoint.pLoading.LeavePage();
        }

        GameObject pPgTip = StaticPoint.pUITool.CreatePanel("Ui/Prefab/P_Tip");
        pPgTip.GetComponent<P_Tip>().TipError(iResultID, iStrID);
        pPgTip.AddComponent<UI_BtnReturnMap>();
    }

    /// <summary>
    /// Shows a message by string ID alone, with no result code.
    /// </summary>
    public void TipStrID(int iStrID)
    {
        if (StaticPoint.pLoading)
        {
            StaticPoint.pLoading.LeavePage();
        }

        GameObject pPgTip = StaticPoint.pUITool.CreatePanel("Ui/Prefab/P_Tip");
        pPgTip.GetComponent<P_Tip>().TipStrID(iStrID);
    }

    /// <summary>
    /// Shows a raw string; unlike the other methods it leaves any loading page open.
    /// </summary>
    public void TipDebug(string strTemp)
    {
        GameObject pPgTip = StaticPoint.pUITool.CreatePanel("Ui/Prefab/P_Tip");
        pPgTip.GetComponent<P_Tip>().TipStr(strTemp);
    }

    /// <summary>
    /// Shows the server-failure text and adds UI_BtnNormal tagged Login to the panel.
    /// </summary>
    public void TipConnectFail()
    {
        if (StaticPoint.pLoading)
        {
            StaticPoint.pLoading.LeavePage();
        }

        GameObject pPgTip = StaticPoint.pUITool.CreatePanel("Ui/Prefab/P_Tip");
        pPgTip.GetComponent<P_Tip>().TipStrID((int)eLangTip.FailServer);
        pPgTip.AddComponent<UI_BtnNormal>().MyTag = UI_Name.Login;
    }
    #endregion
    #region Server
    /// <summary>
    /// After the kick-filter and database codes, which are matched by identity, codes are sorted by
    /// lower bound from highest to lowest, so each branch takes the band up to the next bound:
    /// 16000 and up go to TipTreasureSys, 13000 to 15999 to TipBuySys, 12000 to 12999 to
    /// TipInviteSys, 10000 to 11999 to TipFriendSys, 9000 to 9999 to TipHeroCardSys, then items at
    /// 7000, gifts at 6000, talents at 5000, stages at 4000, login at 3000 and data at 2000.
    /// Example: 12500 fails the 16000 and 13000 tests and lands in TipInviteSys.
    /// </summary>
    public void CheckServerTip(int pResult)
    {
        if (pResult == (int)ENUM_Result.ENUM_Result_Login_KickFilter)
        {
            // A kick-filter result clears saved data and re-enables the guest login button if the
            // login page is open; no tip is shown.
            Setting.ClearSaveData();
            if (StaticPoint.pLogin)
            {
                StaticPoint.pLogin.pGuestLogin.isEnabled = true;
            }
        }
        else if (ENUM_Result.ENUM_Result_DataBase == (ENUM_Result)pResult)
        {
            // The database code is matched before the range tests, so it never reaches a range
            // handler.
            TipError(pResult, 572);
        }
        else if (16000 <= pResult)
        {
            TipTreasureSys((ENUM_Result)pResult);
        }
        else if (13000 <= pResult)
        {
            TipBuySys((ENUM_Result)pResult);
        }
        else if (12000 <= pResult)
        {
            TipInviteSys((ENUM_Result)pResult);
        }
        else if (10000 <= pResult)
        {
            TipFriendSys((ENUM_Result)pResult);
        }
        else if (9000 <= pResult)
        {
            TipHeroCardSys((ENUM_Result)pResult);
        }
        else if (8000 <= pResult)
        {
            // Codes from 8000 to 8999 get no response here.
            return;
        }
        else if (7000 <= pResult)
        {
            TipItemSys((ENUM_Result)pResult);
        }
        else if (6000 <= pResult)
        {
            TipGiftSys((ENUM_Result)pResult);
        }
        else if (5000 <= pResult)
        {
            TipTelentSys((ENUM_Result)pResult);
        }
        else if (4000 <= pResult)
        {
            TipStageSys((ENUM_Result)pResult);
        }
        else if (3000 <= pResult)
        {
            TipLoginSys((ENUM_Result)pResult);
        }
        else if (2000 <= pResult)
        {
            // Anything below 2000 fails this last test and gets no response.
            TipDataSys((ENUM_Result)pResult);
        }


    }

    /// <summary>
    /// Handles data-sync success codes by refreshing whichever open pages show that data. Each page
    /// is null-checked, so a code that arrives while its pages are closed does nothing, and codes
    /// without a case are ignored.
    /// </summary>
    private void TipDataSys(ENUM_Result pResult)
    {
        switch (pResult)
        {
            case ENUM_Result.ENUM_Result_Data_SuccessPlayerUpdate:
                if (StaticPoint.pPlayerInfo)
                {
                    StaticPoint.pPlayerInfo.RefreshValue();
                }
                break;
            case ENUM_Result.ENUM_Result_Data_SuccessStage:
                if (StaticPoint.pDataMain)
                {
                    // Only records a flag on the main data object; no page is refreshed.
                    StaticPoint.pDataMain.bIsStageOK = true;
                }
                break;
            case ENUM_Result.ENUM_Result_Data_SuccessGift:
                if (StaticPoint.pMain)
                {
                    StaticPoint.pMain.RefreshGift();
                }
                if (StaticPoint.pGift)
                {
                    StaticPoint.pGift.Refresh();
                }
                break;
            case ENUM_Result.ENUM_Result_Data_SuccessItemBag:
                if (StaticPoint.pCheckIncrease)
                {
                    StaticPoint.pCheckIncrease.RefreshItem();
                }
                if (StaticPoint.pDrawCard)
                {
                    StaticPoint.pDrawCard.Refresh();
                }
                break;
            case ENUM_Result.ENUM_Result_Data_SuccessActivityMultiExp:
                if (StaticPoint.pMap)
                {
                    StaticPoint.pMap.RefreshActExp();
                }
                break;
            case ENUM_Result.ENUM_Result_Data_SuccessActivityMultiMoney:
                if (StaticPoint.pMap)
                {
                    StaticPoint.pMap.RefreshActMoney();
                }
                break;
            case ENUM_Result.ENUM_Result_Data_SuccessHeroCards:
                if (StaticPoint.pHeroInfo)
                {
                    StaticPoint.pHeroInfo.RefreshCard();
                }
                if (StaticPoint.pArmyList)
                {
                    StaticPoint.pArmyList.RefreshHeroList();
                }
                break;

        }


        
        }
    /// <summary>
    /// Handles login failures: the create case clears saved data before showing string 374, and
    /// both cases reset the login page if it exists. Other login codes get no response.
    /// </summary>
    private void TipLoginSys(ENUM_Result pResult)
    {
        switch (pResult)
        {
            case ENUM_Result.ENUM_Result_Login_Create:
                Setting.ClearSaveData();
                TipError((int)pResult, 374);
                if (StaticPoint.pLogin)
                {
                    StaticPoint.pLogin.ResetPage();
                }
                break;
            case ENUM_Result.ENUM_Result_Login_FBBlock:
                TipError((int)pResult,504);
                if (StaticPoint.pLogin)
                {
                    StaticPoint.pLogin.ResetPage();
                }
                break;
        }
    }
    /// <summary>
    /// Only the success code starts a stage, through pSysMain.PreStartNew, so that code expects
    /// pSysMain to be set. Every other code, whether or not it has a case, shows an error and adds
    /// the return-to-map button.
    /// </summary>
    private void TipStageSys(ENUM_Result pResult)
    {
        switch (pResult)
        {
                //成功
            case ENUM_Result.ENUM_Result_Stage_Success:
                StaticPoint.pSysMain.PreStartNew();
                break;
                //關卡尚未開啟
            case ENUM_Result.ENUM_Result_Stage_Close:
                TipErrorAndToMap((int)pResult, 376);
                break;
                //體力不足
            case ENUM_Result.ENUM_Result_Stage_Energy:
                TipErrorAndToMap((int)pResult, 377);
                break;
                //英雄天賦
            case ENUM_Result.ENUM_Result_Stage_HeroAtk:
            case ENUM_Result.ENUM_Result_Stage_HeroDef:
                TipErrorAndToMap((int)pResult, 378);
                break;
                //兵種數量
            case ENUM_Result.ENUM_Result_Stage_SoldierCount:
                TipErrorAndToMap((int)pResult, 379);
                break;
            default:
                TipErrorAndToMap((int)pResult, 380);
                break;
        }
    }

    /// <summary>
    /// Closes the loading page before handling. Unlock and upgrade success act on
    /// UIControl.pTelent, while diamond, money and any other code each show their own string.
    /// </summary>
    private void TipTelentSys(ENUM_Result pResult)
    {
        if (StaticPoint.pLoading)
        {
            StaticPoint.pLoading.LeavePage();
        }

        switch (pResult)
        {
                //解鎖天賦成功
            case ENUM_Result.ENUM_Result_Telent_UnlockSuccess:
				UIControl.pTelent.UnLock();
                break;
                //天賦升級成功
            case ENUM_Result.ENUM_Result_Telent_UpgradeSuccess:
                UIControl.pTelent.LevelUp();
                break;
                //鑽石不足
            case ENUM_Result.ENUM_Result_Telent_Diamond:
                TipError((int)pResult, 381);
                break;
                //金幣不足
            case ENUM_Result.ENUM_Result_Telent_Money:
                TipError((int)pResult, 382);
                break;
            default:
                TipError((int)pResult, 383);
                break;
        }
    }

    /// <summary>
    /// On gift success it refreshes the main page's gift display and, when the gift page is active,
    /// asks for gifts again; this path expects StaticPoint.pGift to be set. The limit code and all
    /// others show errors.
    /// </summary>
    private void TipGiftSys(ENUM_Result pResult)
    {
        switch (pResult)
        {
                //領取禮物成功
            case ENUM_Result.ENUM_Result_Gift_Success:
                if (StaticPoint.pMain)
                {
                    StaticPoint.pMain.RefreshGift();
                }
                if (StaticPoint.pGift.GetActive())
                {
                    StaticPoint.pGift.AskGift();
                }
                break;
                //禮物限制
            case ENUM_Result.ENUM_Result_Gift_Limit:
                TipError((int)pResult, 384);
                break;
            default:
                TipError((int)pResult, 385);
                break;
        }
    }
    /// <summary>
    /// Unlike the other handlers, this one also unpauses the game. It then either refreshes the
    /// item page and player info or shows an error; the diamond code shares string 381 with talents
    /// and hero cards.
    /// </summary>
    private void TipItemSys(ENUM_Result pResult)
    {
        if (StaticPoint.pLoading)
        {
            StaticPoint.pLoading.LeavePage();
        }

        if (StaticPoint.pSysMain)
        {
            StaticPoint.pSysMain.SetPause(false);
        }
        
        switch (pResult)
        {
                //購買成功
            case ENUM_Result.ENUM_Result_Item_Success:
                if (StaticPoint.pItem)
                {
                    StaticPoint.pItem.RefreshItem();
                }

                if (StaticPoint.pPlayerInfo)
                {
                    StaticPoint.pPlayerInfo.CheckData();
                }


                break;
                //道具類錯誤
            case ENUM_Result.ENUM_Result_Item_Item:
                TipError((int)pResult, 544);
                break;
            case ENUM_Result.ENUM_Result_Item_PayDiamond:
                TipError((int)pResult, 381);
                break;
            default:
                TipError((int)pResult, 545);
                break;
        }
    }

    /// <summary>
    /// Both increase results call StartShowLvUp, with true for success and false for the failed
    /// case, so pCheckIncrease must be set. Currency, item and any other codes show errors.
    /// </summary>
    private void TipHeroCardSys(ENUM_Result pResult)
    {
        if (StaticPoint.pLoading)
        {
            StaticPoint.pLoading.LeavePage();
        }

        switch (pResult)
        {
            //升級成功
            case ENUM_Result.ENUM_Result_HeroCard_IncreaseSuccess:
                StaticPoint.pCheckIncrease.StartShowLvUp(true);
                break;
            //升級成功，但升級失敗
            case ENUM_Result.ENUM_Result_HeroCard_IncreaseFailed:
                StaticPoint.pCheckIncrease.StartShowLvUp(false);
                break;
            case ENUM_Result.ENUM_Result_HeroCard_Diamond:
                TipError((int)pResult, 381);
                break;
            case ENUM_Result.ENUM_Result_HeroCard_FriendPoint:
                TipError((int)pResult, 565);
                break;
            case ENUM_Result.ENUM_Result_HeroCard_DelItem:
                TipError((int)pResult, 581);
                break;
            default:
                TipError((int)pResult, 546);
                break;
        }
    }

    /// <summary>
    /// The three listed codes all refresh the social page, which must be set; every other friend
    /// code shows string 551.
    /// </summary>
    private void TipFriendSys(ENUM_Result pResult)
    {

        if (StaticPoint.pLoading)
        {
            StaticPoint.pLoading.LeavePage();
        }

        switch (pResult)
        {
            case ENUM_Result.ENUM_Result_Friend_TimeFight:
            case ENUM_Result.ENUM_Result_Friend_TimeFriendPoint:
            case ENUM_Result.ENUM_Result_Friend_FriendPointSuccess:
                StaticPoint.pSocial.Refresh();
                break;



            default:
                TipError((int)pResult, 551);
                break;
        }
    }

    /// <summary>
    /// On purchase success from either store, it asks the server for fresh player data, and if
    /// Send_Data returns false it shows string 373 instead. Codes without a case get no response,
    /// and the loading page is left as it is.
    /// </summary>
    private void TipBuySys(ENUM_Result pResult)
    {
        switch (pResult)
        {
            //儲值成功
            case ENUM_Result.ENUM_Result_PurchasesGoogle_Success:
            case ENUM_Result.ENUM_Result_PurchasesApple_Success:
                if (!cServer.m_ccClientNetwork.Send_Data(PlayerData.iGUID, (int)ENUM_LoginSystem.ENUM_LoginSystem_PlayerData, (int)Setting.m_Language))//附送玩家資料
                {
                    StaticPoint.pTip.TipStrID(373);
                }
                break;
            case ENUM_Result.ENUM_Result_PurchasesGoogle_FackbookBind:
            case ENUM_Result.ENUM_Result_PurchasesApple_FackbookBind:
                TipError((int)pResult, 559);
                break;

        }
    }

    /// <summary>
    /// Closes the loading page. The two named error codes show their strings, success does nothing
    /// more, and any other code only re-enables the send button.
    /// </summary>
    private void TipInviteSys(ENUM_Result pResult)
    {
        if (StaticPoint.pLoading)
        {
            StaticPoint.pLoading.LeavePage();
        }
        // A refused code may be corrected and sent again.
        if (pResult != ENUM_Result.ENUM_Result_Invite_Success && StaticPoint.pInvite && StaticPoint.pInvite.G_Input.GetComponentInChildren<Btn_SendInvite>())
        {
            StaticPoint.pInvite.G_Input.GetComponentInChildren<Btn_SendInvite>().pBtn.enabled = true;
        }
        switch (pResult)
        {
            case ENUM_Result.ENUM_Result_Invite_Facebook:
                TipError((int)pResult, 573);
                break;
            case ENUM_Result.ENUM_Result_Invite_InviteCode:
                TipError((int)pResult, 164);
                break;
            case ENUM_Result.ENUM_Result_Invite_Success:
                break;
        }

    }
    /// <summary>
    /// Both branches prefer the open code-input page's own Success or Fail handler and fall back to
    /// a generic tip only when that page is absent. Any code other than success counts as a
    /// failure.
    /// </summary>
    private void TipTreasureSys(ENUM_Result pResult)
    {
        if (StaticPoint.pLoading)
        {
            StaticPoint.pLoading.LeavePage();
        }
        switch (pResult)
        {
            case ENUM_Result.ENUM_Result_Treasure_Success:
                if (StaticPoint.pInputCode)
                {
                    StaticPoint.pInputCode.Success();
                }
                else
                {
                    TipStrID(170);
                }
                break;
            default:
                if (StaticPoint.pInputCode)
                {
                    StaticPoint.pInputCode.Fail();
                }
                else
                {
                    TipError((int)pResult,416);
                }
                break;
        }
    }
    #endregion
}
