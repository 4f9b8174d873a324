/*
 * Turns one stage talk row into three talk IDs, which cDBFStage returns through its show, exit and
 * Anemia talk getters.
 */
using LibUnity;

public class StageTalk {
    public int iShowID;
    public int iExitID;
    public int iAnemiaID;

    public static object DBF_Talk(JsonData ccData) {
        return new StageTalk {
            iShowID = (int)ccData.Get("iShowID"),
            iExitID = (int)ccData.Get("iExitID"),
            iAnemiaID = (int)ccData.Get("iAnemiaID"),
        };
    }
}
