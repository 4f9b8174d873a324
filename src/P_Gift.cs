/*
 * Lists the player's pending gifts as stacked rows. AskGift empties the current rows and asks the
 * data holder for gifts. Refresh then builds the list from whatever StaticPoint.pDataMain.Gift
 * holds, or shows a "no item" label when it is empty. The page registers itself in
 * StaticPoint.pGift so others can reach it.
 */
using UnityEngine;
using System.Collections.Generic;

public class P_Gift : MonoBehaviour, UI_Base {

	public GameObject		Lb_NoItem;
	public GameObject		GroupList;

	public GameObject		Control;

	public List<GameObject>	ObjList = new List<GameObject>();

	void Awake() {
		StaticPoint.pGift = this;
	}

	// Use this for initialization
	void Start () {
		UIControl.pUIControl.pNowBase = this;
		UIControl.pMainMenu.SetPlusBtn( true, false, true );
		UIControl.pMainMenu.RefreshMenu();

		AskGift();

		if( GoogleAnalytics.instance )
			GoogleAnalytics.instance.LogScreen( PlayerData.iGUID , "Open Gift"); //GA more
	}


	/// <summary>
	/// Reports whether the UI controller's current page is the gift page, whichever object is
	/// asking.
	/// </summary>
	public bool GetActive() {
		if( UIControl.pUIControl.eNowPage == UI_Name.Gift ) {
			return true;
		} else {
			return false;
		}
	}

	public void AskGift() {
		Debug.Log( "Ask Gift!!");
		ClearGiftList();
		StaticPoint.pDataMain.AskGift();
	}

	public void LeavePage() {
		ClearGiftList();		
	}

	/// <summary>
	/// Rows are only appended here. Old rows are removed only by AskGift and LeavePage, through
	/// ClearGiftList.
	/// </summary>
	public void Refresh() {
		if( StaticPoint.pLoading != null )
			StaticPoint.pLoading.LeavePage();

		if( StaticPoint.pDataMain.Gift.Count <= 0 ) {
			Lb_NoItem.SetActive( true );
			ToolKit.SetStrByID( 285, Lb_NoItem.GetComponent<UILabel>() );

		} else {
			Lb_NoItem.SetActive( false );
			AddGiftList();

		}

	}

	void AddGiftList() {
		for( int i = 0; i < StaticPoint.pDataMain.Gift.Count; i++ ) {
			GameObject Obj = StaticPoint.pUITool.CreateUI( GroupList, "Ui/Prefab/GiftGroup" );
			// Rows are spaced 150 units apart downward: the first at y 0, the third at y -300.
			Obj.transform.localPosition = new Vector3( 0, -150 * i, 0);
			Obj.GetComponent<G_Gift>().RefreshInfo( StaticPoint.pDataMain.Gift[i], GroupList );
			ObjList.Add( Obj );
		}
	}

	/// <summary>
	/// Returns early on an empty list. Otherwise it destroys every row and then unloads unused
	/// assets so the row resources can be freed.
	/// </summary>
	void ClearGiftList() {
		if( ObjList.Count <= 0 )
			return;

		for( int i = 0; i < ObjList.Count; i++ ) {
			Destroy( ObjList[i] );
		}

		ObjList.Clear();

		Resources.UnloadUnusedAssets();
	}
}
