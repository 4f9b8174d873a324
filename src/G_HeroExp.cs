/*
 * Displays a hero's level and experience bar and animates gained experience. Refresh loads the
 * level, experience and level cap from the hero record, and hides the panel when there is no hero.
 * StartAddExp relies on those values. Its coroutine advances the bar in about 60 steps, raising
 * the level and playing the level-up effect at each threshold crossed, up to the cap.
 */
using UnityEngine;
using System.Collections;

public class G_HeroExp : MonoBehaviour
{
    public UISprite SHelf;
    public UILabel  LbLv;
    public UILabel  LbExp;
    public UISlider PbExp;

    public G_LevelUp pLvUp;

    private int iMaxLv = 0;
    private int iNowLv = 0;
    private int iNowExp = 0;

	public void Refresh(int iHero, C_Hero pHero)
    {
        if (iHero <= 0 || pHero == null)
        {
            this.gameObject.SetActive(false);
            return;
        }

        // The level cap scales with quality: quality 3 gives 3 × MAX_HEROLV.
        iMaxLv = pHero.m_iQuality * GameDefine.MAX_HEROLV;
        iNowLv = pHero.m_iLevel;
        iNowExp = pHero.m_iExp;

        SHelf.spriteName = DBFData.m_DBFHero.GetHelf(iHero);
        LbLv.text = DBFData.m_DBFString.GetSting(46) + pHero.m_iLevel;

        // m_iExp is a running total, so subtracting the current level's starting total gives the
        // progress within this level.
        int iShowExp = iNowExp - DBFData.m_DBFHeroLv.GetLvExp(iNowLv);

        if (iNowLv < iMaxLv)
        {
            PbExp.value = (float)iShowExp / (float)DBFData.m_DBFHeroLv.GetNextLvExp(iNowLv);
            LbExp.text = string.Format("{0}{1}/{2}", DBFData.m_DBFString.GetSting(580),
                iNowExp - DBFData.m_DBFHeroLv.GetLvExp(iNowLv),
                DBFData.m_DBFHeroLv.GetNextLvExp(iNowLv));
        }
        else
        {
            PbExp.value = 0;
            LbExp.text = string.Format("{0}{1}/----", DBFData.m_DBFString.GetSting(580),
                iNowExp - DBFData.m_DBFHeroLv.GetLvExp(iNowLv));
        }
 
    }

    public void StartAddExp(int iAddExp)
    {
        if (!gameObject.activeSelf)
        {
            return;
        }

        // A hero already at the cap shows no animation.
        if (iNowLv == iMaxLv)
        {
            return;
        }

        StartCoroutine(AddExp(iAddExp));
    }

    IEnumerator AddExp(int iAddExp)
    {
        int iEndExp = iNowExp + iAddExp;

        float fNowExp = iNowExp;

        while (fNowExp < iEndExp && iNowLv < iMaxLv)
        {
            // Each 0.02 s step adds 1/60 of the gain, so the bar finishes in about 60 steps (about
            // 1.2 s) however large the gain.
            fNowExp += iAddExp / 60.0f;

            if (fNowExp > iEndExp)
            {
                fNowExp = iEndExp;
            }

            float fShowExp = fNowExp - DBFData.m_DBFHeroLv.GetLvExp(iNowLv);

            // A step that crosses several levels shows each of them, up to the cap, and the
            // experience within the level reached.
            while (iNowLv < iMaxLv && fShowExp > DBFData.m_DBFHeroLv.GetNextLvExp(iNowLv))
            {
                iNowLv++;
                LbLv.text = DBFData.m_DBFString.GetSting(46) + iNowLv;
                pLvUp.gameObject.SetActive(true);
                pLvUp.PlayLvUp();
                fShowExp = fNowExp - DBFData.m_DBFHeroLv.GetLvExp(iNowLv);
            }

            LbExp.text = string.Format("{0}{1}/{2}", DBFData.m_DBFString.GetSting(580), (int)fShowExp, DBFData.m_DBFHeroLv.GetNextLvExp(iNowLv));
            PbExp.value = fShowExp / DBFData.m_DBFHeroLv.GetNextLvExp(iNowLv);

            yield return new WaitForSeconds(0.02f);
        }

        // On reaching the cap, the bar empties and shows no next target.
        if (iNowLv == iMaxLv)
        {
            iNowExp = 0; 
            LbExp.text = string.Format("{0}0/----", DBFData.m_DBFString.GetSting(580));
            PbExp.value = 0;
        }
    }
}
