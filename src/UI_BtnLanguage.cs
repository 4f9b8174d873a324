/*
 * Switches the game between two languages and shows the current one as an icon and a name. For a
 * player whose GUID is 0, Start adds a language tip and removes it after four seconds. Each click
 * moves to the next language, saves it, and refreshes this button, the tip and the login page.
 */
using UnityEngine;
using System.Collections;

public class UI_BtnLanguage : MonoBehaviour {
    public UISprite S_Icon;
    public UILabel Lb_Src;
    public GameObject ObjTip;

    void Start() {
        if (PlayerData.iGUID == 0) {
            ObjTip = StaticPoint.pUITool.CreateUI(gameObject, "Ui/Prefab/G_TipLanguage");
            ObjTip.transform.localPosition = new Vector3(30, 100, 0);
            ObjTip.GetComponent<G_TipLanguage>().RefreshTip();

            StartCoroutine(TipChange());
        }

        Refresh();
    }

    void Update() {

    }

    private void OnClick() {
        int iTemp = (int)Setting.m_Language;

        ++iTemp;

        // Values 0 and 1 cycle, so 1 goes back to 0.
        if (iTemp >= 2) iTemp = 0;

        Setting.m_Language = (LanguageType)iTemp;

        if (GoogleAnalytics.instance) {
            GoogleAnalytics.instance.SetLanguage((int)Setting.m_Language);
        }


        // The choice is stored in PlayerPrefs under "LanguageType" and written to disk at once.
        PlayerPrefs.SetInt("LanguageType", iTemp);
        PlayerPrefs.Save();

        Refresh();

        if (ObjTip) {
            ObjTip.GetComponent<G_TipLanguage>().RefreshTip();
        }           
    }

    void Refresh() {
        // The sprite name takes the language value as two digits; for example, 1 gives
        // "ui_atlas_language_01".
        S_Icon.spriteName = string.Format("ui_atlas_language_{0:00}", (int)Setting.m_Language);

        if (Setting.m_Language == LanguageType.en_us) {
            ToolKit.SetStrByStr("English", Lb_Src);
        }
        else if (Setting.m_Language == LanguageType.zh_tw) {
            ToolKit.SetStrByStr("繁體中文", Lb_Src);
        }

        if (StaticPoint.pLogin)
            StaticPoint.pLogin.RefreshInfo();
    }

    IEnumerator TipChange() {
        yield return new WaitForSeconds(4);

        if (ObjTip) {
            Destroy(ObjTip);
            Resources.UnloadUnusedAssets();
        }            
    }
}
