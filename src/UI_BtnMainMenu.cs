/*
 * Drives a main-menu button. Depending on MyTag, a click opens a link, claims all gifts or changes
 * page. A press tweens the button smaller and darker, and the release tweens it back. SetBg,
 * SetName, SetTag and SetEnble let other code restyle and reassign it.
 */
using UnityEngine;

public class UI_BtnMainMenu : MonoBehaviour {
    public GameObject Obj_Background;
    public GameObject Obj_Lable;
    public UI_Name MyTag;
    public int MyValue = -1;
    public Vector3 vPressed = new Vector3(0.9f, 0.9f, 0.9f);
    public float fDuration = 0.1f;
    public Color OriColor = Color.white;
    public Color PressedColor = Color.grey;
    public Color DisabledColor = Color.grey;
    public Color HideColor = Color.clear;
    bool bClick = false;
    bool bEnable = false;
    Vector3 mScale;

    #region Core
    void Start() {
        // The scale captured in Start is the rest size that the press and release tweens scale
        // from and return to.
        mScale = transform.localScale;
    }

    void OnClick() {
        if (MyTag == UI_Name.FaceBook) {
            Application.OpenURL("http://www.facebook.com/SummonSpark?fref=ts");
        }
        else if (MyTag == UI_Name.GetAllGift) {
            // If the send fails, a tip is shown, the waiting page is closed, and the gifts are
            // left as they were.
            StaticPoint.pLoading.OpenPage((int)eLangTip.WaitAmin);
            if (!cServer.m_ccClientNetwork.Send_GiftAll(PlayerData.iGUID)) {
                StaticPoint.pTip.TipStrID((int)eLangTip.FailServer);
                StaticPoint.pLoading.LeavePage();
                return;
            }

            // Gifts are cleared once the request has gone out.
            StaticPoint.pDataMain.ClearGift();
        }
        else {
            // Any other tag means a page change, with MyValue passed as the page's argument.
            UIControl.pUIControl.ChangePage(MyTag, MyValue);
        }
    }

    void OnPress(bool pressed) {        
        // bClick pairs each press with one release, so repeated press events don't stack the
        // shrink. For example, a scale of (2, 2, 1) goes to (1.8, 1.8, 0.9) and back.
        if (pressed && !bClick) {
            TweenScale.Begin(gameObject, fDuration, Vector3.Scale(mScale, vPressed)).method = UITweener.Method.EaseInOut;
            TweenColor.Begin(gameObject, fDuration, PressedColor);
            bClick = true;
        }

        if (!pressed && bClick) {
            TweenScale.Begin(gameObject, fDuration, mScale).method = UITweener.Method.EaseInOut;
            TweenColor.Begin(gameObject, fDuration, OriColor);
            bClick = false;
        }

    }

    public void SetBg(string pStr, Color pColor) {
        Obj_Background.GetComponent<UISprite>().spriteName = pStr;
        Obj_Lable.GetComponent<UILabel>().effectColor = pColor;
    }

    public void SetName(int iStrID) {
        ToolKit.SetStrByID(iStrID, Obj_Lable.GetComponent<UILabel>());
    }

    public void SetTag(UI_Name pTag, int iValue) {
        MyTag = pTag;
        MyValue = iValue;
    }

    public void SetEnble(int iEnble) {        
        // 0 is diable
        // 1 is enble
        // 2 is hide
        if (iEnble == 0) {
            bEnable = false;
            gameObject.SetActive(true);
            TweenColor.Begin(gameObject, fDuration, DisabledColor);
            TweenColor.Begin(Obj_Lable, fDuration, OriColor);
        } 
        else if (iEnble == 1) {
            bEnable = true;
            gameObject.SetActive(true);
            TweenColor.Begin(gameObject, fDuration, OriColor);
            TweenColor.Begin(Obj_Lable, fDuration, OriColor);
        } 
        else if (iEnble == 2) {
            bEnable = false;
            gameObject.SetActive(false);
            TweenColor.Begin(gameObject, fDuration, HideColor);
            TweenColor.Begin(Obj_Lable, fDuration, HideColor);
        }

        // Only state 1 leaves the collider on, so disabled and hidden buttons get no clicks.
        gameObject.collider.enabled = bEnable;
    }
    #endregion
}
