/*
 * Keeps per-battle tallies for an achievement summary: elapsed time, item uses, pauses and
 * attack-button clicks, plus per-ID usage counts for heroes, soldiers and a third ID-keyed table.
 * The Add methods create an entry on the first call for an ID and increment it on later calls. The
 * total getters sum those counts.
 */
using UnityEngine;
using System.Collections.Generic;

public class A_HeroInfo
{
	public int iHLv;
	public int iHCount;
	public int iHSkillCount;
}

public class A_SoldierInfo
{
	public int iSLv;
	public int iSCount;
}

public class Sys_Achievement
{
	public float 						fPastTime;
		
	public int							iUseItemCount;
		
	public int							iPauseCount;
	
	public int 							iAtkBtnClick;
	
	public Dictionary<int, A_HeroInfo>	HInfo = new Dictionary<int, A_HeroInfo>();
	
	public Dictionary<int, A_SoldierInfo> SInfo = new Dictionary<int, A_SoldierInfo>();
	
	public Dictionary<int, int>				EInfo = new Dictionary<int,int>();
	
	
	
	/// <summary>
	/// An existing hero's count is incremented, but a first call only records the given level and
	/// leaves iHCount at 0.
	/// </summary>
	public void AddHCount(int iHID, int iLevel)
	{
		if(HInfo.ContainsKey(iHID))
			HInfo[iHID].iHCount++;
		else
		{
			A_HeroInfo pNowInfo = new A_HeroInfo();
			pNowInfo.iHLv		= iLevel;
			pNowInfo.iHCount	= 0;
			pNowInfo.iHSkillCount = 0;
			HInfo.Add(iHID, pNowInfo);			
		}
	}
	
	
	/// <summary>
	/// A hero first seen here starts with one skill use. Its level comes from PlayerData when it is
	/// the player's hero, or from MainData.FriendHero when it is the friend's hero; otherwise iHLv
	/// keeps its default of 0.
	/// </summary>
	public void AddHSkillCount(int iHID)
	{
		if(HInfo.ContainsKey(iHID))
			HInfo[iHID].iHSkillCount++;
		else
		{
			A_HeroInfo pNowInfo = new A_HeroInfo();
			if(iHID == MainData.iMyHeroID && PlayerData.HeroInfo.ContainsKey(iHID))
				pNowInfo.iHLv	= PlayerData.HeroInfo[iHID].m_iLevel;
			else if(iHID == MainData.iFriHeroID) //朋友的英雄
				pNowInfo.iHLv	= MainData.FriendHero.m_iLevel;
			pNowInfo.iHCount = 0;
			pNowInfo.iHSkillCount = 1;
			HInfo.Add(iHID, pNowInfo);
		}
	}
	
	public int GetSTotalCount()
	{
		int iTotal = 0;
		foreach(KeyValuePair<int, A_SoldierInfo> Items in SInfo)
		{
			iTotal += Items.Value.iSCount;
		}		
		return iTotal;
	}
	
	
	public void AddSCount(int iSID)
	{
		if(SInfo.ContainsKey(iSID))
			SInfo[iSID].iSCount++;
		else
		{
			A_SoldierInfo pNowInfo = new A_SoldierInfo();
			// The level is read only when the soldier is first recorded, so later calls never
			// refresh it.
			pNowInfo.iSLv		= PlayerData.GetS_Telent(iSID);
			pNowInfo.iSCount	= 1;
			SInfo.Add(iSID, pNowInfo);			
		}
	}
	
	public void AddECount(int iEID)
	{
		if(EInfo.ContainsKey(iEID))
			EInfo[iEID]++;
		else
			EInfo.Add(iEID, 1);
	}
	
	public int GetETotalCount()
	{
		int iTotal = 0;
		foreach(KeyValuePair<int, int> Items in EInfo)
		{
			iTotal += Items.Value;
		}
		return iTotal;
	}
	
	/// <summary>
	/// Indexing the dictionary directly throws KeyNotFoundException for an ID that AddSCount has
	/// not yet recorded.
	/// </summary>
	public int GetSCount(int iSID)
	{
		return SInfo[iSID].iSCount;
	}
}
