/*
 * Tracks timed buffs on one unit, keyed by buff ID, with the type and duration read from DBFData
 * when each buff is added. AddBuff also spawns visuals: an area effect for Stay and NoFly, or a
 * shared up or down indicator for stat buffs and debuffs. Stat code reads the strongest value
 * through GetBuff. A coroutine started in Start counts the buffs down, and it removes each expired
 * buff together with any visual that no active buff still needs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Holds a buff's type and its remaining seconds. fTime at or below 0 means the buff has expired
/// but has not yet been removed.
/// </summary>
public class C_BuffInfo
{
	public eBuffType					BuffType;
	
	public float						fTime;	
}

public class Sys_Buff : MonoBehaviour {

	

	public tk2dSpriteAnimator			pBuffUp;
	
	public tk2dSpriteAnimator			pBuffDown;
	
	private GameObject					GObj_Buff;
	
	/// <summary>
	/// Holds at most one entry per buff ID, so a buff with the same ID replaces the old one instead
	/// of stacking.
	/// </summary>
	private Dictionary<int, C_BuffInfo> BuffList   = new Dictionary<int,C_BuffInfo>();

	void Start () {
		StartCoroutine(IE_Buff());
	}

	
	/// <summary>
	/// Re-adding an existing ID resets its remaining time to the full duration.
	/// </summary>
	public void AddBuff(int iBuffID, float fTop)
	{
		if(!BuffList.ContainsKey(iBuffID))
			BuffList[iBuffID] = new C_BuffInfo();
		BuffList[iBuffID].BuffType = DBFData.m_DBFSkill.GetBuffType(iBuffID);
		BuffList[iBuffID].fTime    = DBFData.m_DBFSkill.GetsBuffTime(iBuffID);
		
		//場地類型處理
		if(BuffList[iBuffID].BuffType == eBuffType.Stay || BuffList[iBuffID].BuffType == eBuffType.NoFly)
		{
			// The buff value selects the animation and is zero-padded to three digits. For
			// example, a value of 7 gives "SpriteAnimation_e_007".
			string Ani_Name = string.Format("SpriteAnimation_e_{0:000}", DBFData.m_DBFSkill.GetsBuffValue(iBuffID));
			float fNewPosY = 0f;
			// A PosY of 2 places the effect at the unit's top, 1 places it at half height, and
			// anything else places it at 0. For example, fTop 1.6 with PosY 1 gives 0.8.
			if(DBFData.m_DBFSkill.GetsBuffPosY(iBuffID) == 2f)
				fNewPosY = fTop;
			else if(DBFData.m_DBFSkill.GetsBuffPosY(iBuffID) == 1f)
				fNewPosY = fTop/2f;
			
			//刪除舊的
			if(GObj_Buff != null && BuffList[iBuffID].BuffType == eBuffType.Stay)
			{
				// Only a Stay buff destroys the previous area effect before the new one takes its
				// reference.
				Destroy(GObj_Buff);
			}
			
			
			GObj_Buff = StaticPoint.pObjCreater.CreateStay(gameObject, Ani_Name, fTop, fNewPosY);
			if(BuffList[iBuffID].BuffType == eBuffType.NoFly)
			{
				// NoFly stops the unit's movement AI, which still turns its death into Act_Dead, and
				// plays the "nofly" animation, which leaves it where it falls.
				MAI_Normal tempAI = gameObject.GetComponent<MAI_Normal>();
				if(tempAI)
					tempAI.StopAct();
				ActorInfo pInfo = gameObject.GetComponent<ActorInfo>();
				if(pInfo)
					pInfo.AniPlay("nofly");
			}
		}
		
		//上升
		else if((pBuffUp == null && BuffList[iBuffID].BuffType == eBuffType.Atk) ||
		   BuffList[iBuffID].BuffType == eBuffType.AtkSpeed ||
			BuffList[iBuffID].BuffType == eBuffType.MoveSpeed )
		{
			// This null check makes a single up indicator serve all active Atk, AtkSpeed and
			// MoveSpeed buffs.
			if(!pBuffUp)
				CreateBuff();
		}
		
		//下降
		else if(pBuffDown == null && BuffList[iBuffID].BuffType == eBuffType.DeAtk  ||
			BuffList[iBuffID].BuffType == eBuffType.DeAtkSpeed ||
			BuffList[iBuffID].BuffType == eBuffType.DeMoveSpeed)
		{
			// The same single-indicator rule applies to debuffs. The `&&` binds tighter than `||`,
			// so only DeAtk is tested together with the null check in the condition.
			if(!pBuffDown)
				CreateDeBuff();
		}

		Resources.UnloadUnusedAssets();
	}
	
	private void CreateBuff()
	{
		ActorInfo pConInfo = gameObject.GetComponent<ActorInfo>();
		
		GameObject BuffObj = Instantiate(Resources.Load("Sfx/Prefab/PF_Buff")) as GameObject;
		BuffObj.transform.parent		= transform;
		BuffObj.transform.localScale 	= Vector3.one;
		BuffObj.transform.localPosition = new Vector3(-1f, pConInfo.GetTop(), -0.5f);
		pBuffUp = BuffObj.GetComponent<tk2dSpriteAnimator>();
		pBuffUp.Library = StaticPoint.pSysMain.Sfx["SpriteAnimation_e_035"];
	}
	
	private void CreateDeBuff()
	{
		ActorInfo pConInfo = gameObject.GetComponent<ActorInfo>();
		
		GameObject BuffObj = Instantiate(Resources.Load("Sfx/Prefab/PF_DeBuff")) as GameObject;
		BuffObj.transform.parent		= transform;
		BuffObj.transform.localScale 	= Vector3.one;
		BuffObj.transform.localPosition = new Vector3(0.8f, pConInfo.GetTop(), -0.5f);
		pBuffDown = BuffObj.GetComponent<tk2dSpriteAnimator>();
		pBuffDown.Library = StaticPoint.pSysMain.Sfx["SpriteAnimation_e_028"];
	}
	
	/// <summary>
	/// Entries whose time has run out still count until IE_Buff removes them. For example, a held
	/// buff with priority 2 and value 30 gives way to a buff with priority 1 and value 50, because
	/// once the priority test fails, the value comparison still applies.
	/// </summary>
	public float GetBuff(eBuffType BuffType)
	{
		int 	iBuffID 	= 0;
		foreach(KeyValuePair<int, C_BuffInfo> Items in BuffList)
		{
			if(Items.Value.BuffType != BuffType)
				continue;

			// The first matching buff is kept until one of higher priority or value comes.
			if(iBuffID > 0 && DBFData.m_DBFSkill.GetBuffPriority(iBuffID) < DBFData.m_DBFSkill.GetBuffPriority(Items.Key))
				iBuffID = Items.Key;
			else if(iBuffID > 0 && DBFData.m_DBFSkill.GetsBuffValue(iBuffID) < DBFData.m_DBFSkill.GetsBuffValue(Items.Key))
				iBuffID = Items.Key;
			else if(iBuffID == 0)
				iBuffID = Items.Key;
		}
		// The value is treated as a percentage, so 25 returns 0.25. With no matching buff, ID 0 is
		// queried.
		return DBFData.m_DBFSkill.GetsBuffValue(iBuffID) / 100f;
	}
	
	/// <summary>
	/// Unlike GetBuff, this ignores entries whose time has run out.
	/// </summary>
	public bool GetHaveBuff(eBuffType BuffType)
	{
		foreach(KeyValuePair<int, C_BuffInfo> Items in BuffList)
		{
			if(Items.Value.BuffType != BuffType)
				continue;
			if(Items.Value.fTime <= 0)
				continue;
			
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Reports whether any upward stat buff is still running, which decides whether the up
	/// indicator stays.
	/// </summary>
	public bool GetIsBuff()
	{
		foreach(KeyValuePair<int, C_BuffInfo> Items in BuffList)
		{
			if(Items.Value.fTime <= 0)
				continue;
			if(Items.Value.BuffType != eBuffType.Atk && Items.Value.BuffType != eBuffType.AtkSpeed &&
				Items.Value.BuffType != eBuffType.MoveSpeed)
				continue;
			return true;
		}
		return false;
	}
	
	public bool GetIsDeBuff()
	{
		foreach(KeyValuePair<int, C_BuffInfo> Items in BuffList)
		{
			if(Items.Value.fTime <= 0)
				continue;
			if(Items.Value.BuffType != eBuffType.DeAtk && Items.Value.BuffType != eBuffType.DeAtkSpeed &&
				Items.Value.BuffType != eBuffType.DeMoveSpeed)
				continue;
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// The loop stops for good when the game stops running, and the remaining buffs then stay
	/// frozen.
	/// </summary>
	IEnumerator IE_Buff()
	{
		// One frame's elapsed time is subtracted from each active buff.
		float fLastTime = 0f;
		while(MainData.bIsGameRun)
		{
			// While paused, frames pass without fLastTime being updated. Time spent paused is
			// never subtracted, because fLastTime is read again after the pause ends.
			if(MainData.bIsGamePause)
			{
				yield return new WaitForEndOfFrame();
				continue;
			}
			fLastTime = Time.time;
			yield return new WaitForEndOfFrame();
			
			// Looping over AllBuffID instead of BuffList allows BuffList.Remove below, since
			// removing from the dictionary while enumerating it would throw.
			foreach(int iBuffID in DBFData.m_DBFSkill.AllBuffID)
			{
				if(!BuffList.ContainsKey(iBuffID))
					continue;
				
				
				if(BuffList[iBuffID].fTime > 0)
				{
					BuffList[iBuffID].fTime -= (Time.time - fLastTime);
				}
				else if(BuffList[iBuffID].fTime <= 0)
				{
					// An expired entry is cleaned up one pass after its time reaches zero. The
					// indicator checks skip expired entries, so the entry being removed does not
					// keep its indicator alive.
					if(BuffList[iBuffID].BuffType == eBuffType.Stay)
						Destroy(GObj_Buff);
					if(!GetIsBuff() && pBuffUp != null)
						Destroy(pBuffUp.gameObject);
					if(!GetIsDeBuff() && pBuffDown != null)
						Destroy(pBuffDown.gameObject);

					BuffList.Remove(iBuffID);
				}
			}
		}
	}
}
