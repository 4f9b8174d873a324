/*
 * Sets up a tutorial panel whose upgrade button closes it: Start adds Btn_CloseMyself aimed at
 * this object and fills both labels by ID.
 */
using UnityEngine;

public class P_Novice_02_03 : MonoBehaviour
{    
    public UILabel pSrc;
    public UILabel pBtnLb;
    public GameObject pBtnUpgrate;

    void Start()
    {
        pBtnUpgrate.AddComponent<Btn_CloseMyself>().pTarget = gameObject;

        ToolKit.SetStrByID(45, pBtnLb);
        ToolKit.SetStrByID(311, pSrc);

    }



}
