using UnityEngine;

public class P_GetSoldier : MonoBehaviour {

	public G_GetSoldier		pG_GetSoldier;

	// Use this for initialization
	void Start () {
		MainData.bIsFirstWin = false;
		int iStageCount;

		iStageCount = DBFData.m_DBFTelent.CheckLock( MainData.iLastStageID, (int)MainData.pLastDifficulty );
		// Fewer than one unlocked entry removes this object.
		if( iStageCount < 1 ) {
			Destroy( this.gameObject );
			return;
		}

		pG_GetSoldier.Refresh( iStageCount );
	}

}
