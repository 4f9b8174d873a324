/*
 * Turns one row of the hero table, handed over as JsonData, into a HeroData record whose public
 * fields copy the row's columns. The factory returns it as object, and the cDBFHero getters cast
 * each table entry back to HeroData before reading a field.
 */
using LibUnity;

public class HeroData {
    public int iName;
    public string sIcon;
    public string sHelf;
    public float fTop;
    public int iSkillSrc;
    public int iDefSrc;
    public int iHP;
    public float fHPGrowA;
    public float fHPGrowB;
    public int iAtkID;
    public float fAtk;
    public float fAtkGrowA;
    public float fAtkGrowB;
    public bool bIsFly;
    public bool bAtkFly;
    public bool bAtkGround;
    public float fAtkRange;
    public float fAtkSpeed;
    public float fMoveSpeed;
    public float fAERange;
    public int iSkillID;
    public int iCost;
    public int iSecCost;
    public int iSkillCost;
    public float fHeroCD;
    public int iCastleSkill;

    /// <summary>
    /// Each column is read by its key and cast to the field's type. Most keys match the field
    /// names, but bAtkFly reads the key bAtkF and bAtkGround reads bAtkG, so a column or field
    /// renamed on one side alone breaks the load.
    /// </summary>
    public static object DBF_Hero(JsonData ccData) {
        return new HeroData {
            iName = (int)ccData.Get("iName"),
            sIcon = (string)ccData.Get("sIcon"),
            sHelf = (string)ccData.Get("sHelf"),
            fTop = (float)ccData.Get("fTop"),
            iSkillSrc = (int)ccData.Get("iSkillSrc"),
            iDefSrc = (int)ccData.Get("iDefSrc"),
            iHP = (int)ccData.Get("iHP"),
            fHPGrowA = (float)ccData.Get("fHPGrowA"),
            fHPGrowB = (float)ccData.Get("fHPGrowB"),
            iAtkID = (int)ccData.Get("iAtkID"),
            fAtk = (float)ccData.Get("fAtk"),
            fAtkGrowA = (float)ccData.Get("fAtkGrowA"),
            fAtkGrowB = (float)ccData.Get("fAtkGrowB"),
            bIsFly = (bool)ccData.Get("bIsFly"),
            bAtkFly = (bool)ccData.Get("bAtkF"),
            bAtkGround = (bool)ccData.Get("bAtkG"),
            fAtkRange = (float)ccData.Get("fAtkRange"),
            fAtkSpeed = (float)ccData.Get("fAtkSpeed"),
            fMoveSpeed = (float)ccData.Get("fMoveSpeed"),
            fAERange = (float)ccData.Get("fAERange"),
            iSkillID = (int)ccData.Get("iSkillID"),
            iCost = (int)ccData.Get("iCost"),
            iSecCost = (int)ccData.Get("iSecCost"),
            iSkillCost = (int)ccData.Get("iSkillCost"),
            fHeroCD = (float)ccData.Get("fHeroCD"),
            iCastleSkill = (int)ccData.Get("iCastleSkill")
        };
    }
}
