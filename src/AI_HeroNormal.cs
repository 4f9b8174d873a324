/*
 * Controls a player hero as a small state machine run from Update. A hero walks until CheckDis
 * finds its target in range, plays an attack, and then waits in two chained coroutines.
 * H_WaitingAtk deals the hit on the animation's attack frame. H_WaitingTime counts down the
 * cooldown while bobbing up and down, then picks Attack or Walk. CheckHp forces a two-stage
 * knock-back at 65% and 35% HP, and zero HP removes the hero and leaves a ghost. HeroSkill, called
 * from outside, interrupts the cycle so the next attack frame casts the hero's skill, and
 * AngryOver removes the hero at once.
 */
using UnityEngine;
using System.Collections;

public class AI_HeroNormal : MonoBehaviour
{
	/// <summary>
	/// Flow: Walk → Attack → Wait → Attack or Walk. Back comes from CheckHp and returns to Walk
	/// after the repel, and Dead comes from zero HP.
	/// </summary>
	private eAct eNowAct								= eAct.Act_Walk;
	private ActorInfo pMyInfo;
	public GameObject ObjWood;
	/// <summary>
	/// Set by HeroSkill; makes H_WaitingAtk cast the skill on the attack frame.
	/// </summary>
	private bool bIsSkill								= false;
	/// <summary>
	/// Lets H_WaitingAtk deal one normal hit; H_Attacking clears it so a long attack frame does not
	/// hit twice.
	/// </summary>
	private bool bIsAtk									= false;
	private Vector3 vSkillEndPos;
	private float fPosY;											// Y-Axis the cooldown bobbing starts from
	
	// Init Data
	public void InitData(int iID, int iLv)
	{
		pMyInfo 										= gameObject.GetComponent<ActorInfo>();
		pMyInfo.InitData(iID, iLv);
		pMyInfo.SetTop(DBFData.m_DBFHero.GetTop(pMyInfo.GetGUID()));
	}
	
	private void Start()
	{
		pMyInfo.SetAnime(ObjWood);									// Set Wood Object
		// Starting y, restored whenever a wait, repel or skill interrupts the bobbing.
		fPosY											= transform.localPosition.y;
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
		{	eNowAct = eAct.Act_Dead;								}
	
		if(eNowAct == eAct.Act_Walk)								// Act_Walk
		{	H_Walking();											}	// Walking
		else if(eNowAct == eAct.Act_Attack)							// Act_Attacking
		{
			pMyInfo.AniPlay("attack");								// Add Attack Count
			eNowAct = eAct.Act_Wait;								// Act_Attacking to Act_Wait
			pMyInfo.SetAtkCD(pMyInfo.GetAtkSpeed());				// Set Atk Speed Cal
			StartCoroutine("H_WaitingAtk");							// Attacking to Waiting Cal
			bIsAtk = true;
		}
		else if(eNowAct == eAct.Act_Back)							// Act_Back
		{
			StopCoroutine("H_WaitingTime");							// Stop Waiting Cal
			// Starts the repel only once; y is reset first because the bobbing may have left the
			// hero off its line.
			if(pMyInfo.GetIsRepel() == false)						// Check Repel
			{	transform.localPosition = new Vector3(transform.localPosition.x, fPosY, transform.localPosition.z);	// Init Position Y
				pMyInfo.SetIsRepel(true); StartCoroutine("StartRepel"); eNowAct = eAct.Act_Wait;		}
		}
		else if(eNowAct == eAct.Act_Dead)							// Act_Dead
		{
			StopAllCoroutines();									// Stop Skill
			StaticPoint.pObjData.DelSoldierObj(gameObject);			// Del Object
			StaticPoint.pObjCreater.CreateGhost(gameObject);		// Create Ghost
			// The object is destroyed and unused assets are freed after the ghost is made from it.
			Destroy(gameObject);
			Resources.UnloadUnusedAssets();
		}
	}
	
	// Walking Action
	private void H_Walking()
	{
		// Moves first and checks range after, so the hero may step once inside its range before it
		// stops.
		pMyInfo.AniPlay("move");
		transform.Translate(pMyInfo.GetMoveSpeed(), 0, 0);						// Add MoveSpeed
		
		if(CheckDis() == true)																// Check Nearest Target
		{
			eNowAct = eAct.Act_Attack;															// If can atk that enemy then act to Attack
		}
	}
	
	// Attacking Action
	private void H_Attacking()
	{
		float fAtkValue										= pMyInfo.GetAtk();		// Atk Value
		bIsAtk												= false;
		// A skill is used when the hero has an AI_Skill and an attack ID above 0. Otherwise the
		// castle or an actor takes the attack value negated as damage.
		if(gameObject.GetComponent<AI_Skill>() != null && pMyInfo.GetAtkID() > 0 && CheckDis() == true)		// Check Skill
		{
			gameObject.GetComponent<AI_Skill>().SpellSkill(pMyInfo.GetGUID(), pMyInfo.GetAtkRange(), pMyInfo.GetAtkTarget(), pMyInfo.GetAtkID(), fAtkValue);	// Spell Skill
		}
		else if(pMyInfo.GetAtkTarget().tag == "EnemyCastle" && CheckDis() == true)				// Attack Castle
		{
			pMyInfo.GetAtkTarget().GetComponent<MAI_Castle>().HitMe(-fAtkValue, null);			// Atk Other Object
		}
		else if(CheckDis() == true)																// Normal Attack
		{
			ActorInfo Target = pMyInfo.GetAtkTarget().GetComponent<ActorInfo>();
			if(Target)
				Target.HitMe(-pMyInfo.GetAtk(), 0, pMyInfo.GetGUID(), gameObject.tag);			// Atk Other Object
		}
	}
	
	private void H_SkillAttacking()
	{
		// Picks the skill by hero GUID. Three heroes run timed coroutines and one casts on itself.
		// The rest cast at the target, or with no target when it is out of range.
		if(pMyInfo.GetGUID() == 300004)
			StartCoroutine(Skill_Robin());
		else if(pMyInfo.GetGUID() == 300007)
			StartCoroutine(Skill_Napoleon());
		else if(pMyInfo.GetGUID() == 300008)
			StartCoroutine(Skill_RedHat());
		else if(pMyInfo.GetGUID() == 300009)
			gameObject.GetComponent<AI_Skill>().SpellSkill(pMyInfo.GetGUID(), pMyInfo.GetAtkRange(), gameObject, pMyInfo.GetSkillID(), pMyInfo.GetAtk());
		else if(CheckDis() == false)
			gameObject.GetComponent<AI_Skill>().SpellSkill(pMyInfo.GetGUID(), pMyInfo.GetAtkRange(), null, pMyInfo.GetSkillID(), pMyInfo.GetAtk());
		else								// Spell Skill
			gameObject.GetComponent<AI_Skill>().SpellSkill(pMyInfo.GetGUID(), pMyInfo.GetAtkRange(), pMyInfo.GetAtkTarget(), pMyInfo.GetSkillID(), pMyInfo.GetAtk());
			
		// Cleared so a later attack frame in the same loop does not cast again.
		bIsSkill = false;
	}
	
	private bool CheckDis()
	{
		float fCheckDis;
		if(!pMyInfo.GetAtkTarget())
			return false;
		
		// Full world-space distance, unlike the castle's x-only check.
		fCheckDis								= Vector3.Distance(transform.position, pMyInfo.GetAtkTarget().transform.position);
		
		if(fCheckDis <= pMyInfo.GetAtkRange())
			return true;
		
		// The enemy castle gets 1.0 extra reach: a range of 1.5 hits it from 2.5.
		if(pMyInfo.GetAtkTarget().tag == "EnemyCastle" && fCheckDis <= pMyInfo.GetAtkRange() + 1.0f)
			return true;
		
		return false;
	}

	// Hero Skill
	public void HeroSkill()
	{
		// Stops any normal attack in progress, puts the hero back on fPosY and replays "attack"
		// with bIsSkill set. The skill then fires on that animation's attack frame.
		pMyInfo.AniPlay("stop");									// Add Stop Count
		StopCoroutine("H_WaitingTime");								// Stop Waiting Cal
		StopCoroutine("H_WaitingAtk");								// Stop the normal attack's wait
		transform.localPosition							= new Vector3(transform.localPosition.x, fPosY, transform.localPosition.z);	// Init Position Y
		pMyInfo.AniPlay("attack");									// Add Attack Count
		bIsSkill = true;
		eNowAct = eAct.Act_Wait;									// Act_Attacking to Act_Wait
		pMyInfo.SetAtkCD(pMyInfo.GetAtkSpeed());					// Set Atk Speed Cal
		StartCoroutine("H_WaitingAtk");								// Attacking to Waiting Cal
	}

	public void AngryOver()
	{
		// Ends every coroutine first so no hit or skill runs on the destroyed object.
		StopAllCoroutines();
		StaticPoint.pObjCreater.CreateHit(gameObject, "SpriteAnimation_e_065");
		StaticPoint.pObjData.DelSoldierObj(gameObject);
		Destroy(gameObject);
		Resources.UnloadUnusedAssets();
	}
	
	// Coroutine ///////////////////////////////////////////////////////
	
	// Waiting To Attack
	private IEnumerator H_WaitingAtk()
	{
		// Runs while the attack animation plays. Out of range, it switches to "wait", and on the
		// attack frame it casts the skill or deals the normal hit.
		while(pMyInfo.GetAnimeIsPlaying("attack") == true)	// Check Animation
		{
			if(CheckDis() == false)
				pMyInfo.AniPlay("wait");
			if(pMyInfo.GetIsAtkFrame() == true && bIsSkill == true)
				H_SkillAttacking();					// Attacking Action
			else if(pMyInfo.GetIsAtkFrame() == true && CheckDis() == true && bIsAtk == true)
				H_Attacking();					// Attacking Action
			yield return new WaitForEndOfFrame();
		}
		
		// Started by name so Update and HeroSkill can stop it with StopCoroutine.
		StartCoroutine("H_WaitingTime");
	}

	// Waiting For Next Atk CD Time
	private IEnumerator H_WaitingTime()
	{
		bool bIsUp											= true;
		// The bobbing centre is reset to the current y at the start of each cooldown.
		fPosY												= gameObject.transform.localPosition.y;	// Get Y-Axis
		float fLastTime									= 0;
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
		// Keeps attacking if the target is still in range, otherwise resumes walking.
		if(CheckDis() == true)																// Check Nearest Target
		{	eNowAct = eAct.Act_Attack;															}
		else
		{	eNowAct = eAct.Act_Walk; pMyInfo.AniPlay("move");									}
	}

	// Check HP
	private IEnumerator CheckHp()
	{
		// With 200 max HP, the first knock-back comes at 130 HP or less and the second at 70 or
		// less.
		while(pMyInfo.GetHP() > pMyInfo.GetMAXHP()*0.65)
			yield return new WaitForEndOfFrame();
		eNowAct = eAct.Act_Back;
		while(pMyInfo.GetHP() > pMyInfo.GetMAXHP()*0.35)
			yield return new WaitForEndOfFrame();
		eNowAct = eAct.Act_Back;
		pMyInfo.Talk("dot", 2);
	}
	
	private IEnumerator StartRepel()
	{
		Vector3 StartPos									= transform.localPosition;
		// Two pushes: 0.65 back over 0.30 s, then 0.4 over 0.17 s, after which the hero walks
		// again.
		int iRepelCount										= 1;
		float fStartTime 									= Time.time;
		float fTotalTime 									= 0.30f;
		float fTotalDis 									= -0.65f;
		while(pMyInfo.GetIsRepel())
		{
			float fPastTime									= Time.time-fStartTime;
			
			if(fPastTime >= fTotalTime && iRepelCount == 2)
			{	eNowAct = eAct.Act_Walk; pMyInfo.AniPlay("move"); pMyInfo.SetIsRepel(false);		break;				}
			else if(fPastTime >= fTotalTime && iRepelCount == 1)
			{	StartPos = transform.localPosition;	fStartTime = Time.time;	fTotalTime = 0.17f; fPastTime = Time.time-fStartTime;
				fTotalDis = -0.4f; iRepelCount++;																				}
			ToolKit.Repel(gameObject, StartPos, fTotalDis, fTotalTime, fPastTime);
			yield return new WaitForFixedUpdate();
		}
	}
	
	// Skill 
	private IEnumerator Skill_Robin()
	{
		int SkillTime										= 0;
		// Three casts 0.2 s apart; a pause delays the next cast without losing it.
		while(SkillTime < 3)
		{
			while(MainData.bIsGamePause == true)
				yield return new WaitForEndOfFrame();
			gameObject.GetComponent<AI_Skill>().SpellSkill(pMyInfo.GetGUID(), pMyInfo.GetAtkRange(), pMyInfo.GetAtkTarget(), pMyInfo.GetSkillID(), pMyInfo.GetAtk());
			SkillTime++;
			yield return new WaitForSeconds(0.2f);
		}
	}
	
	private IEnumerator Skill_Napoleon()
	{
		int SkillTime										= 0;
		// Four casts 0.15 s apart, held back the same way during a pause.
		while(SkillTime < 4)
		{
			while(MainData.bIsGamePause == true)
				yield return new WaitForEndOfFrame();
			gameObject.GetComponent<AI_Skill>().SpellSkill(pMyInfo.GetGUID(), pMyInfo.GetAtkRange(), pMyInfo.GetAtkTarget(), pMyInfo.GetSkillID(), pMyInfo.GetAtk());
			SkillTime++;
			yield return new WaitForSeconds(0.15f);
		}
	}
	
	private IEnumerator Skill_RedHat()
	{
		yield return new WaitForSeconds(0.1f);
		// Spawns soldier 21 just ahead of the hero and gives it the hero's level.
		GameObject wolf										= StaticPoint.pObjCreater.CreateSoldier(21, gameObject.transform.localPosition.x + 0.45f);
		if(wolf)
		{
			StaticPoint.pObjCreater.CreateHit(wolf, "SpriteAnimation_e_065");
			AI_Normal pAINormal								= wolf.GetComponent<AI_Normal>();
			if(pAINormal != null)
				pAINormal.InitData(21, pMyInfo.GetLv());
			StaticPoint.pObjData.AddSoldierObj(wolf);
		}
	}
}
