/*
 * Shows the player's own invite code, the count of players invited against
 * GameDefine.MAX_INVITE_COUNT, and a row of invite reward items. Start sends the invite-data
 * request behind a loading screen. RefreshInvite handles the reply, and SaveDBF adds one reward
 * icon per reward packet. Both return early unless the invite page is current. Reward icons are
 * kept in a dictionary keyed by the packet's count and destroyed in LeavePage.
 */
using UnityEngine;
using System.Collections.Generic;

public class P_Invite : MonoBehaviour, UI_Base {
	public UISlider			Pb_Progress;			//目前已邀請人數
	public UILabel			Lb_Progress;
	public UILabel			Lb_Invite;				//標題:好友邀請
	public UILabel			Lb_MyCode;				//顯示自己的邀請碼
	public UILabel			Lb_Src;					//描述:第一時間和朋友們...
	public UILabel			Lb_Send;				//描述:傳送此邀請碼給好友!
	public UILabel			Lb_Btn;					//按鈕按位置是:傳送邀請
	public UILabel			Lb_Input;				//標題:我有輸入別人的邀請碼
	public GameObject		Group_Gift;				//存放道具list
	public GameObject		G_Input;				//inputLabel和button;
	public UILabel			LbIsUse;			//已經輸入過邀請碼的提示
	
	private Dictionary<int, GameObject> InviteGift = new Dictionary<int, GameObject>();
	
	void Awake() {
		StaticPoint.pInvite = this;
	}
	
	// Use this for initialization
	void Start () {
		UIControl.pUIControl.pNowBase = this;
		UIControl.pMainMenu.SetBackTag(UI_Name.Main, 0);
		UIControl.pMainMenu.SetPlusBtn(true, false, false);
		UIControl.pMainMenu.RefreshMenu();
		RefreshInfo();
		
		StaticPoint.pLoading.OpenPage((int)eLangTip.WaitAmin);
		// The loading text is set as a literal string, not through a string ID.
		StaticPoint.pLoading.pLbSrc.text = "Updating Invite Count...";
		if( !cServer.m_ccClientNetwork.Send_Data( PlayerData.iGUID, eCL2LS_PacketID.eCL2LS_InviteData, (int)Setting.m_Language ) ) {
			StaticPoint.pTip.TipStrID( (int)eLangTip.FailServer );
			StaticPoint.pLoading.LeavePage();
		}
		
		if( GoogleAnalytics.instance )
			GoogleAnalytics.instance.LogScreen( PlayerData.iGUID , "Open Invite"); //GA more
	}
	
	public void LeavePage() {
		foreach (KeyValuePair<int, GameObject> pair in InviteGift) {
			Destroy(pair.Value);
		}
		
		InviteGift.Clear();
	}
	
	public void RefreshInfo() {
		ToolKit.SetStrByID( 192, Lb_Invite );
		ToolKit.SetStrByID( 193, Lb_Src );
		ToolKit.SetStrByID( 194, Lb_Send );
		ToolKit.SetStrByID( 195, Lb_Input );
		ToolKit.SetStrByID( 8, Lb_Btn );		
		ToolKit.SetStrByID( 567, LbIsUse );
	}
	
	public void RefreshInvite(C_Pkt_LStoCL_DataInvite pPkt) {
		// The code is stored in PlayerData before the page check, so it is kept even when the
		// reply arrives after the page was left.
		PlayerData.strInvite = pPkt.m_szInviteCode;//更新邀請碼資料
		
		if( UIControl.pUIControl.eNowPage != UI_Name.Invite )
			return;
		
		Lb_MyCode.text = pPkt.m_szInviteCode;
		// Once the player has entered someone else's code, the input group is hidden and the
		// "already used" label is shown instead.
		if (pPkt.m_bIsInvite) {
			G_Input.gameObject.SetActive(false);
			LbIsUse.gameObject.SetActive(true);
		} else {
			G_Input.gameObject.SetActive(true);
			LbIsUse.gameObject.SetActive(false);
		}
		
		// The float cast keeps the fraction; integer division would give 0 for any count below the
		// maximum. For example, 3 of 10 sets the slider to 0.3 and the label to "3 / 10".
		Pb_Progress.value = (float)pPkt.m_iInviteCount / GameDefine.MAX_INVITE_COUNT;
		Lb_Progress.text = string.Format( "{0} / {1}", pPkt.m_iInviteCount, GameDefine.MAX_INVITE_COUNT );
		
		if( StaticPoint.pLoading != null )
			StaticPoint.pLoading.LeavePage();
	}
	
	public void SaveDBF(C_Pkt_LStoCL_DBFInvite pPkt) {
		if( UIControl.pUIControl.eNowPage != UI_Name.Invite )
			return;
		
		GameObject Obj = StaticPoint.pUITool.CreateUI( Group_Gift, "Ui/Prefab/G_InviteGift" );
		// Icons are laid out 70 units apart from x -210, based on how many are already stored: the
		// first at -210, the fourth at 0.
		Obj.transform.localPosition = new Vector3( InviteGift.Count * 70 - 210, 0, 0);
		Obj.GetComponent<G_InviteGift>().SetGift(pPkt.m_iCount, pPkt.m_iItem);

		// Dictionary.Add throws on a repeated key, so each reward packet needs a distinct m_iCount
		// until LeavePage clears the dictionary.
		InviteGift.Add(pPkt.m_iCount, Obj);
	}
}
