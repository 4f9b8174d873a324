/*
 * Derives unit stats from the base and growth values in the DBF tables. It also derives gameplay
 * limits and rates from GameDefine constants scaled by the player's talent levels. Every method
 * only reads shared data and returns a newly computed value.
 */
using UnityEngine;

public class ValueTool
{
    /// <summary>
    /// The stat at level L is base*(1+GrowA)^(L-1)+(L-1)*GrowB, truncated to int. For example, base
    /// 100, GrowA 0.1, GrowB 5 and level 3 give 121+10=131, and level 1 returns the base.
    /// </summary>
    public static int SoldierAtk( int iSoldierID , int iLv)
    {
        float fResultValue = DBFData.m_DBFSoldier.GetAtk(iSoldierID );
        float fGrowA = DBFData.m_DBFSoldier.GetAtkGrowA(iSoldierID );
        float fGrowB = DBFData.m_DBFSoldier.GetAtkGrowB(iSoldierID );
        fResultValue = fResultValue * Mathf.Pow((1f + fGrowA), (float)(iLv - 1)) + ((float)(iLv - 1) * fGrowB) ;
        return (int)fResultValue;
    }

    public static int SoldierHp(int iSoldierID, int iLv)
    {
        float fResultValue = DBFData.m_DBFSoldier.GetHP(iSoldierID);
        float fGrowA = DBFData.m_DBFSoldier.GetHPGrowA(iSoldierID);
        float fGrowB = DBFData.m_DBFSoldier.GetHPGrowB(iSoldierID);
        fResultValue = fResultValue * Mathf.Pow((1f + fGrowA), (float)(iLv - 1)) + ((float)(iLv - 1) * fGrowB);
        return (int)fResultValue;
    }

	/// <summary>
	/// Uses the same growth formula as SoldierAtk, with values from the hero table.
	/// </summary>
	public static int HeroAtk( int iHeroID , int iLv)
	{
	    float fResultValue = DBFData.m_DBFHero.GetAtk(iHeroID );
	    float fGrowA = DBFData.m_DBFHero.GetAtkGrowA(iHeroID );
	    float fGrowB = DBFData.m_DBFHero.GetAtkGrowB(iHeroID );
	    fResultValue = fResultValue * Mathf.Pow((1f + fGrowA), (float)(iLv - 1)) + ((float)(iLv - 1) * fGrowB) ;       
		return (int)fResultValue;
	}
	
	public static int HeroHp( int iHeroID , int iLv)
	{
	    float fResultValue = DBFData.m_DBFHero.GetHP(iHeroID );
	    float fGrowA = DBFData.m_DBFHero.GetHPGrowA(iHeroID );
	    float fGrowB = DBFData.m_DBFHero.GetHPGrowB(iHeroID );
	    fResultValue = fResultValue * Mathf.Pow((1f + fGrowA), (float)(iLv - 1)) + ((float)(iLv - 1) * fGrowB) ;  
		return (int)fResultValue;
	}
	
	public static int GetListCount()
	{
		int iResultValue = GameDefine.BASE_LISTCOUNT + PlayerData.GetC_Telent(16);       //共用5格 加上升級技能天賦

		return iResultValue;
	}

    public static int GetMaxOwnFood()
    {
        int iResultValue = GameDefine.BASE_MAXOWNFOOD + GameDefine.VALUE_MAXOWNFOOD * PlayerData.GetC_Telent(12);//最多食物
        return iResultValue;
    }

    public static float GetTimeAddFood()
    {
        //每一秒加的食物
        float fResultValue = 1f / (GameDefine.BASE_TIMEADDFOOD + GameDefine.VALUE_TIMEADDFOOD * PlayerData.GetC_Telent(13));
        return fResultValue;
    }

    public static int GetCastleHP()
    {
        int iResultValue = GameDefine.BASE_CASTLEHP + GameDefine.VALUE_CASTLEHP * PlayerData.GetC_Telent(15);//城堡血量
        return iResultValue;
    }


    public static float GetHeroCD(float fHeroCD)
    {
        // Each talent level removes VALUE_HEROCD as a fraction of the given cooldown. If that
        // constant were 0.05, talent level 2 would turn 10 into 9.
        float fResultValue = fHeroCD - fHeroCD * (GameDefine.VALUE_HEROCD * PlayerData.GetC_Telent(18));
        return fResultValue;
    }

    public static float GetHeroSkillCost(float fHeroSkillCost)
    {
        float fResultValue = fHeroSkillCost - fHeroSkillCost * (GameDefine.VALUE_HEROSKILLCOST * PlayerData.GetC_Telent(19));
        return fResultValue;
    }

    public static float GetAtkCD()
    {
        //攻擊間格
        float fResultValue = 1f - GameDefine.VALUE_ATTACKCD * PlayerData.GetC_Telent(17);
        return fResultValue;
    }

    public static int GetBonusMoney(int iTotalMoney)
    {
        //獲得額外金幣
        float fResultValue = iTotalMoney * (GameDefine.VALUE_EXTRAMONEY * PlayerData.GetC_Telent(14));
        return (int)fResultValue;
    }

    public static int GetAddScore( int iScore)
    {
        //獲得經驗值
        int iResultValue = iScore / 80;
        if (iResultValue <= 0)
            return 1;
        return iResultValue;
    }
	
} // end ValueTool
