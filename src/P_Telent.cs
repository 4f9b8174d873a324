/*
 * Talent (skill upgrade) page. Start sets the title and menu buttons, lets Control drag
 * GroupSkill, fills the skill icon list and shows the diamond count. CreateSkill keeps at most one
 * detail panel open, castle (type 2) or soldier (type 1). It creates the panel if it is missing
 * and destroys the other kind, or refreshes the panel that is already open. LevelUp and UnLock
 * play the effect and sound and refresh the diamond count and list, and LeavePage destroys the
 * detail panels and icons.
 */
using UnityEngine;

public class P_Telent : MonoBehaviour , UI_Base
{
	public GameObject GroupSkill;
	public GameObject Control;
	public GameObject ObjLvUp;
	public GameObject Anchor_Center;
	public UI_ScrollSkillList pScrollSkillList;
	public UILabel pLbDiamon;
	public GameObject ObjLArrow;
	public GameObject ObjRArrow;
	
	private G_SoldierSkill pG_SSkillUpdate;
	private G_CastleSkill pG_CSkillUpdate;
	
	
	void Awake()
	{
		UIControl.pTelent = this;
	}
	
	// Use this for initialization
	void Start () 
	{
		UIControl.pUIControl.pNowBase = this;
		
		UIControl.pMainMenu.pPageTitle.ShowTitle( (int)eLabel.Telent );
		ObjLvUp.SetActive(false);
		// Dragging Control moves GroupSkill rather than Control itself.
		Control.GetComponent<UIDragObject>().target = GroupSkill.transform;
		
		UIControl.pMainMenu.SetPlusBtn(true , false , false);
		UIControl.pMainMenu.RefreshMenu();
		
		pScrollSkillList.AddTelentIcon();
		RefreshDiemon();
		// List updates are switched on only after the icons exist; LeavePage switches them off
		// before deleting the icons.
		pScrollSkillList.bIsUpdate = true;
		
		ObjLArrow.SetActive(true);
		ObjRArrow.SetActive(true);

        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen(PlayerData.iGUID, "Open Telent");
        }
	}
	
	public void LeavePage()
	{
		//刪除技能物件
		if(pG_SSkillUpdate != null)
		{
			Destroy(pG_SSkillUpdate.gameObject);
		}
		if(pG_CSkillUpdate != null)
		{
			Destroy(pG_CSkillUpdate.gameObject);
		}
		
		pScrollSkillList.bIsUpdate = false;		
		pScrollSkillList.DelTelentIcon();
		
		
		ObjLArrow.SetActive(false);
		ObjRArrow.SetActive(false);		
	}
	
	public void RefreshDiemon()
	{
		pLbDiamon.text = string.Format("{0}" , PlayerData.iDiamon);
	}
	
	public void LevelUp()
	{
		ObjLvUp.SetActive(true);
		ObjLvUp.GetComponent<G_LevelUp>().PlayLvUp();
		
		StaticPoint.pSet.PlaySoundOnce(StaticPoint.pSound_Menu.LevelUp , 1 ,1);
		RefreshDiemon();
		pScrollSkillList.RefreshAll();
		
		// Only when the tutorial is at the ClickSkillUp step does a level-up move it on one step
		// and let pTeach check what comes next.
		if(Setting.iTeach == (int)eNoviceStep.ClickSkillUp)
		{			
			Setting.iTeach++;
			StaticPoint.pTeach.CheckNovice();
		}
		
	}
	
	public void UnLock()
	{
		ObjLvUp.SetActive(true);
		ObjLvUp.GetComponent<G_LevelUp>().PlayLvUp();
		StaticPoint.pSet.PlaySoundOnce(StaticPoint.pSound_Menu.LevelUp , 1 ,1);		
		RefreshDiemon();
		pScrollSkillList.RefreshAll();
	}
	
	public void CreateSkill(int iType , int iIndex)
	{
		GameObject SkillObj = null;
		// Callers pass 1 (soldier) or 2 (castle); SkillObj is set only when a new panel is
		// created.
		if(iType == 2 )
		{
			if(!pG_CSkillUpdate)
			{
				SkillObj = StaticPoint.pUITool.CreateUI( Anchor_Center , "Ui/Prefab/CastleSkill" );
				pG_CSkillUpdate = SkillObj.GetComponent<G_CastleSkill>();
				pG_CSkillUpdate.Refresh( iIndex );
				
				if(pG_SSkillUpdate != null)
				{
					Destroy(pG_SSkillUpdate.gameObject);
				}				
			}
			else
			{
				pG_CSkillUpdate.Refresh( iIndex );
				// An open panel is only refreshed, and the early return keeps its current
				// position.
				return;
			}		
			
		}
		if(iType == 1)
		{
			if(!pG_SSkillUpdate)
			{
				SkillObj = StaticPoint.pUITool.CreateUI( Anchor_Center , "Ui/Prefab/SoldierSkill" );
				pG_SSkillUpdate = SkillObj.GetComponent<G_SoldierSkill>();
				pG_SSkillUpdate.Refresh( iIndex );
				
				if(pG_CSkillUpdate != null)
				{
					Destroy(pG_CSkillUpdate.gameObject);
				}				
			}
			else
			{
				pG_SSkillUpdate.Refresh( iIndex );
				return;
			}			
		}
	
		// Newly created panels are placed at (-30, 0, 0) under Anchor_Center.
		SkillObj.transform.localPosition = new Vector3(-30,0,0);
	}
}
