/*
 * Sets up a tutorial panel whose button closes it: Start adds Btn_CloseMyself aimed at this object
 * and fills both labels by string ID.
 */
using UnityEngine;

public class P_Novice_02_02 : MonoBehaviour
{
    public UILabel pSrc;
    public UILabel pBtnLb;
    public GameObject pBtnTelent;

    void Start()
    {
        pBtnTelent.AddComponent<Btn_CloseMyself>().pTarget = gameObject;

        ToolKit.SetStrByID((int)eLabel.Telent, pBtnLb);
        ToolKit.SetStrByID(310, pSrc);
    }
}
