using UnityEngine;
using System.Collections;

/// <summary>
/// Healer soldier: walks forward, heals the ally returned by GetHealTarget, falls back when its HP
/// thresholds are crossed, and turns into a ghost on death.
/// </summary>
public class AI_Healer : MonoBehaviour
{
	private eAct eNowAct							= eAct.Act_Walk;
	private ActorInfo pMyInfo;
	public GameObject ObjWood;

	// Init Data
	public void InitData(int iID)
	{
		pMyInfo										= gameObject.GetComponent<ActorInfo>();
		// On Iron difficulty the level comes from stage data; otherwise it comes from the player's
		// saved talent.
		if(MainData.pDifficulty == eStageDifficulty.Iron)
			pMyInfo.InitData(iID, StaticPoint.pStageData.GetISoldierLv(MainData.iNowStageID, iID));
		else
			pMyInfo.InitData(iID, PlayerData.GetS_Telent(iID));
		pMyInfo.SetTop(DBFData.m_DBFSoldier.GetTop(iID));
	}
	
	private void Start()
	{
		pMyInfo.SetAnime(ObjWood);									// Set Wood Object
		pMyInfo.AniPlay("move");									// Play Move Animation
		StartCoroutine(CheckHp());									// Check Death
	}

	private void Update()
	{
		if(MainData.bIsGameRun == false )							// Check Game Running
		{	pMyInfo.AniPlay("stop");	return;								}
		
		if(MainData.bIsGamePause == true )							// Check Game Pause
		{	pMyInfo.AniPlay("pause");	return;								}
		pMyInfo.AniPlay("check");									// Check Animation
		
		if(pMyInfo.GetHP() <= 0)									// Check Alive
		{
			eNowAct = eAct.Act_Dead;
		}
	
		if(eNowAct == eAct.Act_Walk)								// Act_Walk
		{
			Walking();												// Walking
		}
		else if(eNowAct == eAct.Act_Attack)							// Act_Attacking
		{
			// The state becomes Wait before the coroutine starts, so Update starts WaitingAtk only
			// once per attack.
			eNowAct = eAct.Act_Wait;								// Act_Attacking to Act_Wait
			StartCoroutine("WaitingAtk");							// Attacking to Waiting Cal
		}
		else if(eNowAct == eAct.Act_Back)							// Act_Back
		{
			// A knock-back stops a heal that is still winding up and the cooldown after it.
			StopCoroutine("WaitingAtk");							// Stop Atk Animation
			StopCoroutine("WaitingTime");							// Stop Waiting Cal
			if(pMyInfo.GetIsRepel() == false)						// Check Repel
			{	pMyInfo.SetIsRepel(true); StartCoroutine("StartRepel"); eNowAct = eAct.Act_Wait;		}
		}
		else if(eNowAct == eAct.Act_Dead)							// Act_Dead
		{
			StopAllCoroutines();									// Stop Skill
			StaticPoint.pObjData.DelSoldierObj(gameObject);			// Del Object
			StaticPoint.pObjCreater.CreateGhost(gameObject);		// Create Ghost
		}
	}
	
	// Walking Action
	private void Walking()
	{
		// Exits early when GetIsStay returns true; walking and target checks run only when it is
		// false.
		if(pMyInfo.GetIsStay() == true)
			return;

		if(pMyInfo.GetHealTarget())									// Check Nearest Target
		{	eNowAct = eAct.Act_Attack;								}
		
		// A positive fS_MoveDis caps how far right the soldier can walk; 0 or below means no cap.
		if(MainData.fS_MoveDis > 0)
		{
			if(gameObject.transform.localPosition.x >= MainData.fS_MoveDis)
				return;
		}
			
		// Stops 0.2 short of the enemy castle's X.
		if(transform.localPosition.x >= StaticPoint.pObjData.EnemyCastle.transform.localPosition.x-0.2f)
			return;
		
		transform.Translate(pMyInfo.GetMoveSpeed(), 0, 0);			// Add MoveSpeed
	}
	
	// Attacking Action
	private void Attacking()
	{
		// The heal is positive, unlike the negative hero damage, and scales by the skill's
		// percentage; attack 50 at 1.2 gives a heal of 60.
		float fAtkValue											= pMyInfo.GetAtk() * DBFData.m_DBFSkill.GetsAtkPer(pMyInfo.GetAtkID());
		if(gameObject.GetComponent<AI_Skill>() != null && pMyInfo.GetHealTarget())
		{
			ActorInfo Target = pMyInfo.GetHealTarget().GetComponent<ActorInfo>();
			if(Target)
				Target.HitMe(fAtkValue, pMyInfo.GetAtkID(), pMyInfo.GetGUID(), gameObject.tag);
		}
	}
	
	// Coroutine ///////////////////////////////////////////////////////
	
	// Waiting To Attack
	private IEnumerator WaitingAtk()
	{
		pMyInfo.AniPlay("attack");									// Attack Animation
		pMyInfo.SetAtkCD(pMyInfo.GetAtkSpeed());					// Set Atk Speed Cal

		// Waits until the animation's hit frame or the animation ending; the heal is applied only
		// if the hit frame was reached.
		while(pMyInfo.GetAnimeIsPlaying("attack") == true && pMyInfo.GetIsAtkFrame() == false)		// Check Animation
		{
			if(!pMyInfo.GetHealTarget())
				pMyInfo.AniPlay("wait");
			yield return new WaitForEndOfFrame();
		}
		
		if(pMyInfo.GetIsAtkFrame() == true)
			Attacking();											// Attacking Action
		
		StartCoroutine("WaitingTime");
	}
	
	// Waiting For Next Atk CD Time
	private IEnumerator WaitingTime()
	{
		bool bIsUp											= true;
		float fPosY											= gameObject.transform.localPosition.y;	// Get Y-Axis
		float fLastTime									= 0;
		// The cooldown is reduced by real elapsed game time, and the unit bobs 0.003 per frame
		// within ±0.025 of the starting Y.
		while(pMyInfo.GetAtkCD() > 0.0f)
		{
			fLastTime										= Time.time;
			yield return new WaitForEndOfFrame();			// Wating 
			pMyInfo.SetAtkCD(pMyInfo.GetAtkCD() - (Time.time - fLastTime));									// Atk CD
			
			if(bIsUp == true)
				gameObject.transform.Translate(new Vector3(0, GameDefine.BASE_WAITMOVE, 0));
			else
				gameObject.transform.Translate(new Vector3(0, -GameDefine.BASE_WAITMOVE, 0));

			// Check Max Point
			if(gameObject.transform.localPosition.y > fPosY + GameDefine.BASE_WAITRANGE)
				bIsUp											= false;
			else if(gameObject.transform.localPosition.y < fPosY - GameDefine.BASE_WAITRANGE)
				bIsUp											= true;
		}
		
		// Init Position Y
		gameObject.transform.localPosition					= new Vector3(gameObject.transform.localPosition.x, fPosY, gameObject.transform.localPosition.z);
		if(pMyInfo.GetHealTarget())								// Check Nearest Target
		{	eNowAct = eAct.Act_Attack;							}
		else
		{	eNowAct = eAct.Act_Walk; pMyInfo.AniPlay("move");	}
	}
	
	// Check HP
	private IEnumerator CheckHp()
	{
		// Falls back once when HP drops to 65% and again at 35% of max HP; each drop triggers one
		// knock-back.
		while(pMyInfo.GetHP() > pMyInfo.GetMAXHP() * 0.65)
			yield return new WaitForEndOfFrame();
		eNowAct = eAct.Act_Back;
		while(pMyInfo.GetHP() > pMyInfo.GetMAXHP() * 0.35)
			yield return new WaitForEndOfFrame();
		eNowAct = eAct.Act_Back;
		pMyInfo.Talk("sweat", 2);
	}
	
	private IEnumerator StartRepel()
	{
		Vector3 StartPos									= transform.localPosition;
		int iRepelCount										= 1;
		float fStartTime 									= Time.time;
		float fTotalTime 									= 0.30f;
		float fTotalDis 									= -0.65f;
		while(pMyInfo.GetIsRepel())
		{
			float fPastTime									= Time.time-fStartTime;
			
			// The knock-back has two phases: 0.65 back over 0.30 s, then another 0.4 over 0.17 s,
			// after which the unit walks again.
			if(fPastTime >= fTotalTime && iRepelCount == 2)
			{	eNowAct = eAct.Act_Walk; pMyInfo.AniPlay("move"); pMyInfo.SetIsRepel(false);		break;				}
			else if(fPastTime >= fTotalTime && iRepelCount == 1)
			{	StartPos = transform.localPosition;	fStartTime = Time.time;	fTotalTime = 0.17f; fPastTime = Time.time-fStartTime;
				fTotalDis = -0.4f; iRepelCount++;																				}
			ToolKit.Repel(gameObject, StartPos, fTotalDis, fTotalTime, fPastTime);
			yield return new WaitForFixedUpdate();
		}
	}
}
