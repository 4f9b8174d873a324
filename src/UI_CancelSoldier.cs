/*
 * Runs one slot of the war list display. RefreshBtn draws the slot according to its entry type. A
 * click removes the entry at BtnIndex from the list and redraws the list.
 */
using UnityEngine;

//戰場上的士兵, 可以叫她出去
public class UI_CancelSoldier : MonoBehaviour {

    public UISprite pS_Bg;
    public UISprite pS_Icon;
	// Use this for initialization
	void Start () {
        // Fixes the icon at 54 by 54 whatever the sprite's own size.
        pS_Icon.width = 54;
        pS_Icon.height = 54;
	}

	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Stays -1 until assigned, and clicks on an unassigned slot are ignored.
    /// </summary>
    public int BtnIndex = -1;

	void OnClick() {
        if (BtnIndex < 0) {
            return;
        }
        StaticPoint.pUI_Manerger.DelItem(BtnIndex);
        StaticPoint.pBtnWarList.RefreshWarList();
    }

    public void RefreshBtn(int iType, int iGUID) {
        // The icon and background position are reset first, so only the Soldier case shows an icon
        // and only the Skill and HeroNormal cases shift the background.
        pS_Icon.gameObject.SetActive(false);
        pS_Bg.transform.localPosition = new Vector3(0f, 0f, 1f);

        switch (iType) {
            case (int)eWarListType.Soldier:
                pS_Icon.gameObject.SetActive(true);
                // Soldier entries show the soldier's icon, looked up by its ID, on a 52 by 52
                // background.
                pS_Bg.spriteName = "i_soldier_01";
                pS_Icon.spriteName = DBFData.m_DBFSoldier.GetIcon(iGUID);
                pS_Bg.width = 52;
                pS_Bg.height = 52;
                break;
            case (int)eWarListType.Skill:
                pS_Bg.spriteName = "ui_atlas_array_fight";
                pS_Bg.transform.localPosition = new Vector3(-6.4f, 0f, 1f);
                pS_Bg.width = 62;
                pS_Bg.height = 54;
                break;
            case (int)eWarListType.HeroNormal:
                pS_Bg.spriteName = "ui_atlas_array_fight_1";
                pS_Bg.transform.localPosition = new Vector3(-6.5f, 0f, 1f);
                pS_Bg.width = 62;
                pS_Bg.height = 54;
                break;
            default:
                // Any type not listed above draws a plain 52 by 52 background with no icon.
                pS_Bg.spriteName = "ui_atlas_array_speace";
                pS_Bg.width = 52;
                pS_Bg.height = 52;
                break;
        }
    }
}
