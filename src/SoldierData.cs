/*
 * Turns one soldier row into a SoldierData record, which the cDBFSoldier getters cast back from
 * the table. Unlike HeroData, the fields here are named bAtkF and bAtkG, the same as their column
 * keys.
 */
using LibUnity;

public class SoldierData {
    public int iName;
    public string sIcon;
    public bool bIsFly;
    public bool bAtkF;
    public bool bAtkG;
    public float fTop;
    public int iHP;
    public float fHPGrowA;
    public float fHPGrowB;
    public int iAtkID;
    public float fAtk;
    public float fAtkGrowA;
    public float fAtkGrowB;
    public float fAtkRange;
    public float fAtkSpeed;
    public float fMoveSpeed;
    public float fAERange;
    public int iSkillID;
    public int iFood;
    public int iCost;

    /// <summary>
    /// There is one Get per column, and every key has the same name as the field it fills.
    /// </summary>
    public static object DBF_Soldier(JsonData ccData) {
        return new SoldierData {
            iName = (int)ccData.Get("iName"),
            sIcon = (string)ccData.Get("sIcon"),
            bIsFly = (bool)ccData.Get("bIsFly"),
            bAtkF = (bool)ccData.Get("bAtkF"),
            bAtkG = (bool)ccData.Get("bAtkG"),
            fTop = (float)ccData.Get("fTop"),
            iHP = (int)ccData.Get("iHP"),
            fHPGrowA = (float)ccData.Get("fHPGrowA"),
            fHPGrowB = (float)ccData.Get("fHPGrowB"),
            iAtkID = (int)ccData.Get("iAtkID"),
            fAtk = (float)ccData.Get("fAtk"),
            fAtkGrowA = (float)ccData.Get("fAtkGrowA"),
            fAtkGrowB = (float)ccData.Get("fAtkGrowB"),
            fAtkRange = (float)ccData.Get("fAtkRange"),
            fAtkSpeed = (float)ccData.Get("fAtkSpeed"),
            fMoveSpeed = (float)ccData.Get("fMoveSpeed"),
            fAERange = (float)ccData.Get("fAERange"),
            iSkillID = (int)ccData.Get("iSkillID"),
            iFood = (int)ccData.Get("iFood"),
            iCost = (int)ccData.Get("iCost"),
        };
    }
}
