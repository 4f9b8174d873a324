/*
 * Runs the friend-hero battle tips: a coroutine steps through tips in order, while Update keeps
 * the hero-ready tip in step with the hero button and removes everything once the game stops
 * running. The coroutine shows the first tip for 6 seconds, waits until the hero is ready and a
 * summon is under way, shows the angry tip for 5.5 seconds, then shows the skill tip until SkillCD
 * rises above zero.
 */
using UnityEngine;
using System.Collections;

public class P_TipHero : MonoBehaviour
{
    public GameObject pFirst;
    public UILabel pSrcFirst;

    public GameObject pHero;
    public UILabel pSrcHero;

    public GameObject pSummon;
    public UILabel pSrcSummon;

    public GameObject pSkill;
    public UILabel pSrcSkill;

    public GameObject pHeroAngry;
    public UILabel pSrcHeroAngry;
    // Use this for initialization
    void Start()
    {
        ToolKit.SetStrByID(322, pSrcFirst);
        ToolKit.SetStrByID(323, pSrcHero);
        ToolKit.SetStrByID(324, pSrcSummon);
        ToolKit.SetStrByID(326, pSrcSkill);
        ToolKit.SetStrByID(325, pSrcHeroAngry);

        pFirst.SetActive(false);
        pHero.SetActive(false);
        pSkill.SetActive(false);
        pSummon.SetActive(false);
        pHeroAngry.SetActive(false);

        StartCoroutine(IE_TipHero());
    }

    // Update is called once per frame
    void Update()
    {
        // This runs every frame apart from the coroutine, so the hero tip is visible exactly while
        // fHeroCD is at or below zero and no summon is under way.
        if (StaticPoint.pUI_Manerger.Btn_FriHero.fHeroCD <= 0 && !StaticPoint.pUI_Manerger.GetSummoning())
        {
            pHero.SetActive(true);
        }
        else
        {
            pHero.SetActive(false);
        }

        // The coroutine is cut short here if the game stops before its last step.
        if (!MainData.bIsGameRun)
        {
            Destroy(gameObject);
        }
    }

    IEnumerator IE_TipHero()
    {
        pFirst.SetActive(true);
        yield return new WaitForSeconds(6f);
        pFirst.SetActive(false);

        // Both waits poll once per frame; the summon wait begins only after the cooldown has
        // ended, so a summon during cooldown is not counted.
        while (StaticPoint.pUI_Manerger.Btn_FriHero.fHeroCD > 0)
        {
            yield return new WaitForEndOfFrame();
        }
        while (!StaticPoint.pUI_Manerger.GetSummoning())
        {
            yield return new WaitForEndOfFrame();
        }

        pHeroAngry.SetActive(true);
        yield return new WaitForSeconds(5.5f);
        pHeroAngry.SetActive(false);

        pSkill.SetActive(true);

        // The skill tip stays until SkillCD turns positive; then the whole object is destroyed.
        while (StaticPoint.pUI_Manerger.Btn_FriHero.SkillCD <= 0)
        {
            yield return new WaitForEndOfFrame();
        }
        Destroy(gameObject);
        
    }
}
