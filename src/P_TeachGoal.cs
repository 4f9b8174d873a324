/*
 * Pauses the game if a main system exists and fills the goal panel's title, goal text and
 * description from string IDs.
 */
using UnityEngine;

public class P_TeachGoal : MonoBehaviour
{
    public UILabel pLbGoal;
    public UILabel pLbTitle;
    public UILabel pSrc;

    void Start()
    {
        if (StaticPoint.pSysMain)
        {
            StaticPoint.pSysMain.SetPause(true);
        }
        ToolKit.SetStrByID((int)eLabel.Target, pLbTitle);
        ToolKit.SetStrByID(286, pLbGoal);
        ToolKit.SetStrByID(333, pSrc);
    }
}
