/*
 * Builds one soldier button per war slot under this object's grid and binds each button to a unit
 * ID. Awake registers the instance in StaticPoint so UI_Manerger.InitData can call
 * CreateBtnSoldier. In Iron difficulty the ID comes from the stage data; otherwise it comes from
 * the player's chosen soldiers and may be swapped for an upgraded variant.
 */
using UnityEngine;

public class G_BtnSoldier : MonoBehaviour 
{
    [HideInInspector]
    public GameObject[] BtnSoldier = new GameObject[GameDefine.MAX_SOLDIERTOWAR];


    private void Awake()
    {
        StaticPoint.pBtnSoldier = this;
        return;
    }
 
    public void CreateBtnSoldier()
    {
        for (int i = 0; i < GameDefine.MAX_SOLDIERTOWAR; i++)
        {
            string ObjName = string.Format("BtnSoldier{0}", i);
            BtnSoldier[i] = StaticPoint.pUITool.CreateUI(this.gameObject, "Ui/Prefab/Btn_Soldier");
            BtnSoldier[i].transform.localScale = new Vector3(0.75f, 0.75f, 1);
            BtnSoldier[i].name = ObjName;
            // iIndex tells the icon which slot position it represents.
            BtnSoldier[i].GetComponent<G_SoldierIcon>().iIndex = i;

            if (MainData.pDifficulty == eStageDifficulty.Iron)
            {
                BtnSoldier[i].GetComponent<G_SoldierIcon>().RefreshIron();

                BtnSoldier[i].AddComponent<UI_BtnSoldier>().ObjID = StaticPoint.pStageData.m_I_iSoldier[i];
            }
            else
            {
                int id = MainData.iSoliderID[i];
                BtnSoldier[i].GetComponent<G_SoldierIcon>().RefreshNormal(id);

                // An ID of zero or less marks an empty slot. The button is disabled but still gets
                // a UI_BtnSoldier below.
                if (id <= 0)
                {
                    BtnSoldier[i].GetComponent<UIButton>().isEnabled = false;
                }

                // With talent level 10 or more and a talent entry for id + 100, the button binds
                // id + 100 instead: id 3 at level 12 with an entry for 103 binds 103. The continue
                // keeps the plain-ID component from also being added.
                if (PlayerData.Telent.ContainsKey(id) && PlayerData.Telent[id] >= 10)
                {
                    if (PlayerData.Telent.ContainsKey(id + 100))
                    {
                        BtnSoldier[i].AddComponent<UI_BtnSoldier>().ObjID = id + 100;
                        continue;
                    }
                }
                BtnSoldier[i].AddComponent<UI_BtnSoldier>().ObjID = id;
            }
        }

        this.gameObject.GetComponent<UIGrid>().Reposition();
    }

}
