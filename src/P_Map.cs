/*
 * Drives the stage map screen. Start requests friend and activity data, then runs RefreshMap,
 * which waits until stage data is ready. RefreshMap then marks each stage button with a Facebook
 * friend who is on that stage, picks the button background from the highest mode cleared, and
 * shows the star count. Stage IDs start at 1 while pBtnStage starts at 0, so stage N is always
 * pBtnStage[N-1]. Activity icons are added by RefreshActMoney and RefreshActExp, kept in
 * S_ActIcon, and destroyed in LeavePage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class P_Map : MonoBehaviour , UI_Base
{		
	//地圖按鈕
	public GameObject[]		pBtnStage = new GameObject[GameDefine.MAX_STAGE];
	//地圖活動
	private List<GameObject>			 S_ActIcon = new List<GameObject>();

    //地图FB朋友关卡
    private Dictionary<int, string> MapFriend = new Dictionary<int, string>();

	/* == 接口 == */
	void Awake()
    {
        // Registers this page in the global pointer; OnDestroy clears it again so other code can
        // test it for null.
        StaticPoint.pMap = this;
    }
	
	void OnDestroy () 
	{        
        StaticPoint.pMap = null;
        // Runs after the pointer is cleared, so the map's assets that are no longer referenced can
        // be unloaded.
        Resources.UnloadUnusedAssets();
	}
	
	// Use this for initialization
	void Start () 
	{

        // Makes this page the one UIControl currently holds, so its LeavePage is the one called
        // when the page changes.
        UIControl.pUIControl.pNowBase = this;
		//開啟朋友資料
        StaticPoint.pFB.UpdateFriend();
        UIControl.pMainMenu.SetPlusBtn( false , false , false);
        UIControl.pMainMenu.RefreshMenu();

        //詢問關卡活動
        StaticPoint.pActivity.AskMapData();		
        //刷新地圖		
        StartCoroutine(RefreshMap());



        // Analytics is optional: the screen is logged only when the instance exists.
        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen(PlayerData.iGUID, "Open Map");
        }
	}
	
	public void LeavePage()
	{
		UIControl.pMainMenu.RefreshMenu();
		
		//移除物件
		foreach(GameObject Act in S_ActIcon)
		{
			// Each icon was created as a child of a stage button by RefreshActMoney or
			// RefreshActExp.
			Destroy(Act);
		}
		
		//隱藏FB朋友圖片						
		for(int i=0; i<GameDefine.MAX_STAGE; i++)
		{
			if(pBtnStage[i] != null)
			{
				// Skips slots with no button assigned, the same check RefreshMap uses.
				pBtnStage[i].GetComponent<UI_BtnStage>().HideMapFriend();
			}
		}
	}

	/* == 活動 == */	
	public void RefreshActMoney()
	{		
		foreach(KeyValuePair<int,int> Act in StaticPoint.pActivity.Activity_Money)
		{			
			// Act.Value is a 1-based stage ID, so it must lie in 1..MAX_STAGE; stage 3 puts the
			// icon on pBtnStage[2].
			GameObject ObjActIcon = StaticPoint.pUITool.CreateUI(pBtnStage[Act.Value -1] , "Ui/Prefab/S_ActMapMoney");
			// Places the icon at a fixed offset from the button's origin.
			ObjActIcon.transform.localPosition = new Vector3(60 , 25 , 0);
			S_ActIcon.Add(ObjActIcon);
		}		
		
	}

    public void RefreshActExp()
	{		
		foreach(KeyValuePair<int,int> Act in StaticPoint.pActivity.Activity_Exp)
		{			
			GameObject ObjActIcon = StaticPoint.pUITool.CreateUI(pBtnStage[Act.Value -1] , "Ui/Prefab/S_ActMapExp");
			ObjActIcon.transform.localPosition = new Vector3(60 , 25 , 0);
			S_ActIcon.Add(ObjActIcon);
		}		
		
	}

	/* == FB朋友 == */
	private void SetMapFriend()
	{		
		// Rebuilt from scratch on each refresh, so friends who moved on leave no stale marker.
		MapFriend.Clear();
		foreach(KeyValuePair<string, C_FriendList> FB in StaticPoint.pFB.FriendList)
		{
			// Only the first friend found on a stage is kept, in the dictionary's enumeration
			// order; later friends on the same stage are ignored.
			if(!MapFriend.ContainsKey( FB.Value.iStage ))
			{
				MapFriend.Add( FB.Value.iStage , FB.Key );
			}
		}			
	}
	
	/* == 刷新 == */
	private IEnumerator RefreshMap()
	{
		//開遮罩
		StaticPoint.pLoading.OpenPage( (int)eLangTip.WaitAmin);
		//檢查關卡
		while(!StaticPoint.pDataMain.bIsStageOK)
		{
			// Polls once per frame, with the loading mask open, until the stage data is flagged as
			// ready.
			yield return new WaitForEndOfFrame();
		}
		//關遮罩
		StaticPoint.pLoading.LeavePage();
		//設FB朋友
		SetMapFriend();
		
		//瀏覽關卡圖示
		for(int i=0; i<GameDefine.MAX_STAGE; i++)
		{			
			// Unassigned slots in the array are skipped.
			if(pBtnStage[i])
			{
				UI_BtnStage pBtn = pBtnStage[i].GetComponent<UI_BtnStage>();
				
				//FB朋友關卡
				if( MapFriend.ContainsKey( i+1 ))
				{
					pBtn.SetFriendMap( MapFriend[i+1] );
				}
				else
				{
					// An empty name clears any friend marker left from an earlier refresh.
					pBtn.SetFriendMap(string.Empty);
				}
				
				//關卡已開啟
                if (StaticPoint.pDataMain.Stage.ContainsKey( i + 1))
				{
					//執射過
                    if (StaticPoint.pDataMain.Stage[i + 1].m_HighScore[2] > 0)
					{
						// Index 2 is checked before index 1, so the highest mode wins: high scores
						// {x, 500, 0} give Challage, and {x, 500, 800} give Iron.
						pBtn.SetBg((int)eBg.Iron);
					}
					//普通模式通過
                    else if (StaticPoint.pDataMain.Stage[i + 1].m_HighScore[1] > 0)
					{
						pBtn.SetBg((int)eBg.Challage);
					}
					else
					{
						pBtn.SetBg((int)eBg.Easy);
					}
					
					
					// Only stages present in Stage, meaning opened stages, get a background and
					// stars; other buttons keep their current look.
					pBtn.UpdateStar(StaticPoint.pDataMain.Stage[i+1].m_iStar );									
				}				
			}
		}
		
		//關遮罩
		if(StaticPoint.pLoading)
		{
			// Closes the mask a second time, guarded here by a null check on pLoading.
			StaticPoint.pLoading.LeavePage();
		}
	}
}
