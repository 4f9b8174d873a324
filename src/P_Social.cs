/*
 * Friend list page, used in two modes chosen by UIControl.iNowType: Fight, to pick a friend for
 * battle, and Send. Start resets the chosen friend in MainData and sends all Facebook friend IDs
 * to the server. AddFriend handles each reply: it creates or updates the friend's entry and row,
 * and stores the seconds left on that friend's cooldown for the current mode. Refresh stacks the
 * rows vertically, with friends who are not cooling down placed before those who are, drops
 * Facebook friends with no game ID, and closes the loading mask. LeavePage destroys every row.
 */
using UnityEngine;
using System.Collections.Generic;

//朋友列表
public class P_Social : MonoBehaviour , UI_Base
{	
	//好友物件
	public GameObject GroupFriend;
	/// <summary>
	/// Created by Refresh only in Fight mode, and only when it is not already present.
	/// </summary>
	private GameObject ObjToBattle;
	/// <summary>
	/// Friends from server replies whose ID is not in the Facebook list, keyed by Facebook user ID.
	/// </summary>
	private Dictionary<string , C_FriendList> TempFriend = new Dictionary<string, C_FriendList>();
	

	/* == 接口 == */
	void Awake()
    {
        StaticPoint.pSocial = this;
    }
	
	void OnDestroy () 
	{        
        StaticPoint.pSocial = null;
        Resources.UnloadUnusedAssets();
	}
	
	// Use this for initialization
	void Start () 
	{
		UIControl.pUIControl.pNowBase = this;
		// Clears any friend picked earlier, so a new selection starts empty; LeavePage does the
		// same.
		MainData.iFriendGUID = 0;
		MainData.iFriHeroID = 0;
		MainData.FriendHero.m_iLevel = 1;
		
		//遮罩
		StaticPoint.pLoading.OpenPage( 390 );
		
		// AskStage closes the mask itself if the request cannot be sent.
		AskStage();
		
		//標題物件是透過UIControl做顯示
		if(UIControl.pUIControl.iNowType == (int)eRoom.Fight)
		{
			UIControl.pMainMenu.pPageTitle.ShowTitle( (int)eLabel.Fight );	

            if (GoogleAnalytics.instance)
            {
                GoogleAnalytics.instance.LogScreen(PlayerData.iGUID, "Open SelectFriend");
            }
		}
		else
		{
			UIControl.pMainMenu.pPageTitle.ShowTitle( (int)eLabel.Friend );
            if (GoogleAnalytics.instance)
            {
                GoogleAnalytics.instance.LogScreen(PlayerData.iGUID, "Open FriendList");
            }
		}
	}
	
	public void LeavePage()
	{		
		//關標題
		UIControl.pMainMenu.pPageTitle.HideTitle();
		
		MainData.iFriendGUID = 0;
		MainData.iFriHeroID = 0;
		MainData.FriendHero.m_iLevel = 1;

		//刪除朋友實體物件
		if(TempFriend.Count > 0)
		{
			foreach(KeyValuePair<string, C_FriendList> friend in TempFriend)
			{
				Destroy(friend.Value.pGObj);
			}
		}		
		TempFriend.Clear();
				
		//刪除FB好友物件
		if(StaticPoint.pFB.FriendList.Count > 0)
		{
			foreach(KeyValuePair<string, C_FriendList> friend in StaticPoint.pFB.FriendList)
			{
				// The Facebook entries stay in the list and only their rows are destroyed; Unity
				// then reports those rows as null, so AddFriend creates new ones next time.
				Destroy(friend.Value.pGObj);
			}
		}
		
		if(ObjToBattle != null)
		{
			Destroy(ObjToBattle);
		}
	}

	/* == 刷新朋友 == */
	public void Refresh()
	{
		// Row slot counter; a row in slot n sits at y = -140n - 160, so slot 1 is at -300 and slot
		// 2 at -440.
		int iIndex = 0;		
		List<string> RemoveFri = new List<string>();
		
		//出現告知隨機物件
		if(UIControl.pUIControl.iNowType == (int)eRoom.Fight && ObjToBattle == null)
		{			
			ObjToBattle = StaticPoint.pUITool.CreateUI(GroupFriend , "Ui/Prefab/G_ToBattle");
			ObjToBattle.transform.localPosition = new Vector3(0 , - 90  , 0) ;
			// When the battle row is created in this call, it takes slot 0 at y -90, and friends
			// start at slot 1.
			iIndex++;
		}
		
		//遊戲原有朋友先出現
		foreach(KeyValuePair<string, C_FriendList> friend in TempFriend)
		{				
			if(friend.Value.pGObj)
			{
				friend.Value.pGObj.transform.localPosition = new Vector3(0 , -140 * iIndex - 160 , 0);
				iIndex++;
			}
		}
		
		//刷新朋友位置
		foreach(KeyValuePair<string, C_FriendList> friend in StaticPoint.pFB.FriendList)
		{						
			//沒有遊戲ID
			if( friend.Value.iGUID == 0 && friend.Value.pGObj)
			{
				// Friends with no game ID (iGUID 0) lose their row and are removed after the loop,
				// because removing entries during a foreach would throw.
				Destroy( friend.Value.pGObj);
				RemoveFri.Add( friend.Key );
			}
			else
			{
				//配合世界時間
				if(UIControl.pUIControl.iNowType == (int)eRoom.Fight && friend.Value.fFight > 0)
				{
					// First pass: friends cooling down in the current mode are skipped here, so
					// available friends are listed first.
					continue;
				}
				if(UIControl.pUIControl.iNowType == (int)eRoom.Send && friend.Value.fSend > 0)
				{
					continue;
				}
								
				
				//有遊戲ID
				if(friend.Value.pGObj)
				{
					friend.Value.pGObj.transform.localPosition = new Vector3(0 , -140 * iIndex - 160 , 0);
					iIndex++;
                }
			}			
		}
		
		foreach(string str in RemoveFri)
		{
			StaticPoint.pFB.FriendList.Remove(str);
		}
		
		//過濾世界時間
		foreach(KeyValuePair<string, C_FriendList> friend in StaticPoint.pFB.FriendList)
		{
			
			// Second pass places only the friends skipped above, the ones with a positive
			// cooldown, below the available ones.
			if(UIControl.pUIControl.iNowType == (int)eRoom.Fight && friend.Value.fFight <= 0)
			{	
				continue;
			}
			
			if(UIControl.pUIControl.iNowType == (int)eRoom.Send && friend.Value.fSend <= 0)
			{
				continue;
			}
			
			if(friend.Value.pGObj)
			{
				friend.Value.pGObj.transform.localPosition = new Vector3(0 , -140 * iIndex - 160 , 0);
				iIndex++;
			}
		}
		//關遮罩
		StaticPoint.pLoading.LeavePage();
	}
	
	/* == 朋友關卡 == */
	private void AskStage()
	{		
		List<string> ListFriendID = new List<string>();
		
		foreach(KeyValuePair<string, C_FriendList> friend in StaticPoint.pFB.FriendList)
		{
			ListFriendID.Add( friend.Key );
		}
		
		// The time list requested follows the mode: Fight in Fight mode, and Send in every other
		// mode.
		if( !cServer.m_ccClientNetwork.Send_FriendTime(PlayerData.iGUID, (UIControl.pUIControl.iNowType == (int)eRoom.Fight)?(int)eTimeList.Fight:(int)eTimeList.Send , ListFriendID) )
		{
			StaticPoint.pTip.TipStrID( (int)eLangTip.FailServer );
			// Closes the mask opened in Start.
			StaticPoint.pLoading.LeavePage();			
		}
	}
	
	public void AddFriend(C_Pkt_LStoCL_FriendTime pPkt)
	{		
		float fTime = 0;
		
		//建立朋友資料
		C_FriendList pTarFriend;
		// IDs the Facebook list does not know are kept in TempFriend, which LeavePage destroys and
		// clears.
		if( !StaticPoint.pFB.FriendList.ContainsKey( pPkt.m_szFBUserID ) )
		{
			
			TempFriend.Add(pPkt.m_szFBUserID , new C_FriendList() );	
			pTarFriend = TempFriend[pPkt.m_szFBUserID];
		}
		else
		{
			pTarFriend = StaticPoint.pFB.FriendList[pPkt.m_szFBUserID];
		}
		
		//開啟物件
		if(pTarFriend.pGObj == null)
		{
			pTarFriend.pGObj = CreateFriendObj();
		}
		
		//寫入資訊
		pTarFriend.iGUID = pPkt.m_iGUIDFriend;
		pTarFriend.iHero = pPkt.m_iHero;
		pTarFriend.iHeroQuelity = pPkt.m_iQuality;
		pTarFriend.iHeroLv = pPkt.m_iLevel;
		//刷新物件
		pTarFriend.pGObj.GetComponent<G_Friend>().RefreshFBData( pPkt.m_szFBUserID , pTarFriend);
		
		//檢查時間
		if( pPkt.m_szTime != string.Empty )
		{								
			// The time is parsed with Convert.ToDateTime and compared with local time. A time 90
			// seconds ahead gives 90, which Refresh treats as cooling down; a past time gives a
			// negative value, and an empty string leaves 0.
			System.DateTime TarTime = System.Convert.ToDateTime(pPkt.m_szTime);
			System.DateTime NowTime = System.DateTime.Now;
			
			fTime = (float)(TarTime - NowTime).TotalSeconds;
		}
		
		//寫入時間
		if(UIControl.pUIControl.iNowType == (int)eRoom.Fight)
		{
			pTarFriend.fFight = fTime;
		}
		else if(UIControl.pUIControl.iNowType == (int)eRoom.Send)
		{
			pTarFriend.fSend = fTime;
		}		
		//刷新FB按鈕
		pTarFriend.pGObj.GetComponent<G_Friend>().RefreshBtn();		
	}
	
	private GameObject CreateFriendObj()
	{
		GameObject FriObj = StaticPoint.pUITool.CreateUI(GroupFriend , "Ui/Prefab/G_Friend");		
		// New rows start at y -300 until Refresh moves them to their slot.
		FriObj.transform.localPosition = new Vector3(0 , -300 , 0);		
		return FriObj;
	}
}
