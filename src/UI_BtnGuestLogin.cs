/*
 * Starts a login: through Facebook when a session or a stored email exists, otherwise as a guest
 * by GUID. The button is disabled at the start and re-enabled only if the guest request fails to
 * send.
 */
using UnityEngine;

public class UI_BtnGuestLogin : MonoBehaviour {

    private void OnClick() {
        gameObject.GetComponent<UIImageButton>().isEnabled = false;

        if (FB.IsLoggedIn || PlayerData.m_FBData.email != string.Empty) {
            StaticPoint.pFB.CallFBLogin();
        }
        else {
            if (!cServer.m_ccClientNetwork.Send_LoginGUID(PlayerData.iGUID)) {
                StaticPoint.pTip.TipStrID((int)eLangTip.FailServer);
                StaticPoint.pLoading.LeavePage();
                gameObject.GetComponent<UIImageButton>().isEnabled = true;
            }
        }
    }
}
