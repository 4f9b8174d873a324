/*
 * Turns one stage row into a StageData record that holds six soldier slots. Each slot pairs a
 * soldier ID with its level, and cDBFStage reads the slots by index.
 */
using System;
using LibUnity;

public class StageData {
    public int iSrcID;
    public string CastleName;
    public int iScene;
    public int iBgID;
    public int iMoney;
    public int iEngry;
    public int iMod;
    public int iPastTime;
    public int iSoldier;
    /// <summary>
    /// There are six slots, indexed 0 to 5. iSLv uses the same index as iSID.
    /// </summary>
    public int[] iSID = new int[6];
    public int[] iSLv = new int[6];

    public static object DBF_Stage(JsonData ccData) {
        StageData cStage = new StageData();
        cStage.iSrcID = (int)ccData.Get("iSrcID");
        cStage.CastleName = (string)ccData.Get("CastleName");
        cStage.iScene = (int)ccData.Get("iScene");
        // iBgID is filled from the key BgID, which has no i prefix.
        cStage.iBgID = (int)ccData.Get("BgID");
        cStage.iMoney = (int)ccData.Get("iMoney");
        cStage.iEngry = (int)ccData.Get("iEngry");
        cStage.iMod = (int)ccData.Get("iMod");
        cStage.iPastTime = (int)ccData.Get("iPastTime");
        cStage.iSoldier = (int)ccData.Get("iSoldier");
        // The keys are unpadded and zero-based: i = 0 reads iI_SID0 and Lv0, and i = 5 reads
        // iI_SID5 and Lv5.
        for (int i = 0; i < 6; i++) {
            cStage.iSID[i] = (int)ccData.Get(String.Format("iI_SID{0}", i));
            cStage.iSLv[i] = (int)ccData.Get(String.Format("Lv{0}", i));
        }

        return cStage;
    }
}
