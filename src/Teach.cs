using UnityEngine;

/// <summary>
/// Tutorial driver. Setting.iTeach is the current eTeach step; a step named P_xxx shows the panel
/// "Ui/Teach/P_xxx", the wait and check steps show nothing. CheckNovice moves past a step only once
/// its panel has been shown; code that waits on a step moves past it itself, then calls
/// CheckNovice to show the next one.
/// </summary>
public class Teach : MonoBehaviour
{
	/// <summary>
	/// The current step's panel has been shown.
	/// </summary>
	public bool bShowStep = false;

	void Awake()
	{
		// Used in both scenes; the first one stays.
		if(StaticPoint.pTeach && StaticPoint.pTeach != this)
		{
			Destroy(gameObject);
			return;
		}
		StaticPoint.pTeach = this;
		DontDestroyOnLoad(gameObject);
	}

	public void CheckNovice()
	{
		if(Setting.iTeach >= (int)eTeach.EndNovice)
			return;

		if(bShowStep)
			Setting.iTeach++;

		ShowStep();
	}

	public void SkipNovice()
	{
		Setting.iTeach = (int)eTeach.EndNovice;
		bShowStep = false;
	}

	/// <summary>
	/// Picks the tutorial up after login: the opening story, the first battle again, or the menu
	/// step it stopped at.
	/// </summary>
	public void LoginCheck()
	{
		if(Setting.iTeach == (int)eTeach.P_OpenAnime)
		{
			// The opening story loads the first battle itself.
			ShowStep();
			return;
		}

		if(Setting.iTeach < (int)eTeach.P_Novice_02_01)
		{
			// Steps 1 to 4 belong to the first battle: it is fought again from its first step.
			Setting.iTeach = (int)eTeach.P_OpenAnime;
			bShowStep = true;
			MainData.iNowStageID = 1;
			MainData.pDifficulty = eStageDifficulty.Normal;
			Application.LoadLevelAsync("S_Fight");
			return;
		}

		// The talent steps start again at the talent button, the second battle not started at the
		// march step. The main page opens here, so the steps that lead to it (back to the stronghold,
		// the no-fly warning) are passed: the army panel opens on the step it guides.
		if(Setting.iTeach == (int)eTeach.P_Novice_02_03 || Setting.iTeach == (int)eTeach.WaitServerLvUp)
			Setting.iTeach = (int)eTeach.P_Novice_02_02;
		else if(Setting.iTeach == (int)eTeach.WaitToStage2)
			Setting.iTeach = (int)eTeach.P_Novice_02_06;
		else if(Setting.iTeach == (int)eTeach.P_TipHero || Setting.iTeach == (int)eTeach.P_ToMain2)
			Setting.iTeach = (int)eTeach.P_TeachSetHero;
		else if(Setting.iTeach == (int)eTeach.P_WarnNoFly)
			Setting.iTeach = (int)eTeach.P_TeachSetS;

		UIControl.pUIControl.ChangePage(UI_Name.Main, -1);
		bShowStep = false;
		ShowStep();
	}

	/// <summary>
	/// On stage 4 the team must hold a soldier that hits flying units before the tutorial ends.
	/// </summary>
	public void CheckArcher()
	{
		bool bAtkFly = false;
		for(int i=0;i<GameDefine.MAX_SOLDIERTOWAR;i++)
		{
			if(MainData.iSoliderID[i] > 0 && DBFData.m_DBFSoldier.GetAtkFly(MainData.iSoliderID[i]))
				bAtkFly = true;
		}

		if(!bAtkFly)
		{
			// The warning leads to the army panel, away from the stage.
			if(StaticPoint.pStageInfo)
				StaticPoint.pStageInfo.LeavePage();
			Setting.iTeach = (int)eTeach.P_WarnNoFly;
			ShowStep();
			return;
		}

		SkipNovice();

		if(PlayerData.iEnergy < DBFData.m_DBFStage.GetEngry(MainData.iNowStageID))
		{
			StaticPoint.pTip.TipStrID(377);
			return;
		}
		if(StaticPoint.pStageInfo)
			StaticPoint.pStageInfo.LeavePage();
		UIControl.pUIControl.ChangePage(UI_Name.Social, (int)eRoom.Fight);
	}

	private void ShowStep()
	{
		eTeach pStep = (eTeach)Setting.iTeach;
		if(pStep == eTeach.WaitServerLvUp || pStep == eTeach.WaitToStage2 || pStep == eTeach.CheckNoFly || pStep >= eTeach.EndNovice)
		{
			bShowStep = false;
			return;
		}

		StaticPoint.pUITool.CreatePanel("Ui/Teach/" + pStep);
		bShowStep = true;
	}
}
