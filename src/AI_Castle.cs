/*
 * Runs the player's castle: it keeps its own HP, resizes a blood bar on each hit or heal, and,
 * when a defending hero is chosen (MainData.iMyDefHeroID > 0), attacks the target that
 * StaticPoint.pSysMain picks once it is in reach along x. Update starts an attack when the
 * cooldown is spent; Attacking resets the cooldown, and WaitingTime counts it down and chains the
 * next attack. When HP drops to zero, Update starts a shake and a three-part explosion that ends
 * the game as a loss. HitMe is the damage entry, and StartAddHpTo refills HP over time.
 */
using UnityEngine;
using System.Collections;

public class AI_Castle : MonoBehaviour
{
	public tk2dSlicedSprite pObjMyBlood;
	public float fHP;
	/// <summary>
	/// Current HP; AddHp caps it at fHP but lets it fall below zero.
	/// </summary>
	private float fNowHP;
	/// <summary>
	/// Set once the death coroutines have started, so they start only once.
	/// </summary>
	private bool bIsEnd;
	// ATK
	private int iAtkID;
	private float fAtk;
	private float fAtkRange;
	private float fAtkCD;
	// END
	private GameObject GObj_Hit;
	private GameObject GObj_SkillHit;
	public tk2dSpriteAnimator[] pBoom = new tk2dSpriteAnimator[3];
	
	private void Start()
	{
		fNowHP = fHP;
		if(MainData.iMyDefHeroID <= 0)
			return;
		
		iAtkID								= StaticPoint.pActor.GetActor(MainData.iMyDefHeroID).m_iAtkID;
		// The hero's attack and range are divided by 1.5, so the castle hits weaker and reaches
		// less far; an attack of 30 gives 20.
		fAtk								= StaticPoint.pActor.GetAtk(MainData.iMyDefHeroID, PlayerData.HeroInfo[MainData.iMyDefHeroID].m_iLevel) / 1.5f;
		fAtkRange							= StaticPoint.pActor.GetActor(MainData.iMyDefHeroID).m_fAtkRange / 1.5f;
	}
	
	private void Update()
	{
		// This check comes before the run and pause checks, so the explosion still starts after
		// the game has stopped.
		if(fNowHP <= 0 && bIsEnd == false)
		{
			StartCoroutine(BoomMove());	
			StartCoroutine(Boom());
			bIsEnd = true;
		}
		
		if(MainData.bIsGameRun == false )
			return;
		
		if(MainData.bIsGamePause == true )
			return;
		
		if( MainData.iMyDefHeroID > 0 && fAtkCD <= 0 && CheckDis() == true )
		{
			Attacking();
		}
	}
	
	private void Attacking()
	{
		// The cooldown is reset before the skill check, so a zero attack speed skips the spell and
		// starts no WaitingTime, which would call Attacking again at once.
		fAtkCD					= StaticPoint.pActor.GetActor(MainData.iMyDefHeroID).m_fAtkSpeed;
		if(gameObject.GetComponent<AI_Skill>() != null  && fAtkCD > 0 && CheckDis() == true )
		{
			gameObject.GetComponent<AI_Skill>().SpellSkill(MainData.iMyDefHeroID, fAtkRange, GetAtkTarget(), iAtkID, fAtk);
		}
		// WaitingTime calls Attacking again once the cooldown runs out, while the game runs
		// unpaused; otherwise Update starts the next attack.
		if(fAtkCD > 0)
			StartCoroutine(WaitingTime());
	}
	
	private GameObject GetAtkTarget()
	{
		return StaticPoint.pSysMain.GetMyTarget(gameObject, MainData.iMyDefHeroID);
	}
	
	private bool CheckDis()
	{
		float fCheckDis;
		if(!GetAtkTarget())
			return false;
		
		// Absolute distance on x only; y and z are ignored.
		fCheckDis							= (transform.localPosition.x >= GetAtkTarget().transform.localPosition.x) ? transform.localPosition.x-GetAtkTarget().transform.localPosition.x : GetAtkTarget().transform.localPosition.x-transform.localPosition.x;
		
		// Allows 0.1 extra, so a range of 2 accepts targets up to 2.1 away.
		if(fCheckDis <= fAtkRange+ 0.1f)
			return true;
		
		return false;
	}
	
	public void HitMe(float fValue, string sSfxName)
	{
		AddHp(fValue);
		// Unity's object-to-bool test makes a new hit effect only when none exists or the last one
		// was destroyed; plain hits and skill hits each keep their own.
		if(GObj_Hit == false && sSfxName == null)
		{	GObj_Hit = StaticPoint.pObjCreater.CreateHit(gameObject, "SpriteAnimation_e_003");	}
		
		if(GObj_SkillHit == false && sSfxName != null)
		{	GObj_SkillHit = StaticPoint.pObjCreater.CreateHit(gameObject, sSfxName);	}
		StaticPoint.pSet.PlaySoundOnce(StaticPoint.pSound_Battle.CastleHit, .8f ,1f);
	}
	
	private void AddHp(float fValue)
	{
		fNowHP += fValue;
		if(fNowHP > fHP)
			fNowHP = fHP;
		// The bar is 230 wide at full HP and 26 high; half HP gives 115, and negative HP shows an
		// empty bar.
		float fMyValue = 230 * (fNowHP/fHP);
		if(fMyValue < 0)
			pObjMyBlood.dimensions = new Vector2(0, 26);
		else
			pObjMyBlood.dimensions = new Vector2(fMyValue , 26);
	}
	
	public void StartAddHpTo(int iValue)
	{
		StartCoroutine(AddHpTo(iValue));
	}
	// Coroutine ///////////////////////////////////////////////////////
	private IEnumerator Boom()
	{
		int iIndex = 0;
		StaticPoint.pSet.PlaySoundOnce(StaticPoint.pSound_Battle.CastleBoom, 1, 1);
		while(iIndex < 3)
		{
			pBoom[iIndex].gameObject.SetActive(true);
			pBoom[iIndex].GetComponent<tk2dSpriteAnimator>().Library = StaticPoint.pSysMain.Sfx["SpriteAnimation_e_003"];
			pBoom[iIndex].Play();
			yield return new WaitForSeconds(0.1f);
			iIndex++;
		}
		yield return new WaitForSeconds(1.0f);
		StaticPoint.pEndShow.bShowBtn = true;
		StaticPoint.pSysMain.GameOver(false);
	}
	
	private IEnumerator BoomMove()
	{
		bool bIsLeft = true;
		float fPosX = gameObject.transform.localPosition.x;
		
		// Shakes until something sets timeScale to 0.
		while(Time.timeScale > 0.0f)
		{
			if(bIsLeft == true)
			{
				// Steps of 0.025 sway the castle back and forth about 0.05 around its starting x.
				gameObject.transform.Translate(new Vector3(0.025f, 0, 0));
				if(gameObject.transform.localPosition.x > fPosX + 0.05f)
					bIsLeft = false;
			}
			else
			{
				gameObject.transform.Translate(new Vector3(-0.025f, 0, 0));
				if(gameObject.transform.localPosition.x < fPosX - 0.05f)
					bIsLeft = true;
			}
			yield return new WaitForFixedUpdate();
		}
	}
	
	private IEnumerator WaitingTime()
	{
		float fLastTime = 0;
		while(fAtkCD > 0)
		{
			fLastTime = Time.time;
			yield return new WaitForEndOfFrame();
			// Subtracts the game time that passed during the frame.
			fAtkCD -= Time.time - fLastTime;
		}
		if(MainData.bIsGameRun == true && MainData.bIsGamePause == false && CheckDis() == true)
			Attacking();
	}
	
	private IEnumerator AddHpTo(int iValue)
	{
		// The target is a percentage of max HP: fHP 1000 and iValue 50 give 500. HP then rises 10
		// per fixed step, and nothing happens if HP is already at or above the target.
		float fTarget = fHP * iValue / 100.0f;
		while(fNowHP < fTarget)
		{
			yield return new WaitForFixedUpdate();
			AddHp(10f);
		}
	}
}
