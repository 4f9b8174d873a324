// The shop part: the store page's buttons, the gift rows, the invite page's code field, the
// treasure-code popup and the confirm box.
using UnityEngine;

public static partial class Scenes
{
	static partial void RegisterShop()
	{
		// One button a store item; the spare ones are hidden.
		Host.RegisterPrefab("Ui/Prefab/Main/P_Buy", go => go.GetComponent<P_Buy>().pBtnBuy = new Btn_Buy[6], typeof(P_Buy));
		Host.RegisterPrefab("Ui/Prefab/GiftGroup", go => go.GetComponent<G_Gift>().Obj_BtnGift = Child(go, "Obj_BtnGift", typeof(UIButton), typeof(UIDragObject), typeof(Btn_GetGift)), typeof(G_Gift));
		Host.RegisterPrefab("Ui/Prefab/Main/P_Invite", SetInvite, typeof(P_Invite));
		Host.RegisterPrefab("Ui/Prefab/P_InputCode", SetInputCode, typeof(P_InputCode));
		Host.RegisterPrefab("Ui/Prefab/P_CheckBox", SetCheckBox, typeof(P_CheckBox));
	}

	static void SetInvite(GameObject go)
	{
		GameObject pInput = go.GetComponent<P_Invite>().G_Input = Child(go, "G_Input");
		SendButton<Btn_SendInvite>(pInput, (pSend, pBtn, pCode) => { pSend.pBtn = pBtn; pSend.Input_Code = pCode; });
	}

	static void SetInputCode(GameObject go)
	{
		go.GetComponent<P_InputCode>().pSendCode = SendButton<Btn_SendCode>(go, (pSend, pBtn, pCode) => { pSend.pBtn = pBtn; pSend.Input_Code = pCode; });
		CloseButton(go, "Btn_Close");
	}

	/// <summary>
	/// A code field and the button that sends it.
	/// </summary>
	static T SendButton<T>(GameObject pParent, System.Action<T, UIButton, UIInput> pWire) where T : Component
	{
		UIInput pCode = Child(pParent, "Input_Code", typeof(UIInput)).GetComponent<UIInput>();
		GameObject pBtn = Host.Build(typeof(T).Name, pParent, go => pWire(go.GetComponent<T>(), go.GetComponent<UIButton>(), pCode), typeof(UIButton), typeof(T));
		return pBtn.GetComponent<T>();
	}

	/// <summary>
	/// OK does the box's action and closes it; Btn_Close (No) only closes it.
	/// </summary>
	static void SetCheckBox(GameObject go)
	{
		go.GetComponent<P_CheckBox>().ObjOK = CloseButton(go, "ObjOK");
		CloseButton(go, "Btn_Close");
	}

	/// <summary>
	/// A button that closes the popup.
	/// </summary>
	static GameObject CloseButton(GameObject pPopup, string strName)
	{
		return Host.Build(strName, pPopup, go => go.GetComponent<Btn_CloseMyself>().pTarget = pPopup, typeof(UIButton), typeof(Btn_CloseMyself));
	}
}
