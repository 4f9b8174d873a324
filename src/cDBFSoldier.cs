/*
 * Reads soldier rows by GUID and returns one SoldierData field per getter. IsNull lets a caller
 * test that a row exists first, since the other lookups do not check. GetPrefab builds a prefab
 * name from the GUID alone.
 */
using System;
using LibUnity;

public class cDBFSoldier {
    private DBFBase SoldierDBF;

    public cDBFSoldier() {
    }

    public void SetDBFBace(DBFBase pSoldierDBF) {
        this.SoldierDBF = pSoldierDBF;
    }

    /// <summary>
    /// This returns true when the table has nothing for GUID. Call it before the getters when the
    /// ID may not be in the table.
    /// </summary>
    public bool IsNull(int GUID) {
        if (SoldierDBF.Get(GUID) == null) {
            return true;
        }
        return false;
    }

    public int GetNameID(int GUID) {
        var cData = (SoldierData)this.SoldierDBF.Get(GUID);
        return cData.iName;
    }

    public String GetPrefab(int GUID) {
        // No table lookup is made here. The ID is padded to three digits: 7 gives PF_C007, 12
        // gives PF_C012, and 1234 gives PF_C1234.
        return String.Format("PF_C{0:000}", GUID);
    }

    public String GetIcon(int GUID) {
        var cData = (SoldierData)this.SoldierDBF.Get(GUID);
        return cData.sIcon;
    }

    public bool GetIsFly(int GUID) {
        var cData = (SoldierData)this.SoldierDBF.Get(GUID);
        return cData.bIsFly;
    }

    /// <summary>
    /// The row's bAtkF field is returned as GetAtkFly, and bAtkG as GetAtkGround below.
    /// </summary>
    public bool GetAtkFly(int GUID) {
        var cData = (SoldierData)this.SoldierDBF.Get(GUID);
        return cData.bAtkF;
    }

    public bool GetAtkGround(int GUID) {
        var cData = (SoldierData)this.SoldierDBF.Get(GUID);
        return cData.bAtkG;
    }

    public float GetTop(int GUID) {
        var cData = (SoldierData)this.SoldierDBF.Get(GUID);
        return cData.fTop;
    }

    public int GetHP(int GUID) {
        var cData = (SoldierData)this.SoldierDBF.Get(GUID);
        return cData.iHP;
    }

    public float GetHPGrowA(int GUID) {
        var cData = (SoldierData)this.SoldierDBF.Get(GUID);
        return cData.fHPGrowA;
    }

    public float GetHPGrowB(int GUID) {
        var cData = (SoldierData)this.SoldierDBF.Get(GUID);
        return cData.fHPGrowB;
    }

    public int GetAtkID(int GUID) {
        var cData = (SoldierData)this.SoldierDBF.Get(GUID);
        return cData.iAtkID;
    }

    public float GetAtk(int GUID) {
        var cData = (SoldierData)this.SoldierDBF.Get(GUID);
        return cData.fAtk;
    }

    public float GetAtkGrowA(int GUID) {
        var cData = (SoldierData)this.SoldierDBF.Get(GUID);
        return cData.fAtkGrowA;
    }

    public float GetAtkGrowB(int GUID) {
        var cData = (SoldierData)this.SoldierDBF.Get(GUID);
        return cData.fAtkGrowB;
    }

    public float GetAtkRange(int GUID) {
        var cData = (SoldierData)this.SoldierDBF.Get(GUID);
        return cData.fAtkRange;
    }

    public float GetMoveSpeed(int GUID) {
        var cData = (SoldierData)this.SoldierDBF.Get(GUID);
        return cData.fMoveSpeed;
    }

    public float GetAtkSpeed(int GUID) {
        var cData = (SoldierData)this.SoldierDBF.Get(GUID);
        return cData.fAtkSpeed;
    }

    public float GetAERange(int GUID) {
        var cData = (SoldierData)this.SoldierDBF.Get(GUID);
        return cData.fAERange;
    }

    /// <summary>
    /// GetFood and GetCost return the iFood and iCost columns as read from the row.
    /// </summary>
    public int GetFood(int GUID) {
        var cData = (SoldierData)this.SoldierDBF.Get(GUID);
        return cData.iFood;
    }

    public int GetCost(int GUID) {
        var cData = (SoldierData)this.SoldierDBF.Get(GUID);
        return cData.iCost;
    }

    public int GetSkillID(int GUID) {
        var cData = (SoldierData)this.SoldierDBF.Get(GUID);
        return cData.iSkillID;
    }
}
