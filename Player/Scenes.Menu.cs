// The menu's prefab compositions and editor settings: the main page's buttons, the "Else" page
// with the code popup, the settings popup with the quit check, and the tip popup.
using UnityEngine;

public static partial class Scenes
{
	static partial void RegisterMenu()
	{
		Host.RegisterPrefab("Ui/Prefab/Main/P_Main", SetMain, typeof(P_Main));
		Host.RegisterPrefab("Ui/Prefab/Main/P_Else", SetElse, typeof(P_Else));
		Host.RegisterPrefab("Ui/Prefab/P_Setting", SetSetting, typeof(P_Setting));
		// A tap anywhere on a tip closes it.
		Host.RegisterPrefab("Ui/Prefab/P_Tip", go => Closes(go, go), typeof(P_Tip));
	}

	static void SetMain(GameObject go)
	{
		P_Main pMain = go.GetComponent<P_Main>();
		pMain.pLbTelent = Label(PageButton(go, "Btn_Telent", UI_Name.Telent, 0), "pLbTelent");
		pMain.pLbHeroIncrease = Label(PageButton(go, "Btn_HeroIncrease", UI_Name.HeroInfo, Panel_Type.Type_HeroIncrease), "pLbHeroIncrease");
		pMain.Obj_GiftCount = Child(go, "Obj_GiftCount");
		pMain.pLbGiftCount = Label(pMain.Obj_GiftCount, "pLbGiftCount");
	}

	/// <summary>
	/// Line 1: gifts, invites, the treasure code popup; line 2: settings, mail (its third button
	/// the page hides).
	/// </summary>
	static void SetElse(GameObject go)
	{
		P_Else pElse = go.GetComponent<P_Else>();
		pElse.Obj_BtnLine1_1 = PageButton(go, "Obj_BtnLine1_1", UI_Name.Gift, 0);
		pElse.Obj_BtnLine1_2 = PageButton(go, "Obj_BtnLine1_2", UI_Name.Invite, 0);
		pElse.Obj_BtnLine1_3 = Opens(go, "Obj_BtnLine1_3", InputCode(go));
		pElse.Obj_BtnLine2_1 = Child(go, "Obj_BtnLine2_1", typeof(Btn_Setting));
		pElse.Obj_BtnLine2_2 = Child(go, "Obj_BtnLine2_2", typeof(Btn_MailService));
		foreach (GameObject pLine in new GameObject[] { pElse.Obj_BtnLine1_1, pElse.Obj_BtnLine1_2, pElse.Obj_BtnLine1_3, pElse.Obj_BtnLine2_1, pElse.Obj_BtnLine2_2 })
			Label(pLine, "Lb_Src");
	}

	/// <summary>
	/// The treasure code popup, hidden inside the Else page until its button shows it.
	/// </summary>
	static GameObject InputCode(GameObject pParent)
	{
		GameObject go = Host.Build("P_InputCode", pParent, SetInputCode, typeof(P_InputCode));
		go.SetActive(false);
		return go;
	}

	static void SetInputCode(GameObject go)
	{
		go.GetComponent<P_InputCode>().pSendCode = Host.Build("Btn_SendCode", go, btn => btn.GetComponent<Btn_SendCode>().pBtn = btn.GetComponent<UIButton>(), typeof(UIButton), typeof(Btn_SendCode)).GetComponent<Btn_SendCode>();
		Closes(Child(go, "Btn_Close"), go);
	}

	/// <summary>
	/// Music and sound switches, the fan page, quit (through the check box) and close.
	/// </summary>
	static void SetSetting(GameObject go)
	{
		P_Setting pSetting = go.GetComponent<P_Setting>();
		pSetting.pBtnSetMusic = Child(go, "Btn_SetMusic", typeof(Btn_SetMusic)).GetComponent<Btn_SetMusic>();
		pSetting.pBtnSetSound = Child(go, "Btn_SetSound", typeof(Btn_SetSound)).GetComponent<Btn_SetSound>();
		Child(go, "Btn_FBFan", typeof(Btn_FBFan));
		GameObject pCheck = Host.Build("P_CheckBox", go, SetCheckBox, typeof(P_CheckBox));
		pCheck.SetActive(false);
		Calls(Opens(go, "Btn_Quit", pCheck), pCheck, "CheckQuit");
		Calls(Child(go, "Btn_Close"), go, "LeavePage");
	}

	static void SetCheckBox(GameObject go)
	{
		P_CheckBox pBox = go.GetComponent<P_CheckBox>();
		pBox.ObjOK = Closes(Child(go, "Btn_OK"), go);
		pBox.pLbOK = Label(pBox.ObjOK, "pLbOK");
		pBox.pLbNo = Label(Closes(Child(go, "Btn_No"), go), "pLbNo");
	}

	/// <summary>
	/// The army panel (menu scene): the hero head and each soldier slot open the army list.
	/// </summary>
	static void SetArmySet(GameObject go)
	{
		P_ArmySet pArmySet = go.GetComponent<P_ArmySet>();
		pArmySet.Obj_BtnSetHero = PageButton(go, "Obj_BtnSetHero", UI_Name.ArmyList, Panel_Type.Type_HeroToWar);
		pArmySet.Obj_SSetHeroBg = Child(pArmySet.Obj_BtnSetHero, "Obj_SSetHeroBg", typeof(UISprite));
		pArmySet.Obj_SSetHeroHead = Child(pArmySet.Obj_BtnSetHero, "Obj_SSetHeroHead", typeof(UISprite));
		for (int i = 0; i < pArmySet.Obj_BtnSetSoldier.Length; i++)
			pArmySet.Obj_BtnSetSoldier[i] = PageButton(go, "Obj_BtnSetSoldier" + i, UI_Name.ArmyList, Panel_Type.Type_SoldierToWar, typeof(G_SoldierIcon));
	}

	/// <summary>
	/// A button that opens the page with that value, carrying the given components too.
	/// </summary>
	static GameObject PageButton(GameObject pParent, string strName, UI_Name eTag, Panel_Type eType, params System.Type[] listType)
	{
		GameObject go = Child(pParent, strName, listType);
		UI_BtnNormal pBtn = go.AddComponent<UI_BtnNormal>();
		pBtn.MyTag = eTag;
		pBtn.iType = eType;
		return go;
	}

	static UILabel Label(GameObject pParent, string strName)
	{
		return Child(pParent, strName, typeof(UILabel)).GetComponent<UILabel>();
	}

	/// <summary>
	/// A button that shows the target.
	/// </summary>
	static GameObject Opens(GameObject pParent, string strName, GameObject pTarget)
	{
		GameObject go = Child(pParent, strName, typeof(UIButtonActivate));
		go.GetComponent<UIButtonActivate>().target = pTarget;
		return go;
	}

	/// <summary>
	/// Makes the button hide the target.
	/// </summary>
	static GameObject Closes(GameObject pButton, GameObject pTarget)
	{
		UIButtonActivate pActivate = pButton.AddComponent<UIButtonActivate>();
		pActivate.target = pTarget;
		pActivate.state = false;
		return pButton;
	}

	static void Calls(GameObject pButton, GameObject pTarget, string strFunction)
	{
		UIButtonMessage pMessage = pButton.AddComponent<UIButtonMessage>();
		pMessage.target = pTarget;
		pMessage.functionName = strFunction;
	}
}
