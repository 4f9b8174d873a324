/*
 * Reads power-up rows, looked up by level, and returns their count, their upgrade chance, or one
 * item ID from the row's list.
 */
using LibUnity;

public class cDBFPowerUp {
    private DBFBase PowerUpDBF;

    public cDBFPowerUp() {
    }

    public void SetDBFBace(DBFBase pPowerUpDBF) {
        this.PowerUpDBF = pPowerUpDBF;
    }

    /// <summary>
    /// Each getter uses iLevel as the lookup key and does not check the result.
    /// </summary>
    public int GetCount(int iLevel) {
        var cData = (PowerUpData)this.PowerUpDBF.Get(iLevel);
        return cData.iCount;
    }

    public int GetItemID(int iLevel, int iIndex) {
        var cData = (PowerUpData)this.PowerUpDBF.Get(iLevel);
        // iIndex must be between 0 and MAX_POWERITEM minus 1, the length of iItemID.
        return cData.iItemID[iIndex];
    }

    public int GetUpChance(int iLevel) {
        var cData = (PowerUpData)this.PowerUpDBF.Get(iLevel);
        return cData.iUpChance;
    }
}
