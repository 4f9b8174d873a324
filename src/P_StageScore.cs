/*
 * End-of-stage score screen, registered in StaticPoint. OpenPage shows the panel, restores normal
 * time scale, sets the old star state and runs a staged reveal. The reveal waits for the server
 * score, then runs the goal, time and soldier checks, each of which can add a star. It then shows
 * the difficulty badge, hero experience and four item slots, and finally adds a handler to the
 * black backdrop. LeavePage hides the panel and clears the StaticPoint reference.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LibUnity;

public class P_StageScore : MonoBehaviour 
{
	
	public G_StageStatu pStageStatu;
	public G_EndScore pEndScore;
	public GameObject pBgBlack;
	public Btn_FBShare pFBShare;
	
	public G_HeroExp pMyHero;
	public G_HeroExp pFriHero;
	public S_ItemBuff[] Item = new S_ItemBuff[4];
	
	void Awake()
	{
		StaticPoint.pStageScore = this;
	}
	
	void Start()
	{
		gameObject.GetComponent<UIPanel>().alpha = 0;
		
		pMyHero.Refresh(MainData.iMyHeroID,MainData.MyHero);
		pFriHero.Refresh(MainData.iFriHeroID,MainData.FriendHero);
	}
	
	public void OpenPage()
	{		
		gameObject.GetComponent<UIPanel>().alpha = 1;
		// The reveal relies on WaitForSeconds, which uses scaled time; at a time scale of 0 its
		// waits would never finish.
		Time.timeScale = 1.0f;
		
		pStageStatu.InitStatu(StaticPoint.pStageData.OldScore.iStar,StaticPoint.pStageData.OldScore.bChallage,StaticPoint.pStageData.OldScore.bIron);
		pEndScore.InitEndScore();
		StartCoroutine(IE_StageScoreShow());
	}	
	
	public void LeavePage()
	{		
		gameObject.GetComponent<UIPanel>().alpha = 0;
			
		// Advances the tutorial only after the first win of stage 1.
		if(MainData.iNowStageID == 1 && MainData.bIsFirstWin)
		{
			Setting.NextTeach();
		}
		
		StaticPoint.pStageScore = null;
	}
	

	IEnumerator IE_StageScoreShow()
	{	
		StaticPoint.pLoading.OpenPage((int)eLangTip.WaitAmin);
		// The score stays at or below zero until the result arrives. The loading overlay covers
		// the wait, and its 30-second timer shows a connection tip if no score comes.
		while(StaticPoint.pStageData.NewScore.Score <= 0)
		{
			yield return new WaitForEndOfFrame();
		}
		
		StaticPoint.pLoading.LeavePage();
		pEndScore.iTotalMoney = StaticPoint.pStageData.NewScore.Score;
		
		yield return new WaitForSeconds(0.5f);		
		pEndScore.TargetShow(StaticPoint.pStageData.bGoal);
		if(StaticPoint.pStageData.bGoal)
		{
			pStageStatu.ShowStarNext();
		}
		
		yield return new WaitForSeconds(0.8f);		
		pEndScore.PastTimeShow(StaticPoint.pSysMain.pAchieve.fPastTime);
		// Finishing faster than the stage's time limit earns a star. The test is strict, so an
		// equal time earns none.
		if(StaticPoint.pSysMain.pAchieve.fPastTime < DBFData.m_DBFStage.GetPastTime(MainData.iNowStageID))
		{
			pStageStatu.ShowStarNext();
		}
		
		yield return new WaitForSeconds(0.8f);		
		pEndScore.SoldierShow(StaticPoint.pSysMain.pAchieve.GetSTotalCount());
		// Likewise, using fewer soldiers than the stage's limit earns a star.
		if(StaticPoint.pSysMain.pAchieve.GetSTotalCount() < DBFData.m_DBFStage.GetSoldier(MainData.iNowStageID))
		{
			pStageStatu.ShowStarNext();
		}
		
		yield return new WaitForSeconds(0.8f);
		if(MainData.pDifficulty == eStageDifficulty.Challage)
		{
			pStageStatu.ShowChallenge();
		}
		else if(MainData.pDifficulty == eStageDifficulty.Iron)
		{
			pStageStatu.ShowIron();
		}
		
		// Each hero gains a tenth of the score by integer division; for example, 1234 gives 123.
		pMyHero.StartAddExp(StaticPoint.pStageData.NewScore.Score / 10);
		pFriHero.StartAddExp(StaticPoint.pStageData.NewScore.Score / 10);	
		
		for(int i=0;i<4;i++)
		{
			yield return new WaitForSeconds(0.2f);
			// Slots past the awarded item list are shown empty; for example, two items fill slots
			// 0 and 1 and clear slots 2 and 3.
			if(i >= StaticPoint.pStageData.iItemID.Length)
			{
				Item[i].NoItem();
			}
			else
			{
				Item[i].SetItem(DBFData.m_DBFItem.GetIcon(StaticPoint.pStageData.iItemID[i]));
			}
		}
		
		// The backdrop gets its Btn_SwitchBoard component only after the whole reveal has run.
		pBgBlack.AddComponent<Btn_SwitchBoard>();
	}
	
	public void OpenRank()
	{
		pEndScore.pObjScore.SetActive(false);
		pEndScore.pObjRank.SetActive(true);
		pEndScore.pObjRank.GetComponent<G_StageRank>().OpeninStage();		
		StartCoroutine(WaitRankEnd());
	}


	IEnumerator WaitRankEnd()
	{
		// The return-to-map handler is added 1.2 seconds after the rank view opens.
		yield return new WaitForSeconds(1.2f);
		pBgBlack.AddComponent<UI_BtnReturnMap>();
	}
}
