/*
 * Shows text iSrcID, waits 3 seconds, then advances the tutorial through CheckNovice and destroys
 * itself.
 */
using UnityEngine;
using System.Collections;

public class P_TipToWar : MonoBehaviour
{
    public int iSrcID;
    public UILabel pSrc;

    void Start()
    {
        StartCoroutine(IE_TipToWar());

        ToolKit.SetStrByID(iSrcID, pSrc);
    }

    IEnumerator IE_TipToWar()
    {
        yield return new WaitForSeconds(3f);
        StaticPoint.pTeach.CheckNovice();
        Destroy(gameObject);
    }

}
