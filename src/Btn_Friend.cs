/*
 * Acts as a friend-list button. Depending on the open panel, it either starts a battle with the
 * friend's hero or requests friend points. It can also show a cooldown countdown on its label.
 * SetBtn stores the friend data that OnClick uses.
 */
using UnityEngine;
using System.Collections;

public class Btn_Friend : MonoBehaviour {
    public UILabel Lb_Src;
    public int iFriGUID;
    public int iHeroID;
    public float fMyCD;

    private void OnClick() {
        #region FriendHandle
        // On the friend panel, the chosen friend and hero are stored in MainData for the fight
        // scene, which is then loaded.
        if (UIControl.pUIControl.iNowType == (int)Panel_Type.Type_Friend) {
            MainData.iFriendGUID = iFriGUID;
            MainData.iFriHeroID = iHeroID;

            Application.LoadLevelAsync("S_Fight");

            Resources.UnloadUnusedAssets();
        }
        #endregion
        #region Log
        else {
            StaticPoint.pLoading.OpenPage(390);

            // On other panels, a friend-point request goes out with the player's name. If the send
            // fails, a tip is shown and the loading page is closed.
            if (!cServer.m_ccClientNetwork.Send_FriendPoint(PlayerData.iGUID, iFriGUID, PlayerData.m_FBData.name)) {
                StaticPoint.pTip.TipStrID((int)eLangTip.FailServer);
                StaticPoint.pLoading.LeavePage();

                return;
            }
        }
        #endregion
    }

    public void RefreshStr(int iStrID) {
        ToolKit.SetStrByID(iStrID, Lb_Src);
    }

    public void SetBtn(int iGUID, int iHID, float fTime) {
        iFriGUID = iGUID;
        iHeroID = iHID;
        fMyCD = fTime;

        StartCoroutine(UpdateCDTime());
    }

    /// <summary>
    /// Counts fMyCD down by one each second until it reaches zero or below.
    /// </summary>
    IEnumerator UpdateCDTime() {
        while (fMyCD > 0) {
            yield return new WaitForSeconds(1);

            fMyCD--;
            // Shows the minutes and seconds left after each second, e.g. 125 gives "02:05".
            string pTemp = string.Format("{0:00}:{1:00}", Mathf.Floor(fMyCD / 60), (fMyCD % 60));
            ToolKit.SetStrByStr(pTemp, Lb_Src);
        }
    }
}
