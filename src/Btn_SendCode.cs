/*
 * Sends the code typed into the input to the server as a treasure request. Clicks are ignored
 * while the input is empty.
 */
using UnityEngine;

public class Btn_SendCode : MonoBehaviour {
    public UIButton pBtn;
    public UILabel Lb_Btn;
    public UIInput Input_Code;

    void Start() {
        ToolKit.SetStrByID(8, Lb_Btn);
    }

    private void OnClick() {
        if (Input_Code.value == string.Empty) {
            return;
        }

        StaticPoint.pLoading.OpenPage((int)eLangTip.WaitAmin);

        if (!cServer.m_ccClientNetwork.Send_Treasure(PlayerData.iGUID, Input_Code.value)) {
            StaticPoint.pTip.TipStrID((int)eLangTip.FailServer);
            StaticPoint.pLoading.LeavePage();
        }

        // The button is disabled after the send call, whatever the call returned.
        pBtn.enabled = false;
    }
}
