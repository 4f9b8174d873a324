/*
 * Static player state filled from server packets: account values, owned heroes, item counts and
 * talent levels. Plain record classes hold heroes, stages, gifts and friends. Incoming packets
 * overwrite entries by ID; they do not add to them.
 */
using UnityEngine;
using System.Collections.Generic;
using LibUnity;

public class FBData{
	public string name = "Guest";
	public string email = string.Empty;
	public string id = string.Empty;
}

public class C_Hero{
	public int m_iQuality = 1;
	public int m_iLevel = 1;
	public int m_iExp;
}

public class C_Stage{
	public int 		m_iWin;
	public int 		m_iLose;
	public int 		m_iStar;	
	public List<int> 	m_HighScore;
	public List<int> 	m_Status;
}

public class C_Gift{
	public string	m_szTime = string.Empty;
	public int		m_iItem;
	public string	m_szNote = string.Empty;
}

public class C_FriendList{
	public int		iGUID;
	public string	sName = string.Empty;
	public int		iHero;
	public int		iHeroQuelity;
	public int		iHeroLv;
	public int		iStage = -1;
	public float	fSend;
	public float	fFight;
	public GameObject	pGObj;
}

public class PlayerData{
	//Time
	public static Time 	tLastLogin;
	
	//FB
	public static FBData m_FBData = new FBData();
	
	//Global
	public static int 		iGUID = 0;
	public static string 	strInvite = null;
	
	//PlayerInfo	
	public static int		iMoney = 0;
	public static int		iEnergy = 100;
	public static int		iDiamon = 0;
	public static int		iFriendPoint = 0;
	public static int 		iLoginDays = 0;
	public static Dictionary <int,C_Hero>	HeroInfo = new Dictionary<int,C_Hero>();
	public static Dictionary <int,int>	ItemBag = new Dictionary<int,int>();
	public static Dictionary <int,int>	Telent = new Dictionary<int,int>();
	
	//Set PlayerData
	public static void SetPlayerData(C_Pkt_LStoCL_DataPlayer pPkt){
		//Pref
		if(pPkt.m_bFirstLogin)
			Setting.ClearSaveData();
		// An iGUID of 0 means no account is held yet. A nonzero iGUID that differs from the
		// incoming one also clears the saved data.
		if(iGUID != 0 && pPkt.m_iGUID != iGUID){
			Setting.ClearSaveData();
		}		
		iGUID = pPkt.m_iGUID;
		// Written after any clear, so ClearSaveData cannot remove the new value.
		PlayerPrefs.SetInt("MyGUID", pPkt.m_iGUID);
		PlayerPrefs.Save();	
	
		//Setting
		iMoney = pPkt.m_iMoney;
		iEnergy = pPkt.m_iEnergy;
		iDiamon = pPkt.m_iDiamond;
		iFriendPoint = pPkt.m_iFriendPoint;
		iLoginDays = pPkt.m_iLoginDays;
	}

	public static void UpdateHero(C_Pkt_LStoCL_DataHeroCards pPkt){
		// A new C_Hero replaces any hero already held, so references taken earlier keep the old
		// values.
		C_Hero	pHero = new C_Hero();
		pHero.m_iQuality = pPkt.m_iQuality;
		pHero.m_iLevel = pPkt.m_iLevel;
		pHero.m_iExp = pPkt.m_iExp;		
		if(!HeroInfo.ContainsKey(pPkt.m_iHero))
			HeroInfo.Add(pPkt.m_iHero, pHero);
		else
			HeroInfo[pPkt.m_iHero] = pHero;
	}
	
	/// <summary>
	/// The count is replaced, not added to. A zero count is stored as an entry, not removed.
	/// </summary>
	public static void UpdateItemBag(C_Pkt_LStoCL_DataItemBag pPkt){
		if(!ItemBag.ContainsKey(pPkt.m_iItem))
			ItemBag.Add(pPkt.m_iItem, pPkt.m_iCount);
		else
			ItemBag[pPkt.m_iItem] = pPkt.m_iCount;
	}
	
	/// <summary>
	/// A talent that is not present reads as 0.
	/// </summary>
	public static int GetS_Telent(int iID){
		if(!Telent.ContainsKey(iID)){
			return 0;
		}
		
		return Telent[iID];
	}

	public static int GetC_Telent(int iID){
		// Maps the ID into keys starting at 9000, offset by 11. For example, 11 gives 9000 and 15
		// gives 9004. A missing key reads as 0.
		int iTelent = 9000 + (iID - 11);
		if(!Telent.ContainsKey(iTelent)){
			return 0;
		}
		
		return Telent[iTelent];
	}
	
	/// <summary>
	/// Player values are not cleared here; they are overwritten on the next load.
	/// </summary>
	public static void ClearData(){
		ItemBag.Clear();
		Telent.Clear();
		HeroInfo.Clear();
	}
}
