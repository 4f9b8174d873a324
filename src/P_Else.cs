/*
 * Controls the "else" page of settings-style buttons. Awake raises the army panel's bNextShow flag
 * and LeavePage lowers it again, so the flag is set only while this page is open. Start registers
 * the page as the current one, hides all plus buttons, lays out the menu and fills the button
 * labels.
 */
using UnityEngine;

public class P_Else : MonoBehaviour, UI_Base {

	public GameObject		Obj_BtnLine1_1;
	public GameObject		Obj_BtnLine1_2;
	public GameObject		Obj_BtnLine1_3;

	public GameObject		Obj_BtnLine2_1;
	public GameObject		Obj_BtnLine2_2;
	public GameObject		Obj_BtnLine2_3;

	// Use this for initialization
	void Awake () {
		UIControl.pArmySet.bNextShow = true;
	}

	void Start () {
		UIControl.pUIControl.pNowBase = this;
		UIControl.pMainMenu.SetPlusBtn( false, false, false );
		UIControl.pMainMenu.RefreshMenu();

		// Opens the player info panel with -1; LeavePage closes it again.
		StaticPoint.pPlayerInfo.OpenPage( -1 );

		RefreshInfo();
		// The third button of the first row is forced visible and the third of the second row
		// hidden. RefreshInfo gives the hidden one no text.
		Obj_BtnLine1_3.SetActive( true );
		Obj_BtnLine2_3.SetActive( false );

		if( GoogleAnalytics.instance )
			GoogleAnalytics.instance.LogScreen( PlayerData.iGUID, "Open Else" ); //GA more
	}

	public void LeavePage() {
		UIControl.pMainMenu.RefreshMenu();
		UIControl.pArmySet.bNextShow = false;

		StaticPoint.pPlayerInfo.LeavePage();
	}

	/// <summary>
	/// Public so callers can apply the label strings again. Each label is looked up as the first
	/// UILabel under its button.
	/// </summary>
	public void RefreshInfo() {
		ToolKit.SetStrByID( 5, Obj_BtnLine1_1.GetComponentInChildren<UILabel>() );
		ToolKit.SetStrByID( 6, Obj_BtnLine1_2.GetComponentInChildren<UILabel>() );
		ToolKit.SetStrByID( 167, Obj_BtnLine1_3.GetComponentInChildren<UILabel>() );

		ToolKit.SetStrByID( (int)eLabel.Setting, Obj_BtnLine2_1.GetComponentInChildren<UILabel>() );
		ToolKit.SetStrByID( 7, Obj_BtnLine2_2.GetComponentInChildren<UILabel>() );
	}

}
