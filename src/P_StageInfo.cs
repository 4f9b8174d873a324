/*
 * Stage detail panel. The enum lists the play modes, and Normal is an alias with the same value as
 * Easy. Start activates every optional object, then RefreshInfo fills the title, localized labels
 * and up to six soldier icons from the stage table. SetBtn then hides the mode-specific parts,
 * re-shows those for the chosen mode, and stores the mode in MainData.pDifficulty.
 */
using UnityEngine;

public enum eStageDifficulty
{	
	Easy, // = 普通
    Challage,			
    Iron,
    None,
    /// <summary>
    /// Shares Easy's value, so comparisons against Easy also match Normal.
    /// </summary>
    Normal = Easy
}

public class P_StageInfo : MonoBehaviour
{
	//gameObject來源
	public GameObject Obj_SChallage;
	public GameObject Obj_SIron;
	public GameObject Obj_Condition;
	public GameObject Obj_C_Time;
	public GameObject Obj_C_Blood;
	public GameObject Obj_C_MaxMoney;

	//圖片
	public UISprite S_BattleIcon;
	public UILabel Lb_UITitle;
	public UILabel Lb_BoardTitle;
	public UILabel Lb_BtnTitle;
	public UILabel Lb_InfoTitle;
	public UILabel Lb_Src;
	public UILabel Lb_ConditionTitle;
	
	public UIButton Btn_ToBattle;

	//狀態列顯示
	public G_StageInfoStatu pStageStatu;
	public G_StageRank pStageRank;
	public G_StageInfoMod pStageMod;
	
	public GameObject[] Obj_IronSoldier = new GameObject[6];
	public UISprite[] S_IronSoldier = new UISprite[6];

	/* == 接口 == */
	void Awake()
	{
		StaticPoint.pStageInfo = this;		
	}
	
	void Start()
	{
		Btn_ToBattle.isEnabled = true;
		
		// Everything optional is turned on first, so RefreshInfo and SetBtn each start from the
		// same state and only need to hide what does not apply.
		Obj_Condition.SetActive( true );
		Obj_SChallage.SetActive( true );
		Obj_SIron.SetActive(true);
		
		
		for(int i=0; i<6; i++)
		{
			Obj_IronSoldier[i].gameObject.SetActive(true);
		}
				
		pStageStatu.Refresh();
		RefreshInfo();		
		SetBtn(MainData.pDifficulty);
	}
	
	/* == 開關 == */	
	public void LeavePage()
	{
		// Clears the global pointer before the object is destroyed.
		StaticPoint.pStageInfo = null;		
		Destroy(gameObject);
	}

	public void RefreshInfo()
    {
        // The "00" format pads to two digits, so stage 7 shows "STAGE 07".
        string strTarName = string.Format("STAGE {0:00}", MainData.iNowStageID);
        Lb_UITitle.text = strTarName;
        
        ToolKit.SetStrByID((int)eLabel.Target, Lb_BoardTitle);
        ToolKit.SetStrByID((int)eLabel.BtnFight, Lb_BtnTitle);
        ToolKit.SetStrByID((int)eLabel.WaveTime, Obj_C_Time.GetComponentInChildren<UILabel>());
        ToolKit.SetStrByID((int)eLabel.Blood, Obj_C_Blood.GetComponentInChildren<UILabel>());
        ToolKit.SetStrByID((int)eLabel.AwardMAX, Obj_C_MaxMoney.GetComponentInChildren<UILabel>());
        
        
        for (int i = 0; i < 6; i++)
        {
            int iSoldierID = DBFData.m_DBFStage.GetSoldierID(MainData.iNowStageID, i);
            // A soldier ID of zero or less marks an empty slot, and that slot is hidden; filled
            // slots show the soldier's icon and a two-digit level.
            if (iSoldierID <= 0)
            {
                Obj_IronSoldier[i].gameObject.SetActive(false);
            }
            else
            {
                S_IronSoldier[i].spriteName = DBFData.m_DBFSoldier.GetIcon(iSoldierID);
                Obj_IronSoldier[i].GetComponentInChildren<UILabel>().text = string.Format("{0:00}", DBFData.m_DBFStage.GetSLv(MainData.iNowStageID, i));
            }
        }        
    }
	
	public void SetBtn(eStageDifficulty eMod)
	{		
        // The mode is stored before pStageMod.Refresh runs.
        MainData.pDifficulty = eMod;
		pStageMod.Refresh();
		
		// Both mode markers are hidden, and the branch for the mode turns one back on; None
		// matches no branch, so the markers stay hidden and the labels keep their last text.
		Obj_SChallage.SetActive(false);
		Obj_SIron.SetActive(false);
        
        
		if(eMod == eStageDifficulty.Easy)
		{	
			ToolKit.SetStrByID((int)eLabel.SourceInfo ,Lb_InfoTitle);						
			S_BattleIcon.spriteName = "ui_atlas_battle_03";
			Obj_Condition.SetActive( false );
			
            // In Easy mode the source text comes from the stage table for this stage, and the
            // condition block is hidden.
            ToolKit.SetStrByID(DBFData.m_DBFStage.GetSrcID(MainData.iNowStageID), Lb_Src);
		}
        else if (eMod == eStageDifficulty.Challage)
		{
			ToolKit.SetStrByID((int)eLabel.SourceInfo ,Lb_InfoTitle);			
			S_BattleIcon.spriteName = "ui_atlas_battle_05";			
			Obj_Condition.SetActive( true );			
			Obj_SChallage.SetActive(true);
			
			ToolKit.SetStrByID((int)eLabel.SourceInfoType1 ,Lb_ConditionTitle);
			ToolKit.SetStrByID( (int)eLabel.SourceInfoType2,Lb_Src);			
		}
        else if (eMod == eStageDifficulty.Iron)
		{
			ToolKit.SetStrByID((int)eLabel.SourceInfo ,Lb_InfoTitle);			
			S_BattleIcon.spriteName = "ui_atlas_battle_04";
			Obj_Condition.SetActive( true );
			Obj_SIron.SetActive(true);
			
			ToolKit.SetStrByID((int)eLabel.SourceType ,Lb_ConditionTitle);
			ToolKit.SetStrByID( (int)eLabel.SourceInfoType3 ,Lb_Src);
		}
	}
	
	/* == 刷新 == */	
	public void RefreshRank()
	{
		pStageRank.Refresh();
	}
}
