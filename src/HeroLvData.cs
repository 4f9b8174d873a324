/*
 * Turns one hero-level row into a HeroLvData record that keeps only its iExp column.
 */
using LibUnity;

public class HeroLvData {
    public int iExp;

    public static object DBF_HeroLv(JsonData ccData) {
        return new HeroLvData {
            iExp = (int)ccData.Get("iExp")
        };
    }
}
