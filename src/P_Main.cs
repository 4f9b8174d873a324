/*
 * Drives the main page: its slide-in and slide-out animation, the default hero's icon, and the
 * pending-gift badge. Awake registers the page in StaticPoint.pMain and raises the army panel's
 * bNextShow flag, and LeavePage lowers it. Start shows the menu with no plus buttons and asks for
 * gifts; RefreshGift then updates the badge from the gift count.
 */
using UnityEngine;

public class P_Main : MonoBehaviour, UI_Base {
	public Animation		Ani_Show;
	
	public UILabel			pLbDefHero;
	public UISprite			S_DefHeroIcon;
	public UISprite			S_DefHeroBg;
	
	public GameObject		Obj_GiftCount;
	public UILabel			pLbGiftCount;
	
	public UILabel			pLbTelent;
	public UILabel			pLbHeroIncrease;
	
	void Awake() {
		StaticPoint.pMain = this;
		UIControl.pArmySet.bNextShow = true;
	}
	
	// Use this for initialization
	void Start () {
		UIControl.pUIControl.pNowBase = this;
		UIControl.pMainMenu.pPageTitle.HideTitle();
		UIControl.pMainMenu.SetVisable( true );
		UIControl.pMainMenu.SetPlusBtn( false, false, false );
		UIControl.pMainMenu.RefreshMenu();
		
		StaticPoint.pDataMain.AskGift();
		
		S_DefHeroIcon.spriteName = DBFData.m_DBFHero.GetIcon( MainData.iMyDefHeroID );
		// A default hero missing from PlayerData.HeroInfo gets the background for quality 0.
		S_DefHeroBg.spriteName = ToolKit.GetHeroIconBgName( MainData.iMyDefHeroID, (
			PlayerData.HeroInfo.ContainsKey( MainData.iMyDefHeroID ) ?  PlayerData.HeroInfo[ MainData.iMyDefHeroID ].m_iQuality : 0 ) );
		
		RefreshLable();
		
		StaticPoint.pPlayerInfo.OpenPage( -1 );
		Ani_Show.Stop();
		Ani_Show.Play( "Panel_Main_down" );
		
		if( GoogleAnalytics.instance )
			GoogleAnalytics.instance.LogScreen( PlayerData.iGUID , "Open Main"); //GA more
	}
	
	/// <summary>
	/// Plays the up animation, the reverse of the down animation that Start plays.
	/// </summary>
	public void LeavePage() {
		UIControl.pMainMenu.RefreshMenu();
		UIControl.pArmySet.bNextShow = false;
		
		StaticPoint.pPlayerInfo.LeavePage();
		Ani_Show.Stop();
		Ani_Show.Play( "Panel_Main_up" );
	}
	
	public void RefreshLable() {
		ToolKit.SetStrByID( 19, pLbDefHero );
		ToolKit.SetStrByID( 13, pLbHeroIncrease );
		ToolKit.SetStrByID( (int)eLabel.Telent, pLbTelent );
	}
	
	/// <summary>
	/// Returns without doing anything when the data holder does not exist yet. The badge shows only
	/// for a positive gift count, and the count is shown as plain text.
	/// </summary>
	public void RefreshGift() {
		if( StaticPoint.pDataMain == null )
			return;
		
		if( StaticPoint.pDataMain.Gift.Count > 0 ) {
			Obj_GiftCount.SetActive( true );
			pLbGiftCount.text = string.Format( "{0}", StaticPoint.pDataMain.Gift.Count );
		} else {
			Obj_GiftCount.SetActive( false );
		}
		
		if( StaticPoint.pLoading != null )
			StaticPoint.pLoading.LeavePage();
	}
}
