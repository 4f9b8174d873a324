using UnityEngine;

public class P_GetSoldier : MonoBehaviour {

	public G_GetSoldier		pG_GetSoldier;

	// Use this for initialization
	void Start () {
		MainData.bIsFirstWin = false;
		int iSoldierID;

		iSoldierID = DBFData.m_DBFTelent.CheckLock( MainData.iLastStageID, (int)MainData.pLastDifficulty );
		// No talent unlocked by this stage and difficulty (-1) removes this object.
		if( iSoldierID < 1 ) {
			Destroy( this.gameObject );
			return;
		}

		pG_GetSoldier.Refresh( iSoldierID );
	}

}
