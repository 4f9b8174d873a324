/*
 * Runs one hero button in battle. While no hero is on the field, the button shows the hero
 * portrait and counts down fHeroCD. A click at zero spawns the hero, fills a rage bar and starts
 * draining it. While the hero is on the field, the button shows its skill, which is usable when
 * SkillCD is zero and rage covers the skill cost. When rage runs out or the hero is gone,
 * AngryCost restarts the hero cooldown. Update recalculates the look and enabled state every frame
 * from these fields.
 */
using System.Collections;
using UnityEngine;

public class UI_BtnHero : MonoBehaviour
{
    //Hero btn Data.
    public int iHeroID;
    /// <summary>
    /// Current rage: set on summon, spent by skills and drained over time by AngryCost.
    /// </summary>
    public float fAngry;

    //GameObject
    public GameObject ObjHero;
    /// <summary>
    /// Starts unset and is filled by CreateHero. Once the hero object is destroyed, Unity's object
    /// check makes it test false.
    /// </summary>
    public GameObject Hero;
    public GameObject Skill;
    public GameObject ObjBackGround;
    public GameObject ObjFire;
    public UISprite pAngry;

    //Tool.
    C_Actor pActorInfo;
    UIButton pMyButton;

    //Cool Down
    public float SkillCD;
    public float fHeroCD;
    /// <summary>
    /// Rage at summon time, used as the denominator for the bar fill.
    /// </summary>
    float fMaxAngry;

    /// <summary>
    /// Resets for a new battle. With an actor assigned, the first summon waits half the normal
    /// cooldown, so 20 seconds becomes 10.
    /// </summary>
    public void InitData()
    {
        StopAllCoroutines();
        if (pActorInfo != null)
        {
            fHeroCD = ValueTool.GetHeroCD(pActorInfo.m_fHeroCD) / 2f;
            StartCoroutine("HeroCDCount");
        }
        else
        {
            fHeroCD = 0f;
        }
        SkillCD = 0f;
    }

    public void SetHeroBtn(int iGUID, C_Hero pHero)
    {
        iHeroID = iGUID;

        // An ID of zero or less marks an empty slot: the button stays disabled and Update returns
        // early.
        if (iHeroID <= 0)
        {
            Hero.SetActive(false);
            Skill.SetActive(false);
            pMyButton.isEnabled = false;
        }
        else
        {
            // pActorInfo is set only here, so the cooldown and cost calculations depend on
            // SetHeroBtn having run with a positive ID.
            pActorInfo = StaticPoint.pActor.GetActor(iHeroID);
	        Debug.Log(iHeroID);
            Hero.GetComponent<UISprite>().spriteName = DBFData.m_DBFHero.GetIcon(iHeroID);
            Skill.GetComponent<UISprite>().spriteName = DBFData.m_DBFSkill.GetIcon(pActorInfo.m_iSkillID);
        }

        // Without hero data the background uses quality 0.
        if (pHero == null) {
            ObjBackGround.GetComponent<UISprite>().spriteName = ToolKit.GetHeroIconBgName(iHeroID, 0);
        }
        else {
            ObjBackGround.GetComponent<UISprite>().spriteName = ToolKit.GetHeroIconBgName(iHeroID, pHero.m_iQuality);
        }
    }

    void Start()
    {
        pMyButton = gameObject.GetComponent<UIButton>();
        ObjFire.SetActive(false);
        SetEnble(false);
    }

    void Update()
    {
        if (!MainData.bIsGameRun) {
            // Stops every timer once the game is no longer running, but the rest of Update still
            // sets the button state.
            StopAllCoroutines();
        }

        if (iHeroID <= 0)
        {
            return;
        }

        if (ObjHero)
        {
            // With a hero on the field the button switches to its skill icon and the fire effect
            // turns off.
            ObjFire.SetActive(false);
            Hero.SetActive(false);
            Skill.SetActive(true);

            //如果技能冷卻好了 就成為可點
            if (SkillCD <= 0f && fAngry >= ValueTool.GetHeroSkillCost(pActorInfo.m_iSkillCost))
            {
                SetEnble(true);
            }
            else
            {
                SetEnble(false);
            }
        }
        else
        {
            if (!Hero.activeSelf)
            {
                Hero.SetActive(true);
            }

            if (Skill.activeSelf)
            {
                Skill.SetActive(false);
            }

            // The fire effect marks a summon as ready: it is shown only while fHeroCD is at or
            // below zero.
            if (ObjFire.activeSelf && fHeroCD > 0f)
            {
                ObjFire.SetActive(false);
            }
            else if (!ObjFire.activeSelf && fHeroCD <= 0f)
            {
                ObjFire.SetActive(true);
            }

            if (fHeroCD <= 0f)
            {
                SetEnble(true);
            }
            else
            {
                SetEnble(false);
            }

        }
    }

    void OnClick()
    {
        // Summon path: no hero is present and the cooldown is done.
        if (!ObjHero && fHeroCD <= 0f)
        {
            SetEnble(false);
            CheckTransform();

            return;
        }

        if (ObjHero && SkillCD <= 0f)
        {
            pMyButton.isEnabled = false;
            // Rage after paying must not go below zero: 40 rage against a cost of 50 returns
            // without casting.
            if (fAngry - ValueTool.GetHeroSkillCost(pActorInfo.m_iSkillCost) < 0f)
            {
                return;
            }
		
            fAngry -= ValueTool.GetHeroSkillCost(pActorInfo.m_iSkillCost);
            StaticPoint.pSysMain.pAchieve.AddHSkillCount(iHeroID);
            ObjHero.GetComponent<AI_HeroNormal>().HeroSkill();
            StaticPoint.pHelfControl.StartHeroShow(iHeroID);
            // The skill cooldown comes from the skill table and blocks the skill until
            // SkillCDCount brings it back to zero.
            SkillCD = DBFData.m_DBFSkill.GetCD(pActorInfo.m_iSkillID);
            StartCoroutine(SkillCDCount());

        }
    }

    //確認是否過場
    public void CheckTransform()
    {
        //給英雄角力量
        fAngry = GameDefine.MAX_ANGRY;
        // The summon cost comes out of the maximum. With a maximum of 100 and a cost of 30, the
        // hero starts with 70, which also becomes fMaxAngry so the bar reads full.
        fAngry -= pActorInfo.m_iCost;
        fMaxAngry = fAngry;
        // The full cooldown is set now but only counts down in HeroCDCount once AngryCost ends.
        fHeroCD = ValueTool.GetHeroCD(pActorInfo.m_fHeroCD);
        pAngry.gameObject.SetActive(true);
        pAngry.fillAmount = 0f;
        StartCoroutine(AddHeroAngry());

        // Only the player's own hero adds to the summon achievement, using its level from
        // PlayerData.
        if (iHeroID == MainData.iMyHeroID) {
            StaticPoint.pSysMain.pAchieve.AddHCount(iHeroID, PlayerData.HeroInfo[iHeroID].m_iLevel);
        }

        CreateHero();
        SetEnble(true);
    }

    /// <summary>
    /// Enabled tints the background, hero and skill sprites white; disabled tints them grey.
    /// </summary>
    void SetEnble(bool bValue)
    {
        Color pColor;
        if (bValue)
        {
            pColor = Color.white;
        }
        else
        {
            pColor = Color.grey;
        }
        pMyButton.isEnabled = bValue;
        ObjBackGround.GetComponent<UISprite>().color = pColor;
        Hero.GetComponent<UISprite>().color = pColor;
        Skill.GetComponent<UISprite>().color = pColor;

    }

    void CreateHero()
    {
        if (iHeroID == 0)
        {
            return;
        }

        // The hero is placed behind the leader by its attack range, but never left of x -2. A
        // leader at 1 with range 4 gives -3, which is clamped to -2.
        float HeroX = StaticPoint.pObjData.GetSLeader().transform.localPosition.x - pActorInfo.m_fAtkRange;
        if (HeroX < -2f)
        {
            HeroX = -2f;
        }

        ObjHero = StaticPoint.pObjCreater.CreateHero(iHeroID, HeroX);
        AI_HeroNormal pAi = ObjHero.GetComponent<AI_HeroNormal>();

        // The player's own hero uses the player's level, the friend hero uses the friend's level,
        // and any other hero uses level 1.
        int iLevel = 1;
        if (iHeroID == MainData.iMyHeroID)
        {
            iLevel = PlayerData.HeroInfo[iHeroID].m_iLevel;
        }else if(iHeroID == MainData.iFriHeroID)
        {
            iLevel = MainData.FriendHero.m_iLevel;
        }

        pAi.InitData(iHeroID, iLevel);

        StaticPoint.pObjData.AddSoldierObj(ObjHero);
        StaticPoint.pObjCreater.CreateLighting(ObjHero);
        StaticPoint.pSet.PlaySoundOnce(StaticPoint.pSound_Battle.Lighting);
    }

    IEnumerator SkillCDCount()
    {
        // Counts down in 0.1 second steps. Ticks while paused are skipped, so paused time does not
        // count.
        while (SkillCD > 0f)
        {
            yield return new WaitForSeconds(.1f);

            if (MainData.bIsGamePause) {
                continue;
            }
            SkillCD -= .1f;
            Skill.GetComponent<UISprite>().fillAmount = 1f - SkillCD / DBFData.m_DBFSkill.GetCD(pActorInfo.m_iSkillID);
        }
        SkillCD = 0f;
        // Re-enables the button only if rage still exceeds the raw skill cost once the cooldown
        // ends.
        if (fAngry > pActorInfo.m_iSkillCost)
        {
            SetEnble(true);
        }
    }

    IEnumerator HeroCDCount()
    {
        while (fHeroCD > 0f)
        {
            yield return new WaitForSeconds(.1f);

            if (MainData.bIsGamePause) {
                continue;
            }
            fHeroCD -= .1f;
            // The fill shows progress: a 10 second total with 4 seconds left gives 0.6.
            Hero.GetComponent<UISprite>().fillAmount = 1f - fHeroCD / ValueTool.GetHeroCD(pActorInfo.m_fHeroCD);
        }
        SetEnble(true);
        StaticPoint.pSet.PlaySoundOnce(StaticPoint.pSound_Battle.Angry);
        fHeroCD = 0f;
    }

    IEnumerator AddHeroAngry()
    {
        // Raises the bar by 0.02 every 0.02 seconds until it reaches the current rage share, then
        // hands over to AngryCost.
        while (pAngry.fillAmount < fAngry / fMaxAngry) {
            yield return new WaitForSeconds(.02f);
            pAngry.fillAmount += .02f;
        }
        StartCoroutine("AngryCost");
    }

    IEnumerator AngryCost()
    {
        // Drains m_iSecCost per second in tenths, and stops early if the hero object is gone.
        while (fAngry > 0f && ObjHero) {
            yield return new WaitForSeconds(.1f);

            if (MainData.bIsGamePause) {
                continue;
            }
            fAngry -= (pActorInfo.m_iSecCost / 10f);
            pAngry.fillAmount = fAngry / fMaxAngry;
        }
        // After either end condition, the hero cooldown starts, the bar hides and a surviving hero
        // is told its rage has ended.
        StartCoroutine(HeroCDCount());

        pAngry.gameObject.SetActive(false);
        if(ObjHero) {
            ObjHero.GetComponent<AI_HeroNormal>().AngryOver();
        }
    }
}
