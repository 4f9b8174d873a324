using UnityEngine;

/// <summary>
/// One store item of the Buy page. The store's purchase events are listened to once for the
/// whole game: a completed purchase is sent to the server, whose result asks for the player data
/// again.
/// </summary>
public class Btn_Buy : MonoBehaviour
{
	public UILabel			pLbTitle;
	public UILabel			pLbPrice;

	private PurchasableItem	pItem;

	void Awake()
	{
		// Listened to once, however many buttons and visits there are.
		Unibiller.onPurchaseCompleteEvent -= OnPurchaseComplete;
		Unibiller.onPurchaseCompleteEvent += OnPurchaseComplete;
		Unibiller.onPurchaseFailed -= OnPurchaseFailed;
		Unibiller.onPurchaseFailed += OnPurchaseFailed;
	}

	public void Refresh(PurchasableItem pBuyItem)
	{
		pItem = pBuyItem;
		ToolKit.SetStrByStr(pItem.localizedTitle, pLbTitle);
		ToolKit.SetStrByStr(pItem.localizedPriceString, pLbPrice);
	}

	void OnClick()
	{
		Unibiller.initiatePurchase(pItem);
	}

	private static void OnPurchaseComplete(PurchaseEvent pEvent)
	{
		bool bSend;
#if UNITY_IPHONE
		bSend = cServer.m_ccClientNetwork.Send_PurchasesApple(PlayerData.iGUID, pEvent.Receipt);
#else
		// The Google receipt: orderId, packageName, productId, purchaseToken.
		C_BuyResult pResult = LibUnity.Json.ToObject<C_BuyResult>(pEvent.Receipt);
		bSend = cServer.m_ccClientNetwork.Send_PurchasesGoogle(PlayerData.iGUID, pResult.purchaseToken, pResult.productId, pResult.orderId);
#endif
		if(!bSend)
			StaticPoint.pTip.TipStrID(373);

		if(UIControl.pBuy)
			UIControl.pBuy.Refresh();
	}

	private static void OnPurchaseFailed(PurchasableItem pFailItem)
	{
		Debug.Log("Purchase failed: " + pFailItem.localizedTitle);
		if(UIControl.pBuy)
			UIControl.pBuy.Refresh();
	}
}
