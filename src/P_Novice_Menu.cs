/*
 * Sets up a tutorial panel that hides the main menu, names its menu button by iBtnID, makes that
 * button close this panel and shows text iSrcID.
 */
using UnityEngine;

public class P_Novice_Menu : MonoBehaviour
{
    public int iSrcID;
    public int iBtnID;

    public UILabel pSrc;
    public GameObject pBtnMain;

    void Start()
    {
        UIControl.pMainMenu.SetVisable(false);

        pBtnMain.GetComponent<UI_BtnMainMenu>().SetName(iBtnID);
        pBtnMain.AddComponent<Btn_CloseMyself>().pTarget = gameObject;
        ToolKit.SetStrByID(iSrcID, pSrc);
    }





}
