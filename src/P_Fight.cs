using UnityEngine;

public class P_Fight : MonoBehaviour 
{
	public UILabel pLbStage;
	
	// Use this for initialization
	void Start () 
	{
		// "{0:00}" pads to two digits: stage 3 shows "STAGE 03".
		pLbStage.text = string.Format("STAGE {0:00}",MainData.iNowStageID);
	}
	
}
