/*
 * Holds the current stage's settings, its waves, its challenge and iron rules, and the
 * before-and-after scores of the last battle. Packet handlers fill it through the Add methods,
 * battle scripts mark the goal and latch the end, SendResultToServer packs the achievement counts
 * into the stage-over message, and ReceiveResult stores the server's scores. ClearStage returns
 * the fields to their empty state between battles.
 */
using UnityEngine;
using System.Collections.Generic;

public class C_Wave
{
    public float m_fTime;
    public int m_iLv;
    public List<int> m_MonsterID;
}

/// <summary>
/// Score record used for OldScore and NewScore; for NewScore, ReceiveResult raises bChallage or
/// bIron when the battle ran on that difficulty.
/// </summary>
public class C_Score
{
    public int Score;
    public int iStar;
    public bool bChallage;
    public bool bIron;
}

public class Data_Stage : MonoBehaviour
{
	public Dictionary <int, C_Wave> StageWave = new Dictionary<int, C_Wave>();

    public int m_iCastleHP;
    public float m_fCastleDis;
    public int m_iMoney;
    public int m_iMod;
    public int m_iModValue;
    public int m_iEngry;
    public int m_iWave;

    public int m_C_iTime;
    public bool m_C_bHp;
    public int m_C_iFood;

    public int m_I_iFood;
    public List<int> m_I_iSoldier = new List<int>();
    public List<int> m_I_iSLv = new List<int>();

    public C_Score OldScore = new C_Score();
    public C_Score NewScore = new C_Score();

    /// <summary>
    /// Set by GetGoal and sent with the result; only ClearStage sets it back to false.
    /// </summary>
    public bool bGoal;

    public int[] iItemID;

    void Awake()
    {
        StaticPoint.pStageData = this;
    }

    public void AddStage(C_Pkt_LStoCL_DBFStage pPkt)
    {
        m_iCastleHP = pPkt.m_iCastleHP;
        m_fCastleDis = pPkt.m_fCastleDis;
        m_iMoney = pPkt.m_iMoney;
        m_iMod = pPkt.m_iMod;
        m_iModValue = pPkt.m_iModValue;
        m_iEngry = pPkt.m_iEngry;
        m_iWave = pPkt.m_iWave;
    }

    public void AddStageChallage(C_Pkt_LStoCL_DBFStageChallage pPkt)
    {
        m_C_iTime = pPkt.m_iC_Time;
        m_C_bHp = pPkt.m_bC_Hp;
        m_C_iFood = pPkt.m_iC_Food;
    }

    public void AddStageIron(C_Pkt_LStoCL_DBFStageIron pPkt)
    {
        m_I_iFood = pPkt.m_iI_Food;
        // Index i of m_I_iSoldier pairs with index i of m_I_iSLv, which GetISoldierLv relies on.
        m_I_iSoldier = LibUnity.Tools.ArrayToList<int>(pPkt.m_I_Soldier);
        m_I_iSLv = LibUnity.Tools.ArrayToList<int>(pPkt.m_I_SLv);
    }

    public void AddWave(int iWaveID, C_Pkt_LStoCL_DBFWave pPkt)
    {
        // A wave id seen again replaces the earlier wave.
        StageWave[iWaveID] = new C_Wave();
        StageWave[iWaveID].m_fTime = pPkt.m_fTime;
        StageWave[iWaveID].m_iLv = pPkt.m_iLv;
        StageWave[iWaveID].m_MonsterID = LibUnity.Tools.ArrayToList<int>(pPkt.m_MonsterID);
    }

    /// <summary>
    /// The result of this battle goes too, so none of it shows in the next one.
    /// </summary>
    public void ClearStage()
    {
        OldScore = new C_Score();
        NewScore = new C_Score();
        bGoal = false;
        iItemID = null;
        m_iCastleHP = 0;
        m_fCastleDis = 0;
        m_iMoney = 0;
        m_iMod = 0;
        m_iModValue = 0;
        m_iEngry = 0;
        m_iWave = 0;
        StageWave.Clear();
        m_C_iTime = 0;
        m_C_bHp = false;
        m_C_iFood = 0;
        m_I_iFood = 0;
        m_I_iSoldier.Clear();
        m_I_iSLv.Clear();
    }

    public void GetGoal()
    {
        bGoal = true;
    }

    public int GetSoldierID(int GUID, int iIndex)
    {
        return m_I_iSoldier[iIndex];
    }

    public int GetISoldierLv(int GUID, int iSoldierID)
    {
        // Scans the first six iron soldier slots for the id and returns the level at the same
        // index; an id not found in them gives level 1.
        for (int i = 0; i < 6; i++)
        {
            if (GetSoldierID(GUID, i) == iSoldierID)
            {
                return m_I_iSLv[i];
            }
        }
        return 1;
    }

    private bool bHaveResult;
    public void ResetEnd()
    {
        bHaveResult = false;
    }

    /// <summary>
    /// One-shot latch: the first call after ResetEnd returns false and sets the flag, and every
    /// later call returns true until ResetEnd runs again, so only one caller sees false.
    /// </summary>
    public bool bCheckEnd()
    {
        if (bHaveResult)
        {
            return true;
        }
        else
        {
            bHaveResult = true;
            return false;
        }
    }

    public void SendResultToServer(bool bIsWin)
    {
        Sys_Achievement pSysAch = StaticPoint.pSysMain.pAchieve;
        // Sent in milliseconds: 12.7 s becomes 12700.
        int iSecTime = (int)(pSysAch.fPastTime * 1000);
        int iPuaseCount = pSysAch.iPauseCount;
        int iAtkBtnClickCount = pSysAch.iAtkBtnClick;

        List<C_StageOverSoldier> SInfo = new List<C_StageOverSoldier>();
        // Each achievement entry becomes one message record: the key is the id, and the value
        // supplies its level and count.
        foreach (KeyValuePair<int, A_SoldierInfo> pSInfo in pSysAch.SInfo)
        {
            C_StageOverSoldier Soldier = new C_StageOverSoldier();
            Soldier.m_iID = pSInfo.Key;
            Soldier.m_iLv = pSInfo.Value.iSLv;
            Soldier.m_iCount = pSInfo.Value.iSCount;
            SInfo.Add(Soldier);
        }

        List<C_StageOverHero> HInfo = new List<C_StageOverHero>();
        List<C_StageOverSkill> HSkillInfo = new List<C_StageOverSkill>();
        foreach (KeyValuePair<int, A_HeroInfo> pHInfo in pSysAch.HInfo)
        {
            C_StageOverHero Hero = new C_StageOverHero();
            Hero.m_iID = pHInfo.Key;
            Hero.m_iLv = pHInfo.Value.iHLv;
            Hero.m_iCount = pHInfo.Value.iHCount;
            HInfo.Add(Hero);

            C_StageOverSkill Skill = new C_StageOverSkill();
            // GetActor returns null for an unknown id, so every hero id in HInfo needs an actor
            // entry loaded through AddHero for its skill id to be read.
            Skill.m_iID = StaticPoint.pActor.GetActor(pHInfo.Key).m_iSkillID;
            Skill.m_iCount = pHInfo.Value.iHSkillCount;
            HSkillInfo.Add(Skill);
        }

        List<C_StageOverkill> EInfo = new List<C_StageOverkill>();
        foreach (KeyValuePair<int, int> pEInfo in pSysAch.EInfo)
        {
            C_StageOverkill Monster = new C_StageOverkill();
            Monster.m_iID = pEInfo.Key;
            Monster.m_iCount = pEInfo.Value;
            EInfo.Add(Monster);
        }

        List<C_StageOverItem> ItemInfo = new List<C_StageOverItem>();
        Debug.Log("iTime: " + iSecTime);
 
        cServer.m_ccClientNetwork.Send_StageOver(PlayerData.iGUID, MainData.iNowStageID, (int)MainData.pDifficulty, iSecTime, bIsWin, bGoal, SInfo, HInfo, HSkillInfo, EInfo, ItemInfo, iPuaseCount, iAtkBtnClickCount, MainData.iFriendGUID, MainData.iFriHeroID);

        StaticPoint.pFB.AskRank();
    }

    public void ReceiveResult(C_Pkt_LStoCL_StageResult pPkt)
    {
        MainData.iLastStageID = pPkt.m_iStageID;
        MainData.pLastDifficulty = (eStageDifficulty)pPkt.m_iDifficult;

        Debug.Log("Old Score: " + pPkt.m_iScoreOld + " Old Star: " + pPkt.m_iStarOld);
        // An old score and an old star of 0 together mean the stage had no earlier record, so this
        // counts as a first win and the stage is saved through pFB.
        if (pPkt.m_iScoreOld == 0 && pPkt.m_iStarOld == 0)
        {
            MainData.bIsFirstWin = true;
            StaticPoint.pFB.SaveStageToFB(pPkt.m_iStageID);
        }
        OldScore.Score = pPkt.m_iScoreOld;
        OldScore.iStar = pPkt.m_iStarOld;
        OldScore.bChallage = pPkt.m_bChallage;
        OldScore.bIron = pPkt.m_bIron;

        NewScore.Score = pPkt.m_iScoreNew;
        NewScore.iStar = pPkt.m_iStarNew;
        // These flags are only raised here, never lowered; the fresh C_Score from ClearStage is
        // what starts them at false for each battle.
        if (MainData.pLastDifficulty == eStageDifficulty.Challage)
        {
            NewScore.bChallage = true;
        }
        if (MainData.pLastDifficulty == eStageDifficulty.Iron)
        {
            NewScore.bIron = true;
        }
        iItemID = pPkt.m_Item;
    }
}
