/*
 * Spawns soldiers onto the battlefield. StartCreate copies the player's war list, and a coroutine
 * sends one unit every 1.2 seconds from the castle's x position. Each unit's AI is initialised, it
 * is counted for achievements and it is registered with the object data. DefCreate starts a
 * separate loop, with only one running at a time. That loop spawns random soldiers from the
 * selected lineup every half second at a fixed x until the game stops running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Sys_SoldierCreater : MonoBehaviour {

    /// <summary>
    /// Copy of the war list taken in StartCreate, so changes to the UI list during deployment do
    /// not alter the current wave.
    /// </summary>
    List<int> m_tempWarList = new List<int>();

    /// <summary>
    /// Prevents DefWinShow runs from overlapping; it is cleared when that loop ends.
    /// </summary>
    bool bIsDefWinShow = false;

    private void Awake() {
        StaticPoint.pSoldierCreater = this;
    }

    public void StartCreate() {
        m_tempWarList.Clear();
        for (int i = 0; i < StaticPoint.pUI_Manerger.GetListMax(); i++) {
            m_tempWarList.Add(StaticPoint.pUI_Manerger.GetItem(i));
        }

        StartCoroutine(SoldierAttk());
    }

    public void DefCreate() {
        if (bIsDefWinShow) {
            return;
        }
        bIsDefWinShow = true;
        StartCoroutine(DefWinShow());
    }

    IEnumerator SoldierAttk() {
        for (int i = 0; i < m_tempWarList.Count; i++) {
            GameObject newobj = StaticPoint.pObjCreater.CreateSoldier(m_tempWarList[i], StaticPoint.pObjData.MyCastle.transform.localPosition.x);

            if (newobj) {
                // A unit may carry AI_Normal, AI_Healer, both or neither, and each one present is
                // initialised with the soldier ID.
                AI_Normal pAINormal = newobj.GetComponent<AI_Normal>();
                if (pAINormal != null)
                {
                    pAINormal.InitData(m_tempWarList[i], 0);
                }

                AI_Healer pAIHealer = newobj.GetComponent<AI_Healer>();
                if(pAIHealer != null)
                {
                    pAIHealer.InitData(m_tempWarList[i]);
                }

                StaticPoint.pSysMain.pAchieve.AddSCount(m_tempWarList[i]);
                StaticPoint.pObjData.AddSoldierObj(newobj);
                // The count is read after AddSCount. The 7th, 14th and later multiples of 7 of a
                // type shout "!". The 13th, 26th and later multiples of 13 shout "?". The 91st
                // matches both and shouts "!" because the first test wins.
                if (newobj.GetComponent<ActorInfo>() && StaticPoint.pSysMain.pAchieve.GetSCount(m_tempWarList[i]) % 7 == 0) {
                    newobj.GetComponent<ActorInfo>().Talk("!", 2f);
                }
                else if(newobj.GetComponent<ActorInfo>() && StaticPoint.pSysMain.pAchieve.GetSCount(m_tempWarList[i]) % 13 == 0) {
                    newobj.GetComponent<ActorInfo>().Talk("?", 2f);
                }
            }
            yield return new WaitForSeconds(1.2f);
        }
    }

    IEnumerator DefWinShow() {
        int iCount = 0;
        for (int i = 0; i < GameDefine.MAX_SOLDIERTOWAR; i++) {
            if (MainData.iSoliderID[i] > 0) {
                iCount++;
            }
        }

        // Runs until bIsGameRun goes false, then clears the guard so a later DefCreate can start
        // again.
        while (MainData.bIsGameRun) {
            // Integer Range excludes the upper bound, so with 3 filled slots the index is 0, 1 or
            // 2. This requires the filled IDs to sit at the front of iSoliderID.
            int iRand = UnityEngine.Random.Range(0, iCount);
            GameObject newobj = StaticPoint.pObjCreater.CreateSoldier(MainData.iSoliderID[iRand], -4.8f);

            if (newobj) {
                AI_Normal pAINormal = newobj.GetComponent<AI_Normal>();
                if (pAINormal != null)
                {
                    pAINormal.InitData(MainData.iSoliderID[iRand], 0);
                }

                AI_Healer pAIHealer = newobj.GetComponent<AI_Healer>();
                if (pAIHealer != null)
                {
                    pAIHealer.InitData(MainData.iSoliderID[iRand]);
                }

                StaticPoint.pObjData.AddSoldierObj(newobj);
                if (newobj.GetComponent<ActorInfo>() != null) {
                    newobj.GetComponent<ActorInfo>().Talk("flag", 12f);
                }
            }
            yield return new WaitForSeconds(0.5f);
        }

        bIsDefWinShow = false;
    }
}
