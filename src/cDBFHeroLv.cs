/*
 * Reads hero-level rows by level number. It gives both the experience stored for a level and the
 * gap to the next level.
 */
using LibUnity;

public class cDBFHeroLv {
    private DBFBase HeroLvDBF;

    public cDBFHeroLv() {
    }

    public void SetDBFBace(DBFBase pHeroLvDBF) {
        this.HeroLvDBF = pHeroLvDBF;
    }

    public int GetLvExp(int GUID) {
        HeroLvData cData = (HeroLvData)this.HeroLvDBF.Get(GUID);
        return cData.iExp;
    }

    public int GetNextLvExp(int GUID) {
        // If there is no row for the next level, the result is 0. For example, level 3 with iExp
        // 100 and level 4 with iExp 250 gives 150.
        if ((HeroLvData)this.HeroLvDBF.Get(GUID + 1) == null) {
            return 0;
        }
        HeroLvData cData1 = (HeroLvData)this.HeroLvDBF.Get(GUID);
        HeroLvData cData2 = (HeroLvData)this.HeroLvDBF.Get(GUID + 1);
        return cData2.iExp - cData1.iExp;
    }
}
