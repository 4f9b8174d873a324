/*
 * Builds and lays out the side menu of nine buttons stored in Obj_MainMenu, keyed by eMenuMember
 * values 0 to 8. Start creates them through CreateBtn, so any lookup by other pages through
 * SetVisable, SetPlusBtn, SetBtnStatu, SetBackTag or RefreshMenu needs this Start to have run
 * first. Values 0 to 2 are the optional "plus" buttons (Back, ActStage, GetAllGift) and 3 to 8 are
 * the main ones. RefreshMenu packs the active buttons into a vertical column, with a gap after the
 * plus buttons.
 */
using UnityEngine;
using System.Collections.Generic;

public class P_MainMenu : MonoBehaviour {

	public G_PageTitle		pPageTitle;			//Title

	//Sound
	public AudioClip		AudioBack;

	public GameObject		Obj_GroupMainMenu;							//按鈕群組

	public Dictionary<eMenuMember, GameObject>	Obj_MainMenu = new Dictionary<eMenuMember, GameObject>();					//按鈕容器

	/// <summary>
	/// Indexed by the same 0 to 8 values as the buttons, so it needs at least nine entries.
	/// </summary>
	public Color[]			BtnColor = new Color[9];					//按鈕顏色

	void Awake() {
		UIControl.pMainMenu = this;
	}

	// Use this for initialization
	void Start () {
		CreateBtn();

		if( UIControl.pUIControl.eNowPage == UI_Name.Login ) {
			UIControl.pMainMenu.SetVisable( false );	
		} else {
			UIControl.pMainMenu.SetVisable( true );	
		}
	}

	/// <summary>
	/// Covers all nine buttons, including the plus buttons, so visibility set earlier through
	/// SetPlusBtn is overridden.
	/// </summary>
	public void SetVisable( bool bIsShow ) {
		for( int i = 0; i < 9; i++ ) {
			Obj_MainMenu[(eMenuMember)i].SetActive( bIsShow );
		}
	}
	
	public void RefreshMenu() {
		// Makes the panel visible; CreateBtn left it at alpha 0, so the menu stays hidden until
		// the first call here.
		this.gameObject.GetComponent<UIPanel>().alpha = 1;
		float fDis = -120;

		// Integer division compares the ratios roughly. 1024x768 gives 256 == 256 and spacing
		// -120, while 1280x720 gives 320 vs 240 and spacing -141.6, matching the 1.18 button scale
		// from CreateBtn.
		if( Screen.width / 4 == Screen.height / 3 ) {
			fDis = -120 * 1;
		} else {
			fDis = -120 * 1.18f;		
		}

		// The group is the drag target of every button, so dragging can move it; laying out
		// restarts from the origin.
		Obj_GroupMainMenu.transform.localPosition = new Vector3( 0, 0, 0 );

		//這邊開始刷新座標

		float fStartY = 0;
		float fIndex = 0;

		//返回
		if( Obj_MainMenu[eMenuMember.Menu_Back].activeSelf ) {
			Obj_MainMenu[eMenuMember.Menu_Back].transform.localPosition = new Vector3( 0, fStartY + ( fDis * fIndex ), 0 );
			Obj_MainMenu[eMenuMember.Menu_Back].GetComponent<UI_BtnMainMenu>().SetName( 100 );

			fIndex++;
		}
		
		//活動關卡
		if( Obj_MainMenu[eMenuMember.Menu_ActStage].activeSelf ) {
			Obj_MainMenu[eMenuMember.Menu_ActStage].transform.localPosition = new Vector3( 0, fStartY + ( fDis * fIndex ),0 );
			Obj_MainMenu[eMenuMember.Menu_ActStage].GetComponent<UI_BtnMainMenu>().SetName( 197 );

			fIndex++;
		}
		
		//全部禮物便利卡
		if( Obj_MainMenu[eMenuMember.Menu_GetAllGift].activeSelf ) {
			Obj_MainMenu[eMenuMember.Menu_GetAllGift].transform.localPosition = new Vector3( 0, fStartY + ( fDis * fIndex ), 0 );
			Obj_MainMenu[eMenuMember.Menu_GetAllGift].GetComponent<UI_BtnMainMenu>().SetName( 536 );

			fIndex++;
		}

		//是否有加功能按鍵
		if( fIndex > 0 ) {
			fIndex++;
		}

		// Inactive main buttons take no slot, so the buttons below move up.
		for( int i = 3; i < 9; i++ ) {
			GameObject TmpObj = Obj_MainMenu[(eMenuMember)i];
			if( TmpObj.activeSelf ) {
				TmpObj.transform.localPosition = new Vector3( 0, fStartY + ( fDis * fIndex ), 0 );
				fIndex++;
			}
		}

		//購買
		Obj_MainMenu[eMenuMember.Menu_Buy].GetComponent<UI_BtnMainMenu>().SetName( 152 );
		//主畫面
		Obj_MainMenu[eMenuMember.Menu_Main].GetComponent<UI_BtnMainMenu>().SetName( 0 );
		//關卡
		Obj_MainMenu[eMenuMember.Menu_Maps].GetComponent<UI_BtnMainMenu>().SetName( 1 );
		//社群
		Obj_MainMenu[eMenuMember.Menu_Social].GetComponent<UI_BtnMainMenu>().SetName( 2 );
		//抽兵
		Obj_MainMenu[eMenuMember.Menu_Draw].GetComponent<UI_BtnMainMenu>().SetName( 3 );
		//其它
		Obj_MainMenu[eMenuMember.Menu_Else].GetComponent<UI_BtnMainMenu>().SetName( 4 );
	}

	/// <summary>
	/// Changes only visibility; positions are updated on the next RefreshMenu.
	/// </summary>
	public void SetBtnStatu(eMenuMember pBtnName, bool bIsShow) {
		Obj_MainMenu[pBtnName].SetActive( bIsShow );
	}

	/// <summary>
	/// Callers follow this with RefreshMenu so the column is packed again.
	/// </summary>
	public void SetPlusBtn( bool bBack, bool bAct, bool bGift ) {
		Obj_MainMenu[eMenuMember.Menu_Back].SetActive( bBack );
		Obj_MainMenu[eMenuMember.Menu_ActStage].SetActive( bAct );
		Obj_MainMenu[eMenuMember.Menu_GetAllGift].SetActive( bGift );
	}

	/// <summary>
	/// Sets the page and value the Back button leads to. CreateBtn gives Back and ActStage no tag
	/// of their own.
	/// </summary>
	public void SetBackTag( UI_Name pTag, int iValue ) {
		Obj_MainMenu[eMenuMember.Menu_Back].GetComponent<UI_BtnMainMenu>().MyTag = pTag;
		Obj_MainMenu[eMenuMember.Menu_Back].GetComponent<UI_BtnMainMenu>().MyValue = iValue;
	}

	/// <summary>
	/// Runs once from Start; calling it again would make Dictionary.Add throw on the existing keys.
	/// Each button gets its background and colour from its index.
	/// </summary>
	void CreateBtn() {
		this.gameObject.GetComponent<UIPanel>().alpha = 0;

		for( int i = 0; i < 9; i ++ ) {
			GameObject Obj = StaticPoint.pUITool.CreateUI( Obj_GroupMainMenu, "Ui/Prefab/Btn_MainMenu" );

			if( Screen.width / 4 == Screen.height / 3 ) {
				Obj.transform.localScale = Vector3.one * 1;
			} else {
				Obj.transform.localScale = new Vector3( 1.18f, 1.18f, 1 );
			}

			Obj.name = string.Format( "Btn_{0}", (eMenuMember)i );

			Obj.GetComponent<UI_BtnMainMenu>().SetBg( GetStrBtnBg( (eMenuMember)i ), BtnColor[i] );
			Obj.GetComponent<UIDragObject>().target = Obj_GroupMainMenu.transform;

			Obj_MainMenu.Add( (eMenuMember)i, Obj );
		}


		Obj_MainMenu[eMenuMember.Menu_Back].GetComponent<UIPlaySound>().audioClip = AudioBack;
		Obj_MainMenu[eMenuMember.Menu_GetAllGift].GetComponent<UI_BtnMainMenu>().SetTag( UI_Name.GetAllGift, -1 );
		Obj_MainMenu[eMenuMember.Menu_Buy].GetComponent<UI_BtnMainMenu>().SetTag( UI_Name.Buy, -1 );
		Obj_MainMenu[eMenuMember.Menu_Main].GetComponent<UI_BtnMainMenu>().SetTag( UI_Name.Main, -1 );
		Obj_MainMenu[eMenuMember.Menu_Maps].GetComponent<UI_BtnMainMenu>().SetTag( UI_Name.Maps, -1 );
		Obj_MainMenu[eMenuMember.Menu_Social].GetComponent<UI_BtnMainMenu>().SetTag( UI_Name.Social, (int)eRoom.Send );
		Obj_MainMenu[eMenuMember.Menu_Draw].GetComponent<UI_BtnMainMenu>().SetTag( UI_Name.DrawCard, -1 );
		Obj_MainMenu[eMenuMember.Menu_Else].GetComponent<UI_BtnMainMenu>().SetTag( UI_Name.Else, -1 );
	}

	/// <summary>
	/// Buy and Draw share the same sprite. Any value outside the nine cases returns null.
	/// </summary>
	string GetStrBtnBg( eMenuMember BtnID ) {
		switch( BtnID ) {
			case eMenuMember.Menu_Back:			return "ui_main_button_009";
			case eMenuMember.Menu_ActStage:		return "ui_main_button_010";
			case eMenuMember.Menu_GetAllGift:	return "ui_main_button_011";
			case eMenuMember.Menu_Buy:			return "ui_main_button_004";		
			case eMenuMember.Menu_Main:			return "ui_main_button_001";
			case eMenuMember.Menu_Maps:			return "ui_main_button_002";
			case eMenuMember.Menu_Social:		return "ui_main_button_003";
			case eMenuMember.Menu_Draw:			return "ui_main_button_004";
			case eMenuMember.Menu_Else:			return "ui_main_button_005";
		}

		return null;
	}
}
