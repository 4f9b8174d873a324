/*
 * Reads wave rows by GUID and returns the start time, or the monster ID and level of one of the
 * ten slots.
 */
using LibUnity;

public class cDBFWave {
    private DBFBase WaveDBF;

    public cDBFWave() {
    }

    public void SetDBFBace(DBFBase pWaveDBF) {
        this.WaveDBF = pWaveDBF;
    }

    public float GetTime(int GUID) {
        var cData = (WaveData)this.WaveDBF.Get(GUID);
        return cData.fTime;
    }

    /// <summary>
    /// iIndex is zero-based, from 0 to 9. iIndex 0 holds the value from column Monster01, and the
    /// same holds for GetLv.
    /// </summary>
    public int GetMonsterID(int GUID, int iIndex) {
        var cData = (WaveData)this.WaveDBF.Get(GUID);
        return cData.iMonsterID[iIndex];
    }

    public int GetLv(int GUID, int iIndex) {
        var cData = (WaveData)this.WaveDBF.Get(GUID);
        return cData.iLv[iIndex];
    }
}
