/*
 * Wraps two tables. Skill rows are read by skill GUID, and buff rows by buff ID. The buff ID
 * usually comes from GetsBuffID. SetBuffDBFBace also records every key of the buff table.
 */
using System;
using LibUnity;
using System.Collections.Generic;

public class cDBFSkill {
    private DBFBase SkillDBF;
    private DBFBase BuffDBF;
    /// <summary>
    /// This list is filled by SetBuffDBFBace. Calling that method again adds the keys again, so the
    /// list would then hold duplicates.
    /// </summary>
    public List<int> AllBuffID = new List<int>();

    public cDBFSkill() {
    }

    public void SetDBFBace(DBFBase pSkillDBF) {
        this.SkillDBF = pSkillDBF;
    }

    public void SetBuffDBFBace(DBFBase pBuffDBF) {
        this.BuffDBF = pBuffDBF;
        // The buff table is enumerated as pairs of key and record, and only the keys are kept.
        foreach (KeyValuePair<int, object> kvp in this.BuffDBF) {
            this.AllBuffID.Add(kvp.Key);
        }
    }


    public int GetObjName(int GUID) {
        var cData = (SkillData)this.SkillDBF.Get(GUID);
        return cData.iName;
    }

    public String GetIcon(int GUID) {
        var cData = (SkillData)this.SkillDBF.Get(GUID);
        return cData.sIcon;
    }

    public String GetFireSfx(int GUID) {
        var cData = (SkillData)this.SkillDBF.Get(GUID);
        // The literal word null marks a missing effect and is returned unchanged. Any other name
        // gets the prefix; for example, Fire01 becomes SpriteAnimation_Fire01. GetFlySfx and
        // GetHitSfx follow the same rule.
        if (cData.sFireSfx == "null") {
            return cData.sFireSfx;
        }
        return ("SpriteAnimation_" + cData.sFireSfx);
    }

    public String GetFlySfx(int GUID) {
        var cData = (SkillData)this.SkillDBF.Get(GUID);
        if (cData.sFlySfx == "null") {
            return cData.sFlySfx;
        }
        return ("SpriteAnimation_" + cData.sFlySfx);
    }

    public int GetFlyMod(int GUID) {
        var cData = (SkillData)this.SkillDBF.Get(GUID);
        return cData.iFlyMod;
    }

    public String GetHitSfx(int GUID) {
        var cData = (SkillData)this.SkillDBF.Get(GUID);
        if (cData.sHitSfx == "null") {
            return cData.sHitSfx;
        }
        return ("SpriteAnimation_" + cData.sHitSfx);
    }

    /// <summary>
    /// The sound name is returned without any prefix.
    /// </summary>
    public String GetFireSound(int GUID) {
        var cData = (SkillData)this.SkillDBF.Get(GUID);
        return cData.sFireSound;
    }

    public float GetCD(int GUID) {
        var cData = (SkillData)this.SkillDBF.Get(GUID);
        return cData.fCD;
    }

    public bool GetAtkFly(int GUID) {
        var cData = (SkillData)this.SkillDBF.Get(GUID);
        return cData.bAtkFly;
    }

    public bool GetAtkGround(int GUID) {
        var cData = (SkillData)this.SkillDBF.Get(GUID);
        return cData.bAtkGround;
    }

    public bool GetTarget(int GUID) {
        var cData = (SkillData)this.SkillDBF.Get(GUID);
        return cData.bTarget;
    }

    public float GetAERange(int GUID) {
        var cData = (SkillData)this.SkillDBF.Get(GUID);
        return cData.fAERange;
    }

    public float GetsAtkPer(int GUID) {
        var cData = (SkillData)this.SkillDBF.Get(GUID);
        return cData.fAtkPer;
    }

    public int GetsBuffID(int GUID) {
        var cData = (SkillData)this.SkillDBF.Get(GUID);
        return cData.iBuffID;
    }

    /// <summary>
    /// From here on, the getters read the buff table, so GUID is a buff ID, not a skill ID.
    /// </summary>
    public eBuffType GetBuffType(int GUID) {
        var cData = (BuffData)this.BuffDBF.Get(GUID);
        return (eBuffType)cData.iType;
    }

    public int GetBuffPriority(int GUID) {
        var cData = (BuffData)this.BuffDBF.Get(GUID);
        return cData.iPriority;
    }

    public int GetsBuffValue(int GUID) {
        // Buff ID 0 gives the value 0 without a lookup. The other buff getters have no such guard.
        if (GUID == 0) {
            return 0;
        }
        var cData = (BuffData)this.BuffDBF.Get(GUID);
        return cData.iValue;
    }

    public float GetsBuffTime(int GUID) {
        var cData = (BuffData)this.BuffDBF.Get(GUID);
        return cData.fTime;
    }

    public float GetsBuffPosY(int GUID) {
        var cData = (BuffData)this.BuffDBF.Get(GUID);
        return cData.fPosY;
    }
}
