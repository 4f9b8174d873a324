/*
 * Starts the current stage from the stage info page, checking tutorial exceptions before energy.
 */
using UnityEngine;

public class UI_BtnStartFight : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick()
	{
		// Tutorial steps from CheckNoFly to P_TipSToWar on stage 4 go to the archer check. Step
		// P_Novice_02_06 on stage 2 loads the fight scene with no energy check. Otherwise, too
		// little energy shows tip 377; with enough energy the info page closes and the Social page
		// opens with the fight room.
		if(Setting.iTeach>=(int)eTeach.CheckNoFly && Setting.iTeach<=(int)eTeach.P_TipSToWar && MainData.iNowStageID ==4)
		{
			StaticPoint.pTeach.CheckArcher();	
		}
		else if( Setting.iTeach ==(int)eTeach.P_Novice_02_06 && MainData.iNowStageID ==2)
		{
			Application.LoadLevelAsync("S_Fight");
			Resources.UnloadUnusedAssets();
		}
		else if(PlayerData.iEnergy<DBFData.m_DBFStage.GetEngry(MainData.iNowStageID))
		{
			StaticPoint.pTip.TipStrID(377);
			return;
		}
		else
		{
			if(StaticPoint.pStageInfo){
				StaticPoint.pStageInfo.LeavePage();
			}
			UIControl.pUIControl.ChangePage(UI_Name.Social,(int)eRoom.Fight);
		}
	}

}
