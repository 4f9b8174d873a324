/*
 * Reads talent rows by GUID. It can also search the whole table for the talent tied to a stage and
 * difficulty, and return a talent's per-level values.
 */
using System.Collections.Generic;
using LibUnity;

public class cDBFTelent {
    private DBFBase TelentDBF;

    public cDBFTelent() {
    }

    public void SetDBFBace(DBFBase pTelentDBF) {
        this.TelentDBF = pTelentDBF;
    }

    public int GetTitleID(int GUID) {
        var cData = (TelentData)this.TelentDBF.Get(GUID);
        return cData.iTitleID;
    }

    public int GetNameID(int GUID) {
        var cData = (TelentData)this.TelentDBF.Get(GUID);
        return cData.iNameID;
    }

    public int GetSrcID(int GUID) {
        var cData = (TelentData)this.TelentDBF.Get(GUID);
        return cData.iSrcID;
    }

    public int GetStage(int GUID) {
        var cData = (TelentData)this.TelentDBF.Get(GUID);
        return cData.iStage;
    }

    /// <summary>
    /// This is a linear scan that returns the key of the first row whose stage and difficulty both
    /// match, or -1 if there is none. If two rows match, the table's enumeration order decides
    /// which one is returned.
    /// </summary>
    public int CheckLock(int iStageID, int iDiff) {
        foreach (KeyValuePair<int, object> kvp in this.TelentDBF) {
            var cData = (TelentData)kvp.Value;
            if (cData.iStage == iStageID && cData.iDiff == iDiff) {
                return kvp.Key;
            }
        }
        return -1;
    }

    public int GetDiff(int GUID) {
        var cData = (TelentData)this.TelentDBF.Get(GUID);
        return cData.iDiff;
    }

    public int GetDiamond(int GUID) {
        var cData = (TelentData)this.TelentDBF.Get(GUID);
        return cData.iDiamond;
    }

    /// <summary>
    /// iValue is zero-based, from 0 to 9, and maps to column iLv plus one. For example, iValue 0
    /// reads the value loaded from iLv1.
    /// </summary>
    public int GetLvGold(int GUID, int iValue) {
        var cData = (TelentData)this.TelentDBF.Get(GUID);
        return cData.iLv[iValue];
    }
}
