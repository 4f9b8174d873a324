/*
 * Sends the typed invite code to the server behind a waiting page, then disables the button
 * whatever the send returned. An empty input is sent as it is.
 */
using UnityEngine;

public class Btn_SendInvite : MonoBehaviour {
    public UIButton pBtn;
    public UIInput Input_Code;

    private void OnClick() {
        StaticPoint.pLoading.OpenPage((int)eLangTip.WaitAmin);

        if (!cServer.m_ccClientNetwork.Send_Invite(PlayerData.iGUID, Input_Code.value)) {
            StaticPoint.pTip.TipStrID((int)eLangTip.FailServer);
            StaticPoint.pLoading.LeavePage();
        }

        pBtn.enabled = false;
    }
}
