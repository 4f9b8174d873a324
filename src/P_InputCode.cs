/*
 * Shows the invite-code entry texts and reports the result of sending a code. Success and Fail
 * each show their own tip and turn the send button back on.
 */
using UnityEngine;

public class P_InputCode : MonoBehaviour {

	public UILabel		Lb_Src;
	public UILabel		Lb_Input;
	public Btn_SendCode pSendCode;
	
	void Awake() {
		StaticPoint.pInputCode = this;
	}

	// Use this for initialization
	void Start () {
		ToolKit.SetStrByID( 168, Lb_Src );
		ToolKit.SetStrByID( 169, Lb_Input );
	}

	public void Success() {
		StaticPoint.pTip.TipStrID( 170 );

		pSendCode.pBtn.enabled = true;
	}

	public void Fail() {
		StaticPoint.pTip.TipStrID( 416 );

		pSendCode.pBtn.enabled = true;
	}

}
