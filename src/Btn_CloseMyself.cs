/*
 * Closes a tutorial panel on click: when pTarget is set, it unpauses any running main system,
 * advances the tutorial through CheckNovice, then destroys pTarget.
 */
using UnityEngine;

public class Btn_CloseMyself : MonoBehaviour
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

        Destroy(pTarget);

    }
}
