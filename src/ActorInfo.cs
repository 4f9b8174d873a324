/*
 * Holds one battle unit's stats, buffs and animation state. InitData loads base stats from the
 * actor table for an ID and level. SetAnime caches both animators, and SetTop caches Sys_Buff, so
 * those calls must precede AniPlay and the buff-based getters. The stat getters combine base
 * values, Sys_Buff ratios and, for tags other than EnemyArmy, the global item buffs. HitMe applies
 * a signed HP change, records the killer, spawns hit effects, applies skill buffs and plays a
 * sound.
 */
using System.Collections;
using UnityEngine;

public class ActorInfo : MonoBehaviour 
{
	private C_Actor pActorDBF;
	
	[SerializeField]
	private int iGUID;
	[SerializeField]
	private int iLv;
	[SerializeField]
	private float fMaxHP;
	[SerializeField]
	private float fHP;
	[SerializeField]
	private float fAtk;
	[SerializeField]
	private float fAtkSpeed;
	[SerializeField]
	private float fAtkCD;
	[SerializeField]
	private float fAtkRange;
	[SerializeField]
	private float fMoveSpeed;
	[SerializeField]
	private bool bIsFly;
	/// <summary>
	/// The animation frame on which an attack lands, as compared by GetIsAtkFrame.
	/// </summary>
	[SerializeField]
	private int iAtkFrame = 5;
	
	//buff控制物件
	private Sys_Buff pSysBuff;
	private int iKillerID;
	private string StrKiller;
	private bool bIsRepel;
	
	private GameObject GObj_Hit;
	private GameObject GObj_SkillHit;
	private GameObject GObj_Talk;
	
	private tk2dSpriteAnimator tk2dAni;		//動畫物件
	private tk2dSpriteAnimator tk2dAni_1;	//動畫物件
	
	private float fTop;
	
	public void InitData(int GUID, int Level)
	{
		iGUID = GUID;
		iLv = Level;
		
		pActorDBF = StaticPoint.pActor.GetActor(iGUID);
		
		if(iGUID == GameDefine.iEscort)	//堡壘
			fMaxHP = StaticPoint.pStageData.m_iCastleHP / StaticPoint.pActor.GetHp(iGUID, iLv);	//取得關卡內的堡壘HP，再除掉原本堡壘HP，得出倍率，堡壘為20號
		else
			fMaxHP = StaticPoint.pActor.GetHp(iGUID, iLv);
		
		fHP = fMaxHP;
		fAtk = StaticPoint.pActor.GetAtk(iGUID, iLv);

		fAtkSpeed = pActorDBF.m_fAtkSpeed;
		fAtkRange = pActorDBF.m_fAtkRange;
		fMoveSpeed = pActorDBF.m_fMoveSpeed;
		
		bIsFly = pActorDBF.m_bIsFly;
		
		// AI_Normal only casts through AI_Skill when this component exists.
		if(pActorDBF.m_iSkillID > 0 || pActorDBF.m_iAtkID > 0)
			gameObject.AddComponent<AI_Skill>();
	}
	
	//設定攻擊CD
	public void SetAtkCD(float fValue)
	{
		fAtkCD = fValue;
	}
	
	public void SetIsFly(bool bValue)
	{
		bIsFly = bValue;
	}
	
	public void SetIsRepel(bool bValue)
	{
		bIsRepel = bValue;
	}
	
	//設定動畫物件
	public void SetAnime(GameObject ObjWood)
	{
		tk2dAni = GetComponent<tk2dSpriteAnimator>();
		tk2dAni_1 = ObjWood.GetComponent<tk2dSpriteAnimator>();
	}
	
	//設定戰鬥物件的血條坐標
	public void SetTop(float fValue)
	{
		fTop = fValue;
		pSysBuff = GetComponent<Sys_Buff>();
	}
	
	public int GetGUID()
	{
		return iGUID;
	}
	
	public int GetLv()
	{
		return iLv;
	}
	
	public int GetAtkID()
	{
		return pActorDBF.m_iAtkID;
	}
	
	public int GetSkillID()
	{
		return pActorDBF.m_iSkillID;
	}
	
	//取得攻擊速度
	public float GetAtkSpeed()
	{
		// The result becomes the attack cooldown, so a smaller value means faster attacks. For
		// example, base 2, AtkSpeed buff 0.2 and item 10 give 2 - 0.4 + 0 - 0.2 = 1.4.
		float AddBuffAtkSpeed = 0;
		
		//加上buff
		if(tag != "EnemyArmy")
		{
			if(StaticPoint.pSysMain.ItemBuff.ContainsKey(eWarItemType.ITEM_AtkSpeed))
				AddBuffAtkSpeed = fAtkSpeed * StaticPoint.pSysMain.ItemBuff[eWarItemType.ITEM_AtkSpeed] / 100;
		}
		
		return fAtkSpeed - (fAtkSpeed * pSysBuff.GetBuff(eBuffType.AtkSpeed)) + (fAtkSpeed * pSysBuff.GetBuff(eBuffType.DeAtkSpeed)) - AddBuffAtkSpeed;	//降低值要加上
	}
	
	//取得攻擊CD
	public float GetAtkCD()
	{
		return fAtkCD;
	}
	
	//取得攻擊射程
	public float GetAtkRange()
	{
		return fAtkRange;
	}
	
	//取得移動速度
	public float GetMoveSpeed()
	{
		float AddBuffMoveSpeed = 0;
		
		//加上buff
		if(tag != "EnemyArmy")
		{
			if(StaticPoint.pSysMain.ItemBuff.ContainsKey(eWarItemType.ITEM_MoveSpeed))
				AddBuffMoveSpeed = fMoveSpeed * StaticPoint.pSysMain.ItemBuff[eWarItemType.ITEM_MoveSpeed] / 100;
		}
		
		// For example, base 0.02, MoveSpeed buff 0.5 and item 10 give 0.02 + 0.01 - 0 + 0.002 =
		// 0.032.
		return fMoveSpeed + (fMoveSpeed * pSysBuff.GetBuff(eBuffType.MoveSpeed)) - (fMoveSpeed * pSysBuff.GetBuff(eBuffType.DeMoveSpeed)) + AddBuffMoveSpeed;
	}
	
	//取得是否為攻擊影格
	public bool GetIsAtkFrame()
	{
		// Exact frame match: if the animator moves past iAtkFrame between checks, it is not seen.
		if(tk2dAni.CurrentFrame == iAtkFrame)
			return true;
		else
			return false;
	}
	
	//取得攻擊目標
	public GameObject GetAtkTarget()
	{
		// The target is looked up again on each call, and the result may be null.
		return StaticPoint.pSysMain.GetMyTarget(gameObject, iGUID);
	}
	
	//抓取玩家所有單位資料
	public GameObject GetHealTarget()
	{
		return StaticPoint.pObjData.GetHealSoldier(gameObject.transform.localPosition.x, GetAtkRange() );
	}
	
	//取得是否是飛行單位
	public bool GetIsFly()
	{
		return bIsFly;
	}
	
	//取得血量
	public float GetHP()
	{
		return fHP;
	}
	
	//取得血量最大值
	public float GetMAXHP()
	{
		return fMaxHP;
	}
	
	//取得攻擊力
	public float GetAtk()
	{
		float AddBuffAtk = 0;
		       
		//加上buff
		if(tag != "EnemyArmy")
		{
			if(StaticPoint.pSysMain.ItemBuff.ContainsKey(eWarItemType.ITEM_AtkUp))
	            AddBuffAtk = (fAtk * StaticPoint.pSysMain.ItemBuff[eWarItemType.ITEM_AtkUp] / 100);
		}
				
		// For example, base 100, Atk 0.3, DeAtk 0.1 and item 20 give 100 + 30 - 10 + 20 = 140.
		return fAtk + (fAtk * pSysBuff.GetBuff(eBuffType.Atk) ) - (fAtk * pSysBuff.GetBuff(eBuffType.DeAtk) ) + AddBuffAtk;
	}
	
	//取得自己的血條高度
	public float GetTop()
	{
		return fTop;
	}
	
	//取得是否正在撞退中
	public bool GetIsRepel()
	{
		return bIsRepel;
	}
	
	//取得擊殺者ID
	public int GetKillerID()
	{
		return iKillerID;
	}

	public string GetKillerTag()
	{
		return StrKiller;
	}
	
	//判斷動畫是否正在播放
	public bool GetAnimeIsPlaying(string pClipName)
	{
		return tk2dAni.IsPlaying(pClipName);
	}
	
	public bool GetIsStay()
	{
		return pSysBuff.GetHaveBuff(eBuffType.Stay);		//判斷是否存在停留BUFF
	}
	

	//------------
	//------判斷接到技能的功能
	//------------
	//受到攻擊
	public void HitMe(float fValue, int iSkillID, int iAtkerID, string StrAtkerTag)
	{
		// Positive values heal and negative values damage. HP is capped at fMaxHP but has no lower
		// bound.
		fHP = fHP + fValue;
		
		if(fHP > fMaxHP)
			fHP = fMaxHP;
		
		//如果HP小於0
		if(fHP <= 0)
		{
			// Set by every hit that leaves HP at or below 0, so the last such hit is recorded.
			iKillerID = iAtkerID;
			StrKiller = StrAtkerTag;
		}
		
		//技能ID小於等於400000，是部隊的
		if(GObj_Hit == null && iSkillID <= 400000)
		{
			if(gameObject.tag == "EnemyArmy")
				GObj_Hit = StaticPoint.pObjCreater.CreateHit(gameObject, "SpriteAnimation_e_057");
			else	//預設為自己是部隊
				GObj_Hit = StaticPoint.pObjCreater.CreateHit(gameObject, "SpriteAnimation_e_003");
		}
		
		//技能ID大於400000，為技能所產生的特效
		if(GObj_SkillHit == null && iSkillID > 400000)
			GObj_SkillHit = StaticPoint.pObjCreater.CreateHit(gameObject, DBFData.m_DBFSkill.GetHitSfx(iSkillID));
		
		//技能帶有BUFF
		if(iSkillID > 400000 && DBFData.m_DBFSkill.GetsBuffID(iSkillID) > 0)
			CastBuff(DBFData.m_DBFSkill.GetsBuffID(iSkillID));
		
		if(gameObject.tag == "EnemyArmy")
			StaticPoint.pSet.PlaySoundOnce(StaticPoint.pSound_Battle.MonsterHit, 0.8f, 1f);			//被攻擊到的音效
		else
			StaticPoint.pSet.PlaySoundOnce(StaticPoint.pSound_Battle.SoldierHit, 0.8f, 1f);			//被攻擊到的音效
	}
	
	//施加技能
	private void CastBuff(int iBuffID)
	{
		pSysBuff.AddBuff(iBuffID, GetTop());
	}
	//------------
	//------執行功能
	//------------
	//說話
	public void Talk(string pStr, float fTime)
	{
		// Does nothing for an empty string or while a previous talk bubble still exists.
		if(pStr == string.Empty || GObj_Talk)
			return;
		GObj_Talk = StaticPoint.pObjCreater.CreateTalk(gameObject, pStr, GetTop(), fTime);
	}
	
	//開始播放動畫
	public void AniPlay(string pStr)
	{
		switch(pStr)
		{
		case "stop":
			tk2dAni.Stop();
			tk2dAni_1.Stop();
			break;
		case "pause":
			tk2dAni.Pause();
			tk2dAni_1.Pause();
			break;
		case "wait":
			// Holds both sprites on frame 9.
			tk2dAni.SetFrame(9);
			tk2dAni_1.SetFrame(9);
			break;
		case "check":
			// Resumes only when no Stay buff is present and pauses only when one is, so other
			// paused states are resumed by the first "check".
			if(tk2dAni.Paused && GetIsStay() == false)
			{
				tk2dAni.Paused = false;
				tk2dAni_1.Paused = false;
			}
			else if(tk2dAni.Paused == false && GetIsStay())
			{
				tk2dAni.Pause();
				tk2dAni_1.Pause();
			}
			break;
		case "nofly":
			tk2dAni.Stop();
			tk2dAni_1.gameObject.SetActive(false);
			StartCoroutine(FallDown());
			break;
		default:
			tk2dAni.Play(pStr);
			tk2dAni_1.Play(pStr);
			break;
		}
	}
	
	//掉下來
	IEnumerator FallDown()
	{
		// Descends 1.13 at 0.0565 per frame, about 20 frames, drifting 0.01 right and turning
		// -0.75° each frame (about -15° in total), then clears the flying flag.
		float fPosG = gameObject.transform.localPosition.y - 1.13f;
		
		while(gameObject.transform.localPosition.y > fPosG)
		{
			gameObject.transform.Translate(0.01f, -0.0565f, 0f);
			gameObject.transform.Rotate(new Vector3(0f, 0f , -0.75f));
			yield return new WaitForEndOfFrame();
		}
		SetIsFly(false);
	}
}
