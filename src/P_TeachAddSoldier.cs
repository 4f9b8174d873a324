/*
 * Runs a tutorial step that pauses the game and turns a prepared icon into the first-slot soldier
 * button: the icon shows soldier iSoliderID[0] at index 0, UI_BtnSoldier acts on that ID, and
 * Btn_CloseMyself closes this panel and unpauses.
 */
using UnityEngine;

public class P_TeachAddSoldier : MonoBehaviour
{
    public UILabel pSrc;
    public GameObject pBtnSoldier;

    void Start()
    {
        if (StaticPoint.pSysMain)
        {
            StaticPoint.pSysMain.SetPause(true);
        }

        pBtnSoldier.GetComponent<G_SoldierIcon>().iIndex = 0;
        pBtnSoldier.GetComponent<G_SoldierIcon>().RefreshNormal(MainData.iSoliderID[0]);

        pBtnSoldier.AddComponent<UI_BtnSoldier>().ObjID = MainData.iSoliderID[0];
        pBtnSoldier.AddComponent<Btn_CloseMyself>().pTarget = gameObject;


        ToolKit.SetStrByID(306, pSrc);
    }
}
