/*
 * Keeps one stat record per actor id, filled from monster, soldier and hero packets, and answers
 * level-scaled HP and attack queries. Each Add method builds a fresh C_Actor, copies the packet's
 * values in, scales move speed, and asks the object creator to load that actor's prefab from an
 * id-based path. Other scripts reach the table through StaticPoint.pActor, set in Awake, and read
 * it with GetActor, GetHp and GetAtk.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shared record for every actor kind; m_iCost is filled only for soldiers and heroes, the last
/// four fields only for heroes, and any field a packet does not carry stays at its default.
/// </summary>
public class C_Actor
{
    public int m_iHP;
    public float m_fHPGrowA;
    public float m_fHPGrowB;

    public bool m_bIsFly;
    public bool m_bAtkFly;
    public bool m_bAtkGround;

    public int m_iAtkID;
    public float m_fAtk;
    public float m_fAtkGrowA;
    public float m_fAtkGrowB;
    public float m_fAtkRange;
    public float m_fAtkSpeed;
    public float m_fMoveSpeed;

    public float m_fAERange;
    public int m_iSkillID;
    public int m_iFood;

    public int m_iCost;

    public float m_fHeroCD;
    public int m_iSecCost;
    public int m_iSkillCost;
    public int m_iCastleSkill;
}

public class Data_Actor : MonoBehaviour
{
	public Dictionary <int, C_Actor> Actor = new Dictionary<int, C_Actor>();

    void Awake()
    {
        StaticPoint.pActor = this;
    }

    public void AddMonster(int iGUID, C_Pkt_LStoCL_DBFMonster pPkt)
    {
        // Assigning through the indexer replaces any record already stored under this id rather
        // than throwing.
        Actor[iGUID] = new C_Actor();
        Actor[iGUID].m_iHP = pPkt.m_iHP;
        Actor[iGUID].m_fHPGrowA = pPkt.m_fHPGrowA;
        Actor[iGUID].m_fHPGrowB = pPkt.m_fHPGrowB;
        Actor[iGUID].m_bIsFly = pPkt.m_bIsFly;
        Actor[iGUID].m_bAtkFly = pPkt.m_bAtkF;
        Actor[iGUID].m_bAtkGround = pPkt.m_bAtkG;
        Actor[iGUID].m_iAtkID = pPkt.m_iAtkID;
        Actor[iGUID].m_fAtk = pPkt.m_fAtk;
        Actor[iGUID].m_fAtkGrowA = pPkt.m_fAtkGrowA;
        Actor[iGUID].m_fAtkGrowB = pPkt.m_fAtkGrowB;
        Actor[iGUID].m_fAtkRange = pPkt.m_fAtkRange;
        Actor[iGUID].m_fAtkSpeed = pPkt.m_fAtkSpeed;
        // Move speed is stored multiplied by 0.0025, so a packet value of 400 becomes 1.0.
        Actor[iGUID].m_fMoveSpeed = pPkt.m_fMoveSpeed * 0.0025f;
        Actor[iGUID].m_fAERange = pPkt.m_fAERange;
        Actor[iGUID].m_iSkillID = pPkt.m_iSkillID;
        Actor[iGUID].m_iFood = pPkt.m_iFood;

        // The prefab number is the id minus 200100, padded to three digits: id 200105 loads
        // Monster/Prefab/PF_M005.
        StaticPoint.pObjCreater.LoadActor(iGUID, string.Format("Monster/Prefab/PF_M{0:000}", iGUID - 200100));
    }

    public void AddSoldier(int iGUID, C_Pkt_LStoCL_DBFSoldier pPkt)
    {
        Actor[iGUID] = new C_Actor();
        Actor[iGUID].m_iHP = pPkt.m_iHP;
        Actor[iGUID].m_fHPGrowA = pPkt.m_fHPGrowA;
        Actor[iGUID].m_fHPGrowB = pPkt.m_fHPGrowB;
        Actor[iGUID].m_bIsFly = pPkt.m_bIsFly;
        Actor[iGUID].m_bAtkFly = pPkt.m_bAtkF;
        Actor[iGUID].m_bAtkGround = pPkt.m_bAtkG;
        Actor[iGUID].m_iAtkID = pPkt.m_iAtkID;
        Actor[iGUID].m_fAtk = pPkt.m_fAtk;
        Actor[iGUID].m_fAtkGrowA = pPkt.m_fAtkGrowA;
        Actor[iGUID].m_fAtkGrowB = pPkt.m_fAtkGrowB;
        Actor[iGUID].m_fAtkRange = pPkt.m_fAtkRange;
        Actor[iGUID].m_fAtkSpeed = pPkt.m_fAtkSpeed;
        Actor[iGUID].m_fMoveSpeed = pPkt.m_fMoveSpeed * 0.0025f;
        Actor[iGUID].m_fAERange = pPkt.m_fAERange;
        Actor[iGUID].m_iSkillID = pPkt.m_iSkillID;
        Actor[iGUID].m_iFood = pPkt.m_iFood;

        Actor[iGUID].m_iCost = pPkt.m_iCost;
        StaticPoint.pObjCreater.LoadActor(iGUID, string.Format("Soldier/Prefab/PF_C{0:000}", iGUID));
    }

    public void AddHero(int iGUID, C_Pkt_LStoCL_DBFHero pPkt)
    {
        Actor[iGUID] = new C_Actor();
        Actor[iGUID].m_iHP = pPkt.m_iHP;
        Actor[iGUID].m_fHPGrowA = pPkt.m_fHPGrowA;
        Actor[iGUID].m_fHPGrowB = pPkt.m_fHPGrowB;
        Actor[iGUID].m_bIsFly = pPkt.m_bIsFly;
        Actor[iGUID].m_bAtkFly = pPkt.m_bAtkF;
        Actor[iGUID].m_bAtkGround = pPkt.m_bAtkG;
        Actor[iGUID].m_iAtkID = pPkt.m_iAtkID;
        Actor[iGUID].m_fAtk = pPkt.m_fAtk;
        Actor[iGUID].m_fAtkGrowA = pPkt.m_fAtkGrowA;
        Actor[iGUID].m_fAtkGrowB = pPkt.m_fAtkGrowB;
        Actor[iGUID].m_fAtkRange = pPkt.m_fAtkRange;
        Actor[iGUID].m_fAtkSpeed = pPkt.m_fAtkSpeed;
        Actor[iGUID].m_fMoveSpeed = pPkt.m_fMoveSpeed * 0.0025f;
        Actor[iGUID].m_fAERange = pPkt.m_fAERange;
        Actor[iGUID].m_iSkillID = pPkt.m_iSkillID;

        Actor[iGUID].m_fHeroCD = pPkt.m_fHeroCD;
        Actor[iGUID].m_iCost = pPkt.m_iCost;
        Actor[iGUID].m_iSecCost = pPkt.m_iSecCost;
        Actor[iGUID].m_iSkillCost = pPkt.m_iSkillCost;
        Actor[iGUID].m_iCastleSkill = pPkt.m_iCastleSkill;
        // Hero prefabs subtract 300000 instead: id 300012 loads Hero/Prefab/PF_H012.
        StaticPoint.pObjCreater.LoadActor(iGUID, string.Format("Hero/Prefab/PF_H{0:000}", iGUID - 300000));
    }

    public C_Actor GetActor (int iGUID)
    {
        // An unknown id gives null instead of an exception, so callers can test for presence.
        if (!Actor.ContainsKey(iGUID))
        {
            return null;
        }
        return Actor[iGUID];
    }

    public void ClearActor ()
    {
        Actor.Clear();
    }

    public int GetHp(int iGUID, int iLv)
    {
        // HP is multiplied by (1 + m_fHPGrowA) for each level past 1, plus a flat m_fHPGrowB per
        // level, then truncated: base 100, A 0.1, B 5 at level 3 gives 100 × 1.21 + 2 × 5 = 131,
        // and level 1 gives the base. The id must be loaded, because the indexer throws
        // KeyNotFoundException for an unknown one.
        return (int)(Actor[iGUID].m_iHP * Mathf.Pow(Actor[iGUID].m_fHPGrowA + 1, iLv - 1) + (iLv - 1) * Actor[iGUID].m_fHPGrowB);
    }
    public int GetAtk(int iGUID, int iLv)
    {
        // Same rule with the attack factors: base 20, A 0.5, B 2 at level 2 gives 30 + 2 = 32.
        return (int)(Actor[iGUID].m_fAtk * Mathf.Pow(Actor[iGUID].m_fAtkGrowA + 1, iLv - 1) + (iLv - 1) * Actor[iGUID].m_fAtkGrowB);
    }
}
