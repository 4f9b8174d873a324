/*
 * Slide-in panel showing the chosen hero and soldier slots, with tutorial overlays for the
 * set-soldier and set-hero steps. StartShow opens or closes it only when bNextShow differs from
 * the shown state, so repeated calls with the same target do nothing. OpenPage compacts the
 * soldier slots, refreshes the icons and plays the down animation. LeavePage removes any tutorial
 * overlay and plays the up animation.
 */
using UnityEngine;

public class P_ArmySet : MonoBehaviour,UI_Base {
	
	public Animation Ani_Show;
	public GameObject Obj_BtnSetHero;
	public GameObject Obj_SSetHeroBg;
	public GameObject Obj_SSetHeroHead;
	public GameObject[] Obj_BtnSetSoldier = new GameObject[GameDefine.MAX_SOLDIERTOWAR];
	
	private GameObject Obj_Teach;	
	public bool bNextShow;
	private bool bIsShow=false;
	
	void Awake()
	{
		UIControl.pArmySet = this;
	}
	
	void Start () {
		gameObject.GetComponent<UIPanel>().alpha = 0;
		SetPos();
	}
	
	public void OpenPage(int iType)
	{
		// During a tutorial step the panel is raised to depth 40 and the control not being taught
		// is disabled.
		if(Setting.iTeach == (int)eTeach.P_TeachSetS)
		{
			Obj_BtnSetHero.SetActive(false);
			gameObject.GetComponent<UIPanel>().depth = 40;
			Obj_Teach = StaticPoint.pUITool.CreateUI(gameObject,"Ui/Teach/G_SetS");
		}
		else if(Setting.iTeach == (int)eTeach.P_TeachSetHero)
		{
			for(int i=0;i<Obj_BtnSetSoldier.Length;i++)
				Obj_BtnSetSoldier[i].GetComponent<G_SoldierIcon>().SetEnable(false);
			gameObject.GetComponent<UIPanel>().depth = 40;
			Obj_Teach = StaticPoint.pUITool.CreateUI(gameObject,"Ui/Teach/G_SetHero");
		}
	
		CheckCanUse();
		for(int i=0;i<GameDefine.MAX_SOLDIERTOWAR;i++)
			Obj_BtnSetSoldier[i].GetComponent<G_SoldierIcon>().RefreshNormal(MainData.iSoliderID[i]);
		
		Ani_Show.Stop();
		Ani_Show.Play("Panel_ArmySet_down");
		gameObject.GetComponent<UIPanel>().alpha = 1;
		// Quality falls back to 0 when the hero is missing from HeroInfo.
		Obj_SSetHeroBg.GetComponent<UISprite>().spriteName = ToolKit.GetHeroIconBgName(MainData.iMyHeroID, (PlayerData.HeroInfo.ContainsKey(MainData.iMyHeroID))? PlayerData.HeroInfo[MainData.iMyHeroID].m_iQuality : 0);
		Obj_SSetHeroHead.GetComponent<UISprite>().spriteName = DBFData.m_DBFHero.GetIcon(MainData.iMyHeroID);
		bIsShow = true;
	}
	
	public void LeavePage()
	{
		// Cleanup matches the later tutorial steps and runs only if an overlay exists, restoring
		// the hero button or the soldier icons and depth 21.
		if(Setting.iTeach == (int)eTeach.P_TipSToWar && Obj_Teach)
		{
			Obj_BtnSetHero.SetActive(true);
			gameObject.GetComponent<UIPanel>().depth = 21;
			StaticPoint.pTeach.CheckNovice();
			Destroy(Obj_Teach);
		}
		else if(Setting.iTeach == (int)eTeach.P_TipToWar && Obj_Teach)
		{
			for(int i=0;i<Obj_BtnSetSoldier.Length;i++)
				Obj_BtnSetSoldier[i].GetComponent<G_SoldierIcon>().SetEnable(true);
			gameObject.GetComponent<UIPanel>().depth = 21;
			StaticPoint.pTeach.CheckNovice();
			Destroy(Obj_Teach);
		}
		Ani_Show.Stop();
		Ani_Show.Play("Panel_ArmySet_up");
		bIsShow = false;
		Resources.UnloadUnusedAssets();
	}
	
	public void StartShow()
	{		
		if(bNextShow && bNextShow != bIsShow)
		{
			// OpenPage does not use its argument, so -1 has no effect.
			OpenPage(-1);
		}
		else if(!bNextShow && bNextShow != bIsShow)
		{
			LeavePage();
		}
	}
	
	private void SetPos()
	{
		// Integer division makes 1024x768 give 256 == 256 and lift the panel 15 units; 800x600
		// also matches.
		if((Screen.width / 4) == (Screen.height / 3))
		{	
			transform.localPosition = new Vector3(0, 15, 0);
		}
	}
	
	/// <summary>
	/// Moves soldier IDs found in PlayerData.Telent to the front in their order and zeroes the
	/// rest, e.g. {3, 99, 5} with 99 unknown becomes {3, 5, 0}.
	/// </summary>
	private void CheckCanUse()
	{
		int iIndex = 0;
		int[] iCheck = new int[GameDefine.MAX_SOLDIERTOWAR];
		for(int i=0;i<GameDefine.MAX_SOLDIERTOWAR;i++)
		{
			int iSoldier = MainData.iSoliderID[i];
			if(PlayerData.Telent.ContainsKey(iSoldier))
			{
				iCheck[iIndex] = MainData.iSoliderID[i];
				iIndex ++;
			}
		}
	
		for(int i=0;i<GameDefine.MAX_SOLDIERTOWAR;i++)
		{
			if(iCheck[i]>0)
				MainData.iSoliderID[i] = iCheck[i];
			else
				MainData.iSoliderID[i] = 0;
		}
	}
}
