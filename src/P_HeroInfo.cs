/*
 * Shows details for one hero chosen from a scrolling icon list. Start clears the cached hero data,
 * opens the loading screen and sends two data requests. RefreshCard later fills the scroll and
 * closes the loading screen. SetID picks a hero and redraws the card and info panel from
 * PlayerData.HeroInfo.
 */
using UnityEngine;

public class P_HeroInfo : MonoBehaviour, UI_Base {

	public Scroll_Hero		pScroll;

	public G_HeroCard		pCard;
	public G_HeroInfo		pInfo;

	private int 			iNowID;

	// Use this for initialization
	void Awake () {
		StaticPoint.pHeroInfo = this;
		// The panel starts fully transparent.
		this.gameObject.GetComponent<UIPanel>().alpha = 0.0f;
	}

	void Start () {
		UIControl.pUIControl.pNowBase = this;
		UIControl.pMainMenu.pPageTitle.ShowTitle( 146 );
		UIControl.pMainMenu.SetBackTag( UI_Name.Main , 0 );
		UIControl.pMainMenu.SetPlusBtn( true, false, false );
		UIControl.pMainMenu.RefreshMenu();

		StaticPoint.pLoading.OpenPage( (int)eLangTip.WaitAmin );
		// The cache is emptied before the requests go out, so the icon list only reflects data
		// that arrives after this point.
		PlayerData.HeroInfo.Clear();

		// The two sends are independent, and each failure shows a server-failure tip and closes
		// the loading screen. If both fail, both of these happen twice.
		if( !cServer.m_ccClientNetwork.Send_Data( PlayerData.iGUID, eCL2LS_PacketID.eC2S_DataHeroIncrease, (int)Setting.m_Language ) ) {
			StaticPoint.pTip.TipStrID( (int)eLangTip.FailServer );
			StaticPoint.pLoading.LeavePage();
		}
		if( !cServer.m_ccClientNetwork.Send_Data( PlayerData.iGUID, eCL2LS_PacketID.eC2S_DataHeroProtect, (int)Setting.m_Language ) ) {
			StaticPoint.pTip.TipStrID( (int)eLangTip.FailServer );
			StaticPoint.pLoading.LeavePage();
		}

		if( GoogleAnalytics.instance )
			GoogleAnalytics.instance.LogScreen( PlayerData.iGUID , "Open HeroIncrease"); //GA more
	}

	public void LeavePage() {
	}

	public void RefreshCard() {
		pScroll.AddHeroIcon();
		StaticPoint.pLoading.LeavePage();
	}

	void RefreshInfo() {
		// Indexes PlayerData.HeroInfo directly, so iNowID must be a key already present in it.
		pCard.RefreshInfo( iNowID, PlayerData.HeroInfo[iNowID].m_iQuality, PlayerData.HeroInfo[iNowID].m_iLevel, PlayerData.HeroInfo[iNowID].m_iExp );
		pInfo.Refresh( iNowID );
	}

	public void SetID( int iHeroID ) {
		Debug.Log( "Refresh Hero Info: " + iNowID );
		iNowID = iHeroID;
		RefreshInfo();
	}

}
