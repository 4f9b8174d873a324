// The shop part: the store page's buttons, the gift rows, the invite page's code field and the
// player bar's buy-energy box.
using UnityEngine;

public static partial class Scenes
{
	static partial void RegisterShop()
	{
		// One button a store item; the spare ones are hidden.
		Host.RegisterPrefab("Ui/Prefab/Main/P_Buy", go => go.GetComponent<P_Buy>().pBtnBuy = new Btn_Buy[6], typeof(P_Buy));
		Host.RegisterPrefab("Ui/Prefab/GiftGroup", go => go.GetComponent<G_Gift>().Obj_BtnGift = Child(go, "Obj_BtnGift", typeof(UIButton), typeof(UIDragObject), typeof(Btn_GetGift)), typeof(G_Gift));
		Host.RegisterPrefab("Ui/Prefab/Main/P_Invite", SetInvite, typeof(P_Invite));
	}

	/// <summary>
	/// The invite page's code field and its send button.
	/// </summary>
	static void SetInvite(GameObject go)
	{
		GameObject pInput = go.GetComponent<P_Invite>().G_Input = Child(go, "G_Input");
		UIInput pCode = Child(pInput, "Input_Code", typeof(UIInput)).GetComponent<UIInput>();
		Host.Build("Btn_SendInvite", pInput, btn =>
		{
			Btn_SendInvite pSend = btn.GetComponent<Btn_SendInvite>();
			pSend.pBtn = btn.GetComponent<UIButton>();
			pSend.Input_Code = pCode;
		}, typeof(UIButton), typeof(Btn_SendInvite));
	}

	/// <summary>
	/// The player bar's energy button shows the box that buys energy.
	/// </summary>
	static void SetPlayerInfo(GameObject go)
	{
		GameObject pBox = Host.Build("P_CheckBox", go, SetCheckBox, typeof(P_CheckBox));
		pBox.SetActive(false);
		Calls(Opens(go, "Btn_BuyEnergy", pBox), pBox, "CheckBuyEngry");
	}
}
