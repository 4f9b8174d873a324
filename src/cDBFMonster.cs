/*
 * Reads monster rows by GUID and returns the fTop value of the row.
 */
using LibUnity;

public class cDBFMonster {
    public DBFBase MonsterDBF;

    public cDBFMonster() {
    }

    public void SetDBFBace(DBFBase pMonsterDBF) {
        this.MonsterDBF = pMonsterDBF;
    }

    public float GetTop(int GUID) {
        MonsterData cData = (MonsterData)this.MonsterDBF.Get(GUID);
        return cData.fTop;
    }
}
