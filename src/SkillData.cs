/*
 * Turns skill rows into SkillData and buff rows into BuffData. cDBFSkill keeps one table of each,
 * and a skill reaches its buff through iBuffID.
 */
using LibUnity;

public class SkillData {
    public int iName;
    public string sIcon;
    public string sFireSfx;
    /// <summary>
    /// These effect names are stored raw. cDBFSkill adds the SpriteAnimation_ prefix when they are
    /// read, unless the stored text is the literal word null.
    /// </summary>
    public string sFlySfx;
    public int iFlyMod;
    public string sHitSfx;
    public string sFireSound;
    public float fCD;
    public bool bAtkFly;
    public bool bAtkGround;
    public bool bTarget;
    public float fAERange;
    public float fAtkPer;
    /// <summary>
    /// This is a key into the buff table, which is read through the buff getters of cDBFSkill.
    /// </summary>
    public int iBuffID;

    /// <summary>
    /// As in HeroData, bAtkFly and bAtkGround are filled from the short keys bAtkF and bAtkG.
    /// </summary>
    public static object DBF_Skill(JsonData ccData) {
        return new SkillData {
            iName = (int)ccData.Get("iName"),
            sIcon = (string)ccData.Get("sIcon"),
            sFireSfx = (string)ccData.Get("sFireSfx"),
            sFlySfx = (string)ccData.Get("sFlySfx"),
            iFlyMod = (int)ccData.Get("iFlyMod"),
            sHitSfx = (string)ccData.Get("sHitSfx"),
            sFireSound = (string)ccData.Get("sFireSound"),
            fCD = (float)ccData.Get("fCD"),
            bAtkFly = (bool)ccData.Get("bAtkF"),
            bAtkGround = (bool)ccData.Get("bAtkG"),
            bTarget = (bool)ccData.Get("bTarget"),
            fAERange = (float)ccData.Get("fAERange"),
            fAtkPer = (float)ccData.Get("fAtkPer"),
            iBuffID = (int)ccData.Get("iBuffID"),
        };
    }
}

public class BuffData {
    public int iType;
    public int iPriority;
    public int iValue;
    public float fTime;
    public float fPosY;

    /// <summary>
    /// Each buff key matches its field name, and the values are copied with no change.
    /// </summary>
    public static object DBF_Buff(JsonData ccData) {
        return new BuffData {
            iType = (int)ccData.Get("iType"),
            iPriority = (int)ccData.Get("iPriority"),
            iValue = (int)ccData.Get("iValue"),
            fTime = (float)ccData.Get("fTime"),
            fPosY = (float)ccData.Get("fPosY"),
        };
    }
}
