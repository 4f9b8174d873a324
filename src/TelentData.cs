/*
 * Turns one talent row into a TelentData record: the stage and difficulty it belongs to, its
 * costs, and ten per-level values read by cDBFTelent.
 */
using System;
using LibUnity;

public class TelentData {
    public int iTitleID;
    public int iNameID;
    public int iSrcID;
    public int iStage;
    public int iDiff;
    public int iDiamond;
    /// <summary>
    /// There are ten entries, indexed 0 to 9.
    /// </summary>
    public int[] iLv = new int[10];

    public static object DBF_Telent(JsonData ccData) {
        TelentData cTelent = new TelentData();
        cTelent.iTitleID = (int)ccData.Get("iTitleID");
        cTelent.iNameID = (int)ccData.Get("iNameID");
        cTelent.iSrcID = (int)ccData.Get("iSrcID");
        cTelent.iStage = (int)ccData.Get("iStage");
        cTelent.iDiff = (int)ccData.Get("iDiff");
        cTelent.iDiamond = (int)ccData.Get("iDiamond");
        // The column keys are one-based and the array is zero-based. For example, key iLv1 fills
        // iLv[0] and key iLv10 fills iLv[9]; GetLvGold takes the zero-based index.
        for (int i = 1; i <= 10; i++) {
            string key = String.Format("iLv{0}", i);
            cTelent.iLv[i - 1] = (int)ccData.Get(key);
        }

        return cTelent;
    }
}
