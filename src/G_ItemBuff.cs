/*
 * Adds a half-size buff icon for the given item under this object, then re-lays out the grid so
 * the icons line up.
 */
using UnityEngine;

public class G_ItemBuff : MonoBehaviour 
{
    public UIGrid pUIGrid;
    public void AddIcon(int iItemID)
    {
        GameObject pIcon = StaticPoint.pUITool.CreateUI(this.gameObject, "Ui/Prefab/S_ItemBuff");
        pIcon.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        pIcon.GetComponent<S_ItemBuff>().SetIcon(DBFData.m_DBFItem.GetIcon(iItemID));
        pUIGrid.Reposition();
    }

}
