using UnityEngine;

//Set all Gameobject in UI NGUI
public class UI_BtnGameSet : MonoBehaviour {
    /// <summary>
    /// Stage settings; -1 defaults on time and money, with six slots for soldiers.
    /// </summary>
    public int iStageID;
    public float fChallengeLevel;
    public bool bChallengeOneHp;
    public float fIronLevel;
    public float fChallengeTime = -1;
    public int iChallengeMaxMoney = -1;
    public int iIronOwnMoney = -1;
    public int[] iIronSoldier = new int[6];

    #region Core
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }
    #endregion
}
