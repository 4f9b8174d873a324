/*
 * Runs the per-frame state machine of a battle unit that walks, attacks, gets knocked back and
 * dies, storing its stats and animation on the sibling ActorInfo. InitData must run before Start,
 * because Start and Update use the cached pMyInfo. Update first checks the global run and pause
 * flags, then acts on eNowAct. The coroutines hand control back only by writing eNowAct:
 * WaitingAtk chains into WaitingTime, which picks attack or walk. CheckHp forces a knock-back at
 * two HP thresholds, and StartRepel performs it before returning to walking.
 */
using System.Collections;
using UnityEngine;

public class AI_Normal : MonoBehaviour 
{
	//自己本身的狀態 --------
	private ActorInfo pMyInfo = null;	//本人的資訊
	//自己本身的狀態 --------
	
	private eAct eNowAct = eAct.Act_Walk;
	//產生的木頭
	public GameObject ObjWood = null;
	
	/// <summary>
	/// Picks the level in this order: on Iron difficulty the stage table's level for this ID;
	/// otherwise iLv when above zero; otherwise the player's talent level for the ID.
	/// </summary>
	public void InitData(int iID , int iLv)
	{
		pMyInfo = gameObject.GetComponent<ActorInfo>();
		
		if(MainData.pDifficulty == eStageDifficulty.Iron)
			pMyInfo.InitData(iID , StaticPoint.pStageData.GetISoldierLv(MainData.iNowStageID , iID));	//英雄要讀取關卡本身的英雄等級
		else
		{
			if(iLv>0)	//代表有帶替身卡牌
				pMyInfo.InitData(iID , iLv);
			else
				pMyInfo.InitData(iID , PlayerData.GetS_Telent(iID));
		}
		
		// SetTop also caches the Sys_Buff component that GetAtk, GetMoveSpeed, GetAtkSpeed and
		// GetIsStay read, so those getters cannot be used before this call.
		pMyInfo.SetTop(DBFData.m_DBFSoldier.GetTop(pMyInfo.GetGUID()));
	}
	
	void Start() 
	{
		// Must come before any AniPlay call, since AniPlay drives both animators cached here.
		pMyInfo.SetAnime(ObjWood);	//設定動畫物件
		pMyInfo.AniPlay("move");
		StartCoroutine(CheckHp());
	}
    void Update() 
	{
		// "check" pauses or resumes the animation to match the Stay buff on every running,
		// unpaused frame.
		if(MainData.bIsGameRun == false)	//全域變數有注意到結算標誌為true,就停止動畫
		{
			pMyInfo.AniPlay("stop");
			return;
		}
		else if(MainData.bIsGamePause == true)
		{
			pMyInfo.AniPlay("pause");
			return;
		}
		else
			pMyInfo.AniPlay("check");	//走路的動畫
		
		//--------------------

		//死亡為最優先
		if(pMyInfo.GetHP()<=0f)
			eNowAct = eAct.Act_Dead;
		
		//開始判斷狀態
		if(eNowAct == eAct.Act_Walk)
			Walking();
		else if(eNowAct == eAct.Act_Attack)
		{
			// Act_Wait has no branch below, so the unit stands still and only one WaitingAtk runs
			// per attack cycle until a coroutine writes eNowAct again.
			eNowAct = eAct.Act_Wait;	//待機
			StartCoroutine("WaitingAtk");
		}
		else if(eNowAct == eAct.Act_Back)
		{
			//停止攻擊
			StopCoroutine("WaitingAtk");
			// StopCoroutine by name only affects coroutines started by name, which is how both of
			// these are started.
			StopCoroutine("WaitingTime");
			
			// While a repel is already running, the state stays Act_Back, and each frame only
			// repeats the two stops above until StartRepel sets Act_Walk.
			if(pMyInfo.GetIsRepel() == false)
			{
				//撤退
				pMyInfo.SetIsRepel(true);	//設定在撞退狀態中
				StartCoroutine("StartRepel");
				eNowAct = eAct.Act_Wait;	//待機
			}
		}
		else if(eNowAct == eAct.Act_Dead)
		{
			// Stops CheckHp and any attack or repel coroutine before the object is handed to
			// DelSoldierObj and CreateGhost.
			StopAllCoroutines();
			//死亡
			StaticPoint.pObjData.DelSoldierObj(gameObject);	//刪除部隊物件
			//-----------
			StaticPoint.pObjCreater.CreateGhost(gameObject);	//產生骨頭
		}
    }
	
	//開始行走
	private void Walking()
	{
		// GetIsStay returns true when a Stay buff is present, so a held unit neither moves nor
		// checks for targets.
		if(pMyInfo.GetIsStay())
			return;
		
		//如果有單位在攻擊射程範圍內
		if(CheckDis())
			eNowAct = eAct.Act_Attack;
		
		// A positive fS_MoveDis caps local x, and the unit halts at the cap but can still switch
		// to attacking above. Zero or a negative value means no cap. The step is applied per frame
		// and is not scaled by frame time.
		if(MainData.fS_MoveDis>0)
		{
			if(gameObject.transform.localPosition.x >= MainData.fS_MoveDis)
				return;
		}
		transform.Translate(pMyInfo.GetMoveSpeed(), 0, 0);
	}
	
	//進入攻擊狀態,判斷是要普攻還是施放技能
	private void Attacking()
	{
		// Attack values are negated before HitMe because HitMe adds its value to HP. In HeroTarget
		// stages, a target carrying Mod_Target takes exactly 1.
		float fMyAtk = pMyInfo.GetAtk();
		
		if(StaticPoint.pStageData.m_iMod == (int)eStageMod.HeroTarget)
		{
			if(pMyInfo.GetAtkTarget().GetComponent<Mod_Target>() != null)
				fMyAtk = 1f;
		}
		
		//施放技能
		if(gameObject.GetComponent<AI_Skill>() != null && pMyInfo.GetAtkID() > 0 && CheckDis())
			gameObject.GetComponent<AI_Skill>().SpellSkill(pMyInfo.GetGUID(), pMyInfo.GetAtkRange(), pMyInfo.GetAtkTarget(), pMyInfo.GetAtkID(), fMyAtk);
		//直接攻擊
		else if(pMyInfo.GetAtkTarget().tag == "EnemyCastle" && CheckDis())
			pMyInfo.GetAtkTarget().GetComponent<MAI_Castle>().HitMe(-fMyAtk , null);
		else if(CheckDis())
		{
			ActorInfo pActorInfo = pMyInfo.GetAtkTarget().GetComponent<ActorInfo>();

			if(pActorInfo)
					pActorInfo.HitMe(-fMyAtk, 0, pMyInfo.GetGUID(), gameObject.tag);
		}
	}
	
	//檢查距離
	private bool CheckDis()
	{
		// Uses Unity's implicit bool conversion, so a null or destroyed target means out of range.
		if(pMyInfo.GetAtkTarget() == false)
			return false;
		
		float fDis;
		
		// Distance is the absolute x gap. For example, self at 2 and target at 3.5 give 1.5, which
		// is in range when the range is 1.5.
		if(transform.localPosition.x >= pMyInfo.GetAtkTarget().transform.localPosition.x)
			fDis = transform.localPosition.x - pMyInfo.GetAtkTarget().transform.localPosition.x;
		else
			fDis = pMyInfo.GetAtkTarget().transform.localPosition.x - transform.localPosition.x;
		
		if(fDis <= pMyInfo.GetAtkRange() )
			return true;
		else
			return false;
	}

	//待機攻擊狀態
	private IEnumerator WaitingAtk()
	{
		// The cooldown is set when the swing starts, so WaitingTime only counts what remains.
		pMyInfo.AniPlay("attack");
		pMyInfo.SetAtkCD(pMyInfo.GetAtkSpeed());
		
		// Leaves the loop on the attack frame or when the clip ends. Meanwhile the pose is held on
		// the "wait" frame while the target is out of range.
		while(pMyInfo.GetAnimeIsPlaying("attack")==true && pMyInfo.GetIsAtkFrame()==false)
		{
			if(CheckDis()==false)
				pMyInfo.AniPlay("wait");
			yield return new WaitForEndOfFrame();
		}
			
		if(CheckDis())
			Attacking();
		
		StartCoroutine("WaitingTime");
	}
	
	//攻擊間隔時間
	private IEnumerator WaitingTime()
	{
		// Counts the cooldown down by measured frame time, bobbing on y between fPosY plus and
		// minus BASE_WAITRANGE. For example, a 1.0 cooldown at 0.016 per frame lasts about 63
		// frames.
		bool bIsUp = true;
		float fPosY = gameObject.transform.localPosition.y;	//原始Y軸座標
		float fLastTime = 0;
		
		while(pMyInfo.GetAtkCD() > 0)
		{
			fLastTime = Time.time;
			yield return new WaitForEndOfFrame();
			
			pMyInfo.SetAtkCD( pMyInfo.GetAtkCD() - (Time.time - fLastTime) );
			
			if(bIsUp)
				gameObject.transform.Translate(new Vector3(0f, GameDefine.BASE_WAITMOVE, 0f));
			else
				gameObject.transform.Translate(new Vector3(0f, -GameDefine.BASE_WAITMOVE, 0f));
			
			if(gameObject.transform.localPosition.y > fPosY + GameDefine.BASE_WAITRANGE)
				bIsUp = false;
			else if(gameObject.transform.localPosition.y < fPosY - GameDefine.BASE_WAITRANGE)
				bIsUp = true;
		}
		// Restores the starting y so the bobbing leaves no drift.
		gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, fPosY, gameObject.transform.localPosition.z);
		
		if(CheckDis())
			eNowAct = eAct.Act_Attack;
		else
		{
			eNowAct = eAct.Act_Walk;
			pMyInfo.AniPlay("move");
		}
	}
	
	//檢查自己的血量
	private IEnumerator CheckHp()
	{
		// With MaxHP 100, the first knock-back fires at HP 65 or less and the second at 35 or
		// less. A single drop below 35 passes both checks in the same frame, giving one
		// knock-back.
		while(pMyInfo.GetHP() > pMyInfo.GetMAXHP() * 0.65)
			yield return new WaitForEndOfFrame();
		eNowAct = eAct.Act_Back;
		
		while(pMyInfo.GetHP() > pMyInfo.GetMAXHP() * 0.35)
			yield return new WaitForEndOfFrame();
		eNowAct = eAct.Act_Back;
		
		pMyInfo.Talk("sweat",2);
	}
	
	//開始退後
	private IEnumerator StartRepel()
	{
		// Two stages are passed to ToolKit.Repel: distance -0.65 over 0.3 s, then -0.4 over 0.17 s
		// from the position reached, stepped on fixed updates.
		Vector3 StartPos = transform.localPosition;
		int iRepelCount = 1;
		
		float fStartTime = Time.time;
		float fTotalTime = 0.3f;
		float fTotalDis = -0.65f;
		
		while(pMyInfo.GetIsRepel())
		{	
			float fPastTime = Time.time - fStartTime;
			
			if(fPastTime >= fTotalTime && iRepelCount == 2)
			{
				eNowAct = eAct.Act_Walk;
				pMyInfo.AniPlay("move");
				pMyInfo.SetIsRepel(false);
				break;
			}
			else if(fPastTime >= fTotalTime && iRepelCount == 1)
			{
				// Re-bases position and timer so the second stage starts where the first ended.
				StartPos = transform.localPosition;
				fStartTime = Time.time;
			
				fTotalTime = 0.17f;
				fPastTime = Time.time - fStartTime;
				
				fTotalDis = -0.4f;
				iRepelCount++;
			}
			ToolKit.Repel(gameObject, StartPos, fTotalDis, fTotalTime, fPastTime);
			yield return new WaitForFixedUpdate();
		}
	}

}
