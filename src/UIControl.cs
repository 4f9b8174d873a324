using UnityEngine;
using System.Collections;

/// <summary>
/// Menu scene page controller: one page at a time, each a prefab "Ui/Prefab/Main/P_xxx" created
/// under UITool. The persistent panels (side menu, army panel, player bar) register themselves here.
/// </summary>
public class UIControl : MonoBehaviour
{
	public static UIControl		pUIControl;
	public static P_MainMenu	pMainMenu;
	public static P_ArmySet		pArmySet;
	public static P_Buy			pBuy;
	public static P_Telent		pTelent;

	public UI_Base				pNowBase;			//目前頁面(由頁面Start設定)
	public UI_Name				eNowPage;
	public int					iNowType;			//開頁參數

	private GameObject			pNowPage;

	void Awake()
	{
		pUIControl = this;
		// A battle can end paused or in slow motion; the menu runs at normal speed.
		Time.timeScale = 1.0f;

		// Set here, before any Start: P_MainMenu hides itself on the login page. The menu scene
		// loaded again after a battle opens the map.
		if(MainData.bFirstEnter)
		{
			MainData.bFirstEnter = false;
			eNowPage = UI_Name.Login;
		}
		else
		{
			eNowPage = UI_Name.Maps;
		}
		iNowType = -1;
	}

	void Start()
	{
		ChangePage(eNowPage, iNowType);

		if(eNowPage == UI_Name.Login)
			return;

		// Back from a battle: a first clear may have unlocked a soldier, and the tutorial goes on
		// from where the battle left it.
		if(MainData.bIsFirstWin)
			StaticPoint.pUITool.CreatePanel("Ui/Prefab/P_GetSoldier");
		if(Setting.iTeach < (int)eTeach.EndNovice)
			StaticPoint.pTeach.CheckNovice();
	}

	public void ChangePage(UI_Name pTag, int iValue)
	{
		string strPage = GetPageName(pTag);
		if(strPage == null)
			return;

		if(pNowBase != null)
			pNowBase.LeavePage();
		if(pNowPage)
			StartCoroutine(DelPage(pNowPage));
		pNowBase = null;
		// A page that has a title shows it in its Start.
		pMainMenu.pPageTitle.HideTitle();

		// Pages read both in their Start.
		eNowPage = pTag;
		iNowType = iValue;

		pNowPage = StaticPoint.pUITool.CreatePanel("Ui/Prefab/Main/" + strPage);
		StartCoroutine(ShowPage(pNowPage));

		pArmySet.StartShow();
	}

	/// <summary>
	/// Null for the tags that open no page (Null, GetAllGift, FaceBook).
	/// </summary>
	private string GetPageName(UI_Name pTag)
	{
		switch(pTag)
		{
			case UI_Name.Login:			return "P_Login";
			case UI_Name.Main:			return "P_Main";
			case UI_Name.Maps:			return "P_Map";
			case UI_Name.DrawCard:		return "P_DrawCard";
			case UI_Name.Social:		return "P_Social";
			case UI_Name.Buy:			return "P_Buy";
			case UI_Name.Else:			return "P_Else";
			case UI_Name.Gift:			return "P_Gift";
			case UI_Name.HeroInfo:		return "P_HeroInfo";
			case UI_Name.CheckIncrease:	return "P_CheckIncrease";
			case UI_Name.Telent:		return "P_Telent";
			case UI_Name.Invite:		return "P_Invite";
			case UI_Name.ArmyList:		return "P_ArmyList";
		}
		return null;
	}

	/// <summary>
	/// The left page keeps its leave animation (menu slide, login curtains) for a second.
	/// </summary>
	IEnumerator DelPage(GameObject pPage)
	{
		yield return new WaitForSeconds(1.0f);
		if(pPage)
			Destroy(pPage);
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Some pages hide their panel in Awake or Start (P_HeroInfo, P_ArmyList); once the page has
	/// started (it sets pNowBase first thing), it is shown.
	/// </summary>
	IEnumerator ShowPage(GameObject pPage)
	{
		while(pPage && pPage == pNowPage && pNowBase == null)
			yield return new WaitForEndOfFrame();

		if(pPage && pPage == pNowPage && pPage.GetComponent<UIPanel>().alpha <= 0)
			pPage.GetComponent<UIPanel>().alpha = 1;
	}
}
