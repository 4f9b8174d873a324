/*
 * Runs the same click flow as Btn_CloseMyself: with pTarget set, it unpauses any running main
 * system, advances the tutorial through CheckNovice and destroys pTarget.
 */
using UnityEngine;

public class Btn_DelScript : MonoBehaviour
{
    public GameObject pTarget;

    void OnClick()
    {
        if (!pTarget)
        {
            return;
        }

        if (StaticPoint.pSysMain)
        {
            StaticPoint.pSysMain.SetPause(false);
        }

        StaticPoint.pTeach.CheckNovice();

        if (pTarget)
        {
            Destroy(pTarget);
        }
       
    }
}
