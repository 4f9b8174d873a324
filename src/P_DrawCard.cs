/*
 * Card-draw page. NewDraw requests item data, shows the menu and player info, closes the curtains
 * and shows both draw buttons. ReceiveResult hides the buttons, builds the draw-show panel from
 * the server result and runs OpenShow, which slides both curtains left until the left one is off
 * screen, then hides them. Refresh, called when data arrives, closes loading and updates the
 * buttons only while the panel is visible.
 */
using UnityEngine;
using System.Collections;

public class P_DrawCard : MonoBehaviour,UI_Base {
	
	/// <summary>
	/// Half the screen width plus 50 to the left, read once at creation, e.g. a 1280-wide screen
	/// gives -690.
	/// </summary>
	private float fCurtainLX_Out = - Screen.width/2 -50;
	
	public GameObject pBtnDiamond;
	public GameObject pBtnFriend;
	public GameObject Obj_LCurtain;
	public GameObject Obj_RCurtain;
	
	private P_DrawShow pDrawShow;
	
	void Awake()
	{
		StaticPoint.pDrawCard = this;
	}
	
	void Start () {
		UIControl.pUIControl.pNowBase = this;
		NewDraw();
		if(GoogleAnalytics.instance)
			GoogleAnalytics.instance.LogScreen(PlayerData.iGUID, "Open DrawCard");
	}

	/*The Base IF*/
	public void LeavePage()
	{
		UIControl.pMainMenu.RefreshMenu();
		StaticPoint.pPlayerInfo.LeavePage();
	}
	///////////////
	
	public void NewDraw()
	{
		StaticPoint.pLoading.OpenPage((int)eLangTip.WaitAmin);
		if(!cServer.m_ccClientNetwork.Send_Data(PlayerData.iGUID, (int)NetName.ITEM_DATA,(int)Setting.m_Language))
		{
			StaticPoint.pTip.TipStrID((int)eLangTip.FailServer);
			StaticPoint.pLoading.LeavePage();
		}
		UIControl.pMainMenu.SetVisable(true);
		UIControl.pMainMenu.SetPlusBtn(false,false,false);
		UIControl.pMainMenu.RefreshMenu();
		StaticPoint.pPlayerInfo.OpenPage(-1);
		Obj_LCurtain.transform.localPosition = new Vector3(2,-315,0);
		Obj_LCurtain.GetComponent<UISprite>().alpha = 1;
		Obj_RCurtain.transform.localPosition = new Vector3(-2,-315,0);
		Obj_RCurtain.GetComponent<UISprite>().alpha = 1;
		pBtnDiamond.SetActive(true);
		pBtnFriend.SetActive(true);
	}
	
	public void Refresh()
	{
		if(StaticPoint.pLoading)
			StaticPoint.pLoading.LeavePage();
		// A panel at alpha 0 is hidden, so its buttons are left untouched.
		if(GetComponent<UIPanel>().alpha <=0)
			return;
		pBtnDiamond.GetComponent<Btn_DrawCard>().RefreshInfo();
		pBtnFriend.GetComponent<Btn_DrawCard>().RefreshInfo();
	}
	
	public void ReceiveResult(C_Pkt_LStoCL_HeroDrawCardResult pPkt)
	{
		pBtnDiamond.SetActive(false);
		pBtnFriend.SetActive(false);
		
		GameObject Obj = StaticPoint.pUITool.CreatePanel("Ui/Prefab/Main/P_DrawShow");
		pDrawShow = Obj.GetComponent<P_DrawShow>();
		pDrawShow.CreateHeroCard(pPkt);
		
		StartCoroutine(OpenShow());
		UIControl.pMainMenu.SetVisable(false);
		StaticPoint.pPlayerInfo.LeavePage();
	}
	
	IEnumerator OpenShow()
	{
		while(Obj_LCurtain.transform.localPosition.x > fCurtainLX_Out)
		{
			Obj_LCurtain.transform.Translate(new Vector3(-0.07f,0,0));
			// Both curtains move by the same step; only the left one's position ends the loop.
			Obj_RCurtain.transform.Translate(new Vector3(-0.07f,0,0));	
			yield return new WaitForEndOfFrame();
		}
		// Alpha is zeroed so the curtains vanish rather than stay parked off screen.
		Obj_LCurtain.GetComponent<UISprite>().alpha = 0;
		Obj_RCurtain.GetComponent<UISprite>().alpha = 0;
	}
}
