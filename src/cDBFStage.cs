/*
 * Wraps two tables that share the same stage GUID. SetDBFBace sets the stage rows and SetTalkBace
 * sets the talk rows, and each getter needs its own table set first. The stage getters include six
 * indexed soldier slots and a search over them.
 */
using System;
using LibUnity;

public class cDBFStage {
    private DBFBase StageDBF;
    private DBFBase TalkDBF;

    public cDBFStage() {
    }

    public void SetDBFBace(DBFBase pStageDBF) {
        this.StageDBF = pStageDBF;
    }

    public void SetTalkBace(DBFBase pTalkDBF) {
        this.TalkDBF = pTalkDBF;
    }

    public int GetSrcID(int GUID) {
        StageData cData = (StageData)this.StageDBF.Get(GUID);
        return cData.iSrcID;
    }

    public String GetCastleName(int GUID) {
        StageData cData = (StageData)this.StageDBF.Get(GUID);
        return cData.CastleName;
    }

    public int GetSceneObj(int GUID) {
        StageData cData = (StageData)this.StageDBF.Get(GUID);
        return cData.iScene;
    }

    public int GetBgID(int GUID) {
        StageData cData = (StageData)this.StageDBF.Get(GUID);
        return cData.iBgID;
    }

    public int GetMoney(int GUID) {
        StageData cData = (StageData)this.StageDBF.Get(GUID);
        return cData.iMoney;
    }

    public int GetEngry(int GUID) {
        StageData cData = (StageData)this.StageDBF.Get(GUID);
        return cData.iEngry;
    }

    public int GetMod(int GUID) {
        StageData cData = (StageData)this.StageDBF.Get(GUID);
        return cData.iMod;
    }

    public int GetPastTime(int GUID) {
        StageData cData = (StageData)this.StageDBF.Get(GUID);
        return cData.iPastTime;
    }

    public int GetSoldier(int GUID) {
        StageData cData = (StageData)this.StageDBF.Get(GUID);
        return cData.iSoldier;
    }

    /// <summary>
    /// iIndex must be between 0 and 5, the length of iSID.
    /// </summary>
    public int GetSoldierID(int GUID, int iIndex) {
        StageData cData = (StageData)this.StageDBF.Get(GUID);
        return cData.iSID[iIndex];
    }

    /// <summary>
    /// This scans slots 0 to 5 in order, with one table lookup per slot, and returns the first slot
    /// that holds iSoldierID, or -1 if none does. For example, slots 5, 8, 8, ... searched for 8
    /// give 1.
    /// </summary>
    public int GetSoldierIndex(int GUID, int iSoldierID) {
        for (int i = 0; i < 6; i++) {
            if (GetSoldierID(GUID, i) == iSoldierID) {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// This uses the same slot index as GetSoldierID, so the result of GetSoldierIndex can be
    /// passed here to get that soldier's level.
    /// </summary>
    public int GetSLv(int GUID, int iIndex) {
        StageData cData = (StageData)this.StageDBF.Get(GUID);
        return cData.iSLv[iIndex];
    }

    public int GetShowTalkID(int GUID) {
        StageTalk cData = (StageTalk)this.TalkDBF.Get(GUID);
        return cData.iShowID;
    }

    public int GetExitTalkID(int GUID) {
        StageTalk cData = (StageTalk)this.TalkDBF.Get(GUID);
        return cData.iExitID;
    }

    public int GetAnemiaTalkID(int GUID) {
        StageTalk cData = (StageTalk)this.TalkDBF.Get(GUID);
        return cData.iAnemiaID;
    }
}
