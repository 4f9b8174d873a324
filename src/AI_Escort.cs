/*
 * Drives an escort that walks right toward an end point: reaching it wins the stage, and running
 * out of HP loses it. InitData must run first. It sets up ActorInfo, takes the end point from
 * stage data, starts the bobbing arrow and shows an opening talk. Update mirrors the run and pause
 * state onto two animators, one on this object and one on ObjWood. It also plays a low-HP
 * animation and talk once below 30%, and moves the escort. Death runs EndRepel (slow motion,
 * knock-back, ghost, loss), and arrival runs PreWin.
 */
using UnityEngine;
using System.Collections;

public class AI_Escort : MonoBehaviour
{
	private ActorInfo pMyInfo;
	public GameObject ObjWood;
	public GameObject ObjArrow;
	// Check EndPoint
	private float fEndPointX;
	// Low HP
	private bool bIsLowHP = false;
	// Dead
	private bool bIsDead = false;
	// ASOpen
	private tk2dSpriteAnimator ASSoldier;		// top
	private tk2dSpriteAnimator ASSoldier_1;		// arm
	public void InitData(int iGUID)
	{
		pMyInfo											= gameObject.GetComponent<ActorInfo>();
		pMyInfo.InitData(iGUID, 1);
		
		pMyInfo.SetTop(DBFData.m_DBFSoldier.GetTop(pMyInfo.GetGUID()));
		
		// The finish line lies 2 units before the stage's m_iModValue.
		fEndPointX										= StaticPoint.pStageData.m_iModValue - 2;
		
		// Started by name so PreWin can stop it with StopCoroutine("ArrowMove").
		StartCoroutine("ArrowMove");
		
		StaticPoint.pHelfControl.StartMonsterShow(
			pMyInfo.GetGUID(), 
			DBFData.m_DBFStage.GetShowTalkID(MainData.iNowStageID)
			);
	}
	
	private void Start()
	{
		ASSoldier										= GetComponent<tk2dSpriteAnimator>();
		ASSoldier_1										= ObjWood.GetComponent<tk2dSpriteAnimator>();
		AniPlay("move");
	}
	
	private void Update()
	{
		if(MainData.bIsGameRun == false )			// Check Game Running
		{
			AniPlay("stop");
			return;
		}
		
		if(MainData.bIsGamePause == true )			// Check Game Pause
		{
			AniPlay("pause");
			return;
		}
		
		if(bIsDead == true)
			return;
		
		// While PreWin's "move3" plays, Update does nothing else, so the goal is not triggered
		// again. After a pause, the two animators are resumed.
		if(ASSoldier.IsPlaying("move3") == true)
			return;
		else if(ASSoldier.Paused == true)
		{	ASSoldier.Paused = false; ASSoldier_1.Paused = false;	}
		
		// EndRepel sets bIsDead before its first yield, so later frames return early and it starts
		// only once.
		if(pMyInfo.GetHP() <= 0)
		{
			StartCoroutine(EndRepel());
		}
		else if(pMyInfo.GetHP()/pMyInfo.GetMAXHP() < 0.3f && bIsLowHP == false)
		{
			ASSoldier.Play("move2");
			bIsLowHP = true;
			StaticPoint.pHelfControl.StartMonsterShow(
				pMyInfo.GetGUID(), 
				DBFData.m_DBFStage.GetAnemiaTalkID(MainData.iNowStageID)
				);
		}
		transform.Translate(pMyInfo.GetMoveSpeed(), 0, 0);
		
		// On arrival the goal is counted and PreWin starts; from the next frame "move3" holds
		// Update back.
		if(transform.localPosition.x >= fEndPointX)
		{
			StaticPoint.pStageData.GetGoal();
			StartCoroutine(PreWin());
		}
	}
	
	private void AniPlay(string pStr)
	{
		if(pStr == "stop")
		{	ASSoldier.Stop(); ASSoldier_1.Stop();		}
		else if(pStr == "pause")
		{	ASSoldier.Pause(); ASSoldier_1.Pause();	}
		else
		{
			ASSoldier.Play(pStr);
			ASSoldier_1.Play(pStr);
		}
	}

	// Coroutine ///////////////////////////////////////////////////////
	
	// win
	private IEnumerator PreWin()
	{
		ASSoldier.Play("move3");
		ASSoldier_1.Stop();
		yield return new WaitForSeconds(2.5f);
		StopCoroutine("ArrowMove");
		StaticPoint.pSysMain.GameOver(true);
	}
	
	// Arrow Up Down Moving
	private IEnumerator ArrowMove()
	{
		bool bIsUp = false;
		
		while(Time.timeScale > 0.0f)
		{
			if(bIsUp == true)
			{
				ObjArrow.transform.Translate(new Vector3(0,0.015f,0));
				if(ObjArrow.transform.localPosition.y > 8.5f)
					bIsUp = false;
			}
			else
			{
				ObjArrow.transform.Translate(new Vector3(0,-0.015f,0));
				if(ObjArrow.transform.localPosition.y < 7.0f)
					bIsUp = true;
			}
			yield return new WaitForEndOfFrame();
		}
	}

	private IEnumerator EndRepel()
	{
		Vector3 StartPos								= transform.localPosition;
		// Slows the whole game to 30%. Time.time slows as well, so the 0.4 s knock-back is
		// measured in game time.
		Time.timeScale 									= 0.3f;
		float fStartTime 								= Time.time;
		float fTotalTime 								= 0.4f;
		float fTotalDis 								= -0.65f;
		bIsDead											= true;
		StaticPoint.pHelfControl.StartMonsterShow(
			pMyInfo.GetGUID(), 
			DBFData.m_DBFStage.GetExitTalkID(MainData.iNowStageID)
			);
		pMyInfo.SetIsRepel(true);
		
		// After 0.4 s the repel flag clears, and ToolKit.Repel still runs once with the final
		// elapsed time before the loop ends.
		while(pMyInfo.GetIsRepel() == true)
		{
			float fPastTime								= Time.time-fStartTime;
			
			if(fPastTime >= fTotalTime)				{			pMyInfo.SetIsRepel(false);									}
			ToolKit.Repel(gameObject, StartPos, fTotalDis, fTotalTime, fPastTime);
			yield return new WaitForEndOfFrame();
		}
		
		// A ghost is left behind, the escort is removed from the soldier list and the stage ends
		// as a loss.
		StaticPoint.pObjCreater.CreateGhost(gameObject);
		StaticPoint.pObjData.DelSoldierObj(gameObject);

		
		StaticPoint.pEndShow.bShowBtn = true;
		StaticPoint.pSysMain.GameOver(false);
	}

}
