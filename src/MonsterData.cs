/*
 * Turns one monster row into a MonsterData record that keeps only its fTop column.
 */
using LibUnity;

public class MonsterData {
    public float fTop;

    public static object DBF_Monster(JsonData ccData) {
        return new MonsterData {
            fTop = (float)ccData.Get("fTop")
        };
    }
}
