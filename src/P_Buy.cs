/*
 * Store page that shows one button for each purchasable item from Unibiller, plus the player's
 * diamond count, which Update rewrites every frame.
 */
using UnityEngine;

public class P_Buy : MonoBehaviour,UI_Base {

	public UILabel pLbTitle;
	public UILabel pLbDiamond;
	public Btn_Buy[] pBtnBuy;	
	
	void Awake()
	{
		UIControl.pBuy = this;
	}
	
	void Start ()
	{
		UIControl.pUIControl.pNowBase = this;
		ToolKit.SetStrByID(11,pLbTitle);
		Refresh();
		if(GoogleAnalytics.instance)
			GoogleAnalytics.instance.LogScreen(PlayerData.iGUID, "Open Buy");
	}
	
	void Update()
	{
		pLbDiamond.text = string.Format("{0}",PlayerData.iDiamon);	
	}
	
	/*The Base IF*/
	public void LeavePage()
	{		
	}
	///////////////	
	
	public void Refresh()
	{
		// Items map to buttons by index.
		PurchasableItem[] pItems = Unibiller.AllPurchasableItems;
		
		for(int i=0;i<pItems.Length;i++)
		{
			pBtnBuy[i].gameObject.SetActive(true);
			pBtnBuy[i].Refresh(pItems[i]);
		}
		
		// Buttons past the item count are hidden, e.g. 4 items on 6 buttons hides buttons 4 and 5.
		for(int i=pItems.Length;i<pBtnBuy.Length;i++)
		{
			pBtnBuy[i].gameObject.SetActive(false);
		}
	}
}
