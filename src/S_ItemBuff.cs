/*
 * Shows an item buff slot. SetItem shows the icon on a soldier background. NoItem hides the icon
 * and switches to an empty-slot background.
 */
using UnityEngine;

public class S_ItemBuff : MonoBehaviour
{
    public UISprite pIcon;
    public UISprite pIconBg;

    public void SetIcon(string pStr)
    {
        pIcon.spriteName = pStr;
    }

    public void NoItem()
    {
        pIcon.gameObject.SetActive(false);
        pIconBg.spriteName = "ui_atlas_soldier_speace";
    }

    public void SetItem(string pStr)
    {
        pIcon.gameObject.SetActive(true);
        pIcon.spriteName = pStr;
        pIconBg.spriteName = "i_soldier_01";
    }
}
