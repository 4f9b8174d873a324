/*
 * Animates the end-of-stage score panel. InitEndScore resets the three rows and the total.
 * TargetShow, PastTimeShow and SoldierShow each fill one row and may start a count-up coroutine.
 * SoldierShow, directly or after its count-up, calls ScoreShow, which counts the total up to
 * iTotalMoney minus the bonus, pops in the bonus badge, then counts on to the full iTotalMoney.
 * Only the soldier row leads into the total, and iTotalMoney must be set before ScoreShow runs.
 */
using UnityEngine;
using System.Collections;

public class G_EndScore : MonoBehaviour
{
    public GameObject pObjRank;     // 等第物件 
    public GameObject pObjScore;    // 總分物件

    public UILabel[]  pLbTitle = new UILabel[3];
    public UILabel[]  pLbResult = new UILabel[3];

    public UILabel[]  pLbScore = new UILabel[3];

    public UILabel    pLbTotalTitle;
    public UILabel    pLbTotalScore;
  
    public GameObject pObjBonus;
    public UILabel    pLbBonus;

    /// <summary>
    /// Final money including the bonus. It is set from outside and read only in IE_ScoreShow.
    /// </summary>
    public int   iTotalMoney;

    public void InitEndScore()
    {
        pObjScore.SetActive(true);
        pObjRank.SetActive(false);
        pLbBonus.gameObject.SetActive(false);

        ToolKit.SetStrByID(184, pLbTotalTitle);

        ToolKit.SetStrByID(179, pLbTitle[0]);
        ToolKit.SetStrByID(180, pLbTitle[1]);
        ToolKit.SetStrByID(181, pLbTitle[2]);

        for (int i = 0; i < 3; i++)
        {
            pLbResult[i].text = "----";
            pLbScore[i].text  = "--------";
        }

        pLbTotalScore.text = "0";
        pObjBonus.SetActive(false);
    }

    public void TargetShow(bool bTarget)
    {
        if (bTarget)
        {
            ToolKit.SetStrByID(182, pLbResult[0]);

            // When the goal is met, this row counts up to the current stage's money reward.
            StartCoroutine(IE_TargetShow(DBFData.m_DBFStage.GetMoney(MainData.iNowStageID)));
        }
        else
        {
            ToolKit.SetStrByID(183, pLbResult[0]);
        }
    }

    IEnumerator IE_TargetShow(int iScore)
    {
        int iCountScore = 0;

        while (iCountScore < iScore)
        {
            yield return new WaitForFixedUpdate();

            // Each step adds iScore / MAX_ENDSCORESPEED, but at least 1 so small scores still
            // finish. The clamp below keeps the last step from overshooting.
            iCountScore += Mathf.Max(1, iScore / GameDefine.MAX_ENDSCORESPEED);

            if (iCountScore > iScore)
            {
                iCountScore = iScore;
            }

            pLbScore[0].text = string.Format("{0}", iCountScore);
        }
    }

    public void PastTimeShow(float fPastTime)
    {
        // Only a time under the stage limit earns points: the remaining whole seconds times
        // VALUE_PASTTIMEMONEY. For example, a limit of 120 and a past time of 95.6 give 120 - 95 =
        // 25 seconds.
        if (fPastTime < DBFData.m_DBFStage.GetPastTime(MainData.iNowStageID))
        {
            int time = DBFData.m_DBFStage.GetPastTime(MainData.iNowStageID) - (int)fPastTime;
            pLbResult[1].text = string.Format("{0}", time);

            float fScore = time * GameDefine.VALUE_PASTTIMEMONEY;
            StartCoroutine(IE_PastTime((int)fScore));
        }
        else
        {
            ToolKit.SetStrByID(183, pLbResult[1]);
        }
    }

    IEnumerator IE_PastTime(int iScore)
    {
        int iCountScore = 0;

        while (iCountScore < iScore)
        {
            yield return new WaitForFixedUpdate();

            iCountScore += ValueTool.GetAddScore(iScore);

            if (iCountScore > iScore)
            {
                iCountScore = iScore;
            }

            pLbScore[1].text = string.Format("{0}", iCountScore);
        }
    }


    public void SoldierShow(int iSoldier)
    {
        // Fewer soldiers than the stage figure earn (figure - used) × VALUE_SOLDIERMONEY.
        // Otherwise the row shows only the count and moves straight to the total.
        if(iSoldier < DBFData.m_DBFStage.GetSoldier(MainData.iNowStageID))
        {
            pLbResult[2].text = string.Format("{0}", iSoldier);

            float fScore = (DBFData.m_DBFStage.GetSoldier(MainData.iNowStageID) - iSoldier) * GameDefine.VALUE_SOLDIERMONEY;
            StartCoroutine(IE_SoldierShow((int)fScore));
        }
        else
        {

            pLbResult[2].text = string.Format("{0}", iSoldier);

            ScoreShow();
        }
    }

    IEnumerator IE_SoldierShow(int iScore)
    {
        int iCountScore = 0;

        while (iCountScore < iScore)
        {
            yield return new WaitForFixedUpdate();

            iCountScore += ValueTool.GetAddScore(iScore);

            if (iCountScore > iScore)
            {
                iCountScore = iScore;
            }

            pLbScore[2].text = string.Format("{0}", iCountScore);
        }

        yield return new WaitForSeconds(0.2f);

        ScoreShow(); 
    }

    public void ScoreShow()
    {
        // 開始獎勵提示
        pObjBonus.transform.localScale = new Vector3(10, 10, 0);

        StartCoroutine(IE_ScoreShow());
    }

    IEnumerator IE_ScoreShow()
    {
        // The first phase stops at the amount without the bonus, so the bonus can be added visibly
        // afterwards. For example, iTotalMoney 1200 with a bonus of 200 stops at 1000.
        int iLimitScore = iTotalMoney - ValueTool.GetBonusMoney(iTotalMoney);
        int iCountScore = 0;
        Debug.Log("Total:" + iLimitScore);
        while (iCountScore < iLimitScore)
        {
            yield return new WaitForFixedUpdate();
            iCountScore += ValueTool.GetAddScore(iLimitScore);

            if (iCountScore > iLimitScore)
            {
                iCountScore = iLimitScore;
            }

            pLbTotalScore.text = string.Format("{0}", iCountScore);
            // The money sound plays only when its clip is ready, which limits overlapping plays
            // during the fast count.
            if (StaticPoint.pSound_Battle.Money.isReadyToPlay)
            {
                StaticPoint.pSet.PlaySoundOnce(StaticPoint.pSound_Battle.Money, 1.0f, 1.0f); 
            }
        }

        // 分數總和
        yield return new WaitForSeconds(0.5f);

        // 獎勵加成
        if(ValueTool.GetBonusMoney(iTotalMoney) >= 1)
        {
            pObjBonus.SetActive(true);
            // Shrinking by 0.5 per fixed update takes the badge from 10 down to 1 in 18 steps. The
            // +bonus label is revealed after that.
            while (pObjBonus.transform.localScale.x > 1)
            {
                yield return new WaitForFixedUpdate();
                pObjBonus.transform.localScale -= new Vector3(0.5f, 0.5f);
            }
            pLbBonus.gameObject.SetActive(true);
            pLbBonus.text = string.Format("+{0}", ValueTool.GetBonusMoney(iTotalMoney));
        }

        yield return new WaitForSeconds(0.3f);

        // 獎勵加上主分數
        while (iCountScore < iTotalMoney)
        {
            // Continues from the base amount to iTotalMoney every 0.02 s. With no bonus the total
            // is already reached and this loop does not run.
            yield return new WaitForSeconds(0.02f);
            iCountScore += ValueTool.GetAddScore(iTotalMoney);

            if (iCountScore > iTotalMoney)
            {
                iCountScore = iTotalMoney;
            }

            pLbTotalScore.text = string.Format("{0}", iCountScore);
            StaticPoint.pSet.PlaySoundOnce(StaticPoint.pSound_Battle.Money, 1.0f, 1.0f);
        }
    }
}
