/*
 * Turns one power-up row into a PowerUpData record, including a fixed-length list of item IDs.
 * cDBFPowerUp reads these records by level.
 */
using LibUnity;

public class PowerUpData {
    public int iQuality;
    public int[] iItemID = new int[GameDefine.MAX_POWERITEM];
    public int iCount;
    public int iUpChance;

    public static object DBF_PowerUp(JsonData ccData) {
        PowerUpData cPowerUp = new PowerUpData();
        // iQuality is filled from the row's GUID column, not from a column of its own name.
        cPowerUp.iQuality = (int)ccData.Get("GUID");
        for (int i = 0; i < GameDefine.MAX_POWERITEM; i++) {
            // The keys are zero-based, from iItem0 up to one less than MAX_POWERITEM, and each key
            // fills the array slot with the same index.
            string key = string.Format("iItem{0}", i);
            cPowerUp.iItemID[i] = (int)ccData.Get(key);
        }
        cPowerUp.iCount = (int)ccData.Get("iCount");
        cPowerUp.iUpChance = (int)ccData.Get("iUpChance");

        return cPowerUp;
    }
}
