/*
 * WaveData turns one wave row into a start time plus ten monster slots, each with a monster ID and
 * a level, and cDBFWave reads these records. cDBFHero wraps the table of HeroData records. It must
 * be given its table through SetDBFBace before any getter is called, and each getter looks up the
 * row by GUID and returns one field.
 */
using System;
using LibUnity;

public class WaveData {
    public float fTime;
    public int[] iMonsterID = new int[10];
    public int[] iLv = new int[10];

    public static object DBF_Wave(JsonData ccData) {
        WaveData cWave = new WaveData();
        // The time is read from the key Time, which has no f prefix.
        cWave.fTime = (float)ccData.Get("Time");
        for (int i = 1; i <= 10; i++) {
            // The {0:00} format pads the number to two digits. For example, i = 1 reads Monster01
            // into slot 0, and i = 10 reads Monster10 into slot 9.
            string key = String.Format("Monster{0:00}", i);
            cWave.iMonsterID[i - 1] = (int)ccData.Get(key);
        }
        for (int i = 1; i <= 10; i++) {
            // The level keys are padded in the same way (Lv01 up to Lv10). Stage rows use unpadded
            // keys such as Lv0.
            string key = String.Format("Lv{0:00}", i);
            cWave.iLv[i - 1] = (int)ccData.Get(key);
        }

        return cWave;
    }
}


/// <summary>
/// This class holds no data of its own. Every getter goes through the DBFBase table that was set
/// last by SetDBFBace.
/// </summary>
public class cDBFHero {
    private DBFBase HeroDBF;

    public cDBFHero() {
    }

    public void SetDBFBace(DBFBase pHeroDBF) {
        this.HeroDBF = pHeroDBF;
    }

    /// <summary>
    /// Apart from GetIcon, the getters do not check the lookup result, so they rely on GUID being a
    /// row in the table.
    /// </summary>
    public int GetObjNameID(int GUID) {
        HeroData cData = (HeroData)this.HeroDBF.Get(GUID);
        return cData.iName;
    }

    public String GetIcon(int GUID) {
        // Zero or a negative GUID gives an empty string without any lookup, so a caller can ask
        // for the icon of an unset slot.
        if (GUID <= 0) {
            return String.Empty;
        }
        HeroData cData = (HeroData)this.HeroDBF.Get(GUID);
        return cData.sIcon;
    }

    public String GetHelf(int GUID) {
        HeroData cData = (HeroData)this.HeroDBF.Get(GUID);
        return cData.sHelf;
    }

    public bool GetIsFly(int GUID) {
        HeroData cData = (HeroData)this.HeroDBF.Get(GUID);
        return cData.bIsFly;
    }

    public bool GetAtkFly(int GUID) {
        HeroData cData = (HeroData)this.HeroDBF.Get(GUID);
        return cData.bAtkFly;
    }

    public bool GetAtkGround(int GUID) {
        HeroData cData = (HeroData)this.HeroDBF.Get(GUID);
        return cData.bAtkGround;
    }

    public int GetHP(int GUID) {
        HeroData cData = (HeroData)this.HeroDBF.Get(GUID);
        return cData.iHP;
    }

    public float GetHPGrowA(int GUID) {
        HeroData cData = (HeroData)this.HeroDBF.Get(GUID);
        return cData.fHPGrowA;
    }

    public float GetHPGrowB(int GUID) {
        HeroData cData = (HeroData)this.HeroDBF.Get(GUID);
        return cData.fHPGrowB;
    }

    public int GetAtkID(int GUID) {
        HeroData cData = (HeroData)this.HeroDBF.Get(GUID);
        return cData.iAtkID;
    }

    public float GetAtk(int GUID) {
        HeroData cData = (HeroData)this.HeroDBF.Get(GUID);
        return cData.fAtk;
    }

    public float GetAtkGrowA(int GUID) {
        HeroData cData = (HeroData)this.HeroDBF.Get(GUID);
        return cData.fAtkGrowA;
    }

    public float GetAtkGrowB(int GUID) {
        HeroData cData = (HeroData)this.HeroDBF.Get(GUID);
        return cData.fAtkGrowB;
    }

    public float GetAtkRange(int GUID) {
        HeroData cData = (HeroData)this.HeroDBF.Get(GUID);
        return cData.fAtkRange;
    }

    public float GetMoveSpeed(int GUID) {
        HeroData cData = (HeroData)this.HeroDBF.Get(GUID);
        return cData.fMoveSpeed;
    }

    public float GetAtkSpeed(int GUID) {
        HeroData cData = (HeroData)this.HeroDBF.Get(GUID);
        return cData.fAtkSpeed;
    }

    public float GetAERange(int GUID) {
        HeroData cData = (HeroData)this.HeroDBF.Get(GUID);
        return cData.fAERange;
    }

    /// <summary>
    /// The three cost getters return iCost, iSecCost and iSkillCost as read from the row.
    /// </summary>
    public int GetsCost(int GUID) {
        HeroData cData = (HeroData)this.HeroDBF.Get(GUID);
        return cData.iCost;
    }

    public int GetsSecCost(int GUID) {
        HeroData cData = (HeroData)this.HeroDBF.Get(GUID);
        return cData.iSecCost;
    }

    public int GetsSkillCost(int GUID) {
        HeroData cData = (HeroData)this.HeroDBF.Get(GUID);
        return cData.iSkillCost;
    }

    public int GetSkillID(int GUID) {
        HeroData cData = (HeroData)this.HeroDBF.Get(GUID);
        return cData.iSkillID;
    }

    public float GetHeroCD(int GUID) {
        HeroData cData = (HeroData)this.HeroDBF.Get(GUID);
        return cData.fHeroCD;
    }

    public float GetTop(int GUID) {
        HeroData cData = (HeroData)this.HeroDBF.Get(GUID);
        return cData.fTop;
    }

    public int GetSkillSrc(int GUID) {
        HeroData cData = (HeroData)this.HeroDBF.Get(GUID);
        return cData.iSkillSrc;
    }

    public int GetDefSrc(int GUID) {
        HeroData cData = (HeroData)this.HeroDBF.Get(GUID);
        return cData.iDefSrc;
    }

    public int GetCastleSkill(int GUID) {
        HeroData cData = (HeroData)this.HeroDBF.Get(GUID);
        return cData.iCastleSkill;
    }
}
