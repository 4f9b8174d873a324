/*
 * Pauses the game if a main system exists, then fills the welcome label with string 332.
 */
using UnityEngine;

public class P_Welcome : MonoBehaviour
{
    public UILabel pSrc;

    // Use this for initialization
    void Start()
    {
        if (StaticPoint.pSysMain)
        {
            StaticPoint.pSysMain.SetPause(true);
        }

        ToolKit.SetStrByID(332, pSrc);
    }

}
