/*
 * Shows the queued army as a row of cost slots. CreateWarList spawns one slot button per unit of
 * list capacity. RefreshWarList walks UI_Manerger's queue and spreads each queued unit over as
 * many consecutive slots as its cost, then resets the slots left over to empty. RefreshWarList
 * needs CreateWarList to have run first.
 */
using UnityEngine;

public class G_BtnWarList : MonoBehaviour 
{
    /// <summary>
    /// Sized to MAX_LISTCOUNT, so GetListCount must stay within that size for the indexing below.
    /// </summary>
    private GameObject[] m_ObjWarList = new GameObject[GameDefine.MAX_LISTCOUNT];
    
    private void Awake()
    {
        StaticPoint.pBtnWarList = this;
        return;
    }
     
    public void CreateWarList()
    {
        for (int i = 0; i < ValueTool.GetListCount(); i++)
        {
            string ObjName = string.Format("BtnWatList{0:00}", i);
            m_ObjWarList[i] = StaticPoint.pUITool.CreateUI(this.gameObject, "Ui/Prefab/Btn_WatList");
            m_ObjWarList[i].name = ObjName;
        }

        this.gameObject.GetComponent<UIGrid>().Reposition();
    }

    public void RefreshWarList()
    {
        int i = 0;
        int j = 0;
        int id = 0;
        // i walks slots and j walks queued units. A cost-3 unit fills three slots with styles 1
        // (carrying its ID), 2 and 3. A cost-1 unit gets only style 1, because k == 0 is tested
        // first. Each of a unit's slots stores BtnIndex j, so a click can remove that queue entry.
        while (i < ValueTool.GetListCount())
        {
            if (j < StaticPoint.pUI_Manerger.GetListMax())
            {
                id = StaticPoint.pUI_Manerger.GetItem(j);
                for (int k = 0; k < StaticPoint.pActor.GetActor(id).m_iCost; k++)
                {
                    if (k == 0)
                    {
                        m_ObjWarList[i].GetComponent<UI_CancelSoldier>().RefreshBtn(1, id);
                    }
                    else if (k == StaticPoint.pActor.GetActor(id).m_iCost - 1)
                    {
                        m_ObjWarList[i].GetComponent<UI_CancelSoldier>().RefreshBtn(3, -1);
                    }
                    else
                    {
                        m_ObjWarList[i].GetComponent<UI_CancelSoldier>().RefreshBtn(2, -1);
                    }

                    m_ObjWarList[i].GetComponent<UI_CancelSoldier>().BtnIndex = j;
                    i++;
                }
                j++;
            }
            else
            {
                // Slots past the queue get style 0 and BtnIndex -1, meaning no queued unit.
                m_ObjWarList[i].GetComponent<UI_CancelSoldier>().RefreshBtn(0, -1);
                m_ObjWarList[i].GetComponent<UI_CancelSoldier>().BtnIndex = -1;
                i++;
            }
        }
    }
}
