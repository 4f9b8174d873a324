/*
 * Runs one monster through walking, attacking, knockback and death as a state machine held in
 * eNowAct. Update reads the state each frame and hands work to coroutines: M_WaitingAtk and
 * M_WaitingTime make one attack cycle and choose the next state, StartRepel knocks the monster
 * back, and CheckHp raises the knockback state at two HP thresholds. ActorInfo holds the stats and
 * animation, so InitData must run before Start uses it.
 */
using UnityEngine;
using System.Collections;

public class MAI_Normal : MonoBehaviour
{
    private ActorInfo pMyInfo;

    public GameObject ObjWood;

    private eAct eNowAct = eAct.Act_Walk;

    private bool bIsSkillCD;
    
    public void InitData(int iID, int iLevel)
    {
        pMyInfo = gameObject.GetComponent<ActorInfo>();

        // Harder difficulties raise the level: Challage adds 3 and Iron adds 5, so a level 2
        // monster starts at 5 or 7.
        if(MainData.pDifficulty == eStageDifficulty.Challage) {
            pMyInfo.InitData(iID, iLevel + 3);
        } else if(MainData.pDifficulty == eStageDifficulty.Iron) {
            pMyInfo.InitData(iID, iLevel + 5);
        } else {
            pMyInfo.InitData(iID, iLevel);
        }
        pMyInfo.SetTop(DBFData.m_DBFMonster.GetTop(pMyInfo.GetGUID()));
    }

    /// <summary>
    /// Shot down: no more walking, attacks or knockback; Update only checks HP for Act_Dead.
    /// </summary>
    public void StopAct()
    {
        StopAllCoroutines();
        eNowAct = eAct.Act_Wait;
    }

    // Use this for initialization
    void Start()
    {
        pMyInfo.SetAnime(ObjWood);
        pMyInfo.AniPlay("move");
        StartCoroutine(CheckHp());
    }

    // Update is called once per frame
    void Update()
    {
        if (!MainData.bIsGameRun)
        {
            pMyInfo.AniPlay("stop");
            return;
        }

        if(MainData.bIsGamePause)
        {
            pMyInfo.AniPlay("pause");
            return;
        }

        pMyInfo.AniPlay("check");

		// HP at or below zero overrides whatever state was set, so death wins over a pending
		// knockback.
		if(pMyInfo.GetHP() <= 0.0f)
        {
            eNowAct = eAct.Act_Dead;
        }
        if(eNowAct == eAct.Act_Walk)
        {
            M_Walking();
        }
        else if (eNowAct == eAct.Act_Attack)
        {
            // Switching to Act_Wait first keeps the attack coroutine from starting again on the
            // next frame.
            eNowAct = eAct.Act_Wait;
            StartCoroutine("M_WaitingAtk");
        }
        else if (eNowAct == eAct.Act_Back)
        {
            // A knockback cancels the attack cycle; GetIsRepel keeps a second knockback from
            // starting while one runs.
            StopCoroutine("M_WaitingAtk");
            StopCoroutine("M_WaitingTime");
            if (!pMyInfo.GetIsRepel())
            {
                pMyInfo.SetIsRepel(true);
                StartCoroutine("StartRepel");
                eNowAct = eAct.Act_Wait;
            }
        }
        else if (eNowAct == eAct.Act_Dead)
        {
            StopAllCoroutines();
            // A monster carrying Mod_Target ends the battle as a win: time slows, the goal is
            // marked, and EndRepel plays a last knockback before GameOver.
            if (gameObject.GetComponent<Mod_Target>() != null)
            {
                Time.timeScale = 0.5f;
                StaticPoint.pSet.PlaySoundOnce(StaticPoint.pSound_Battle.BossDead, 1f, 1f);
                StaticPoint.pStageData.GetGoal();
                StartCoroutine(EndRepel());
                return;
            }

            // Only kills credited to MyArmy or Hero count for achievements and grant the monster's
            // food value.
            if (pMyInfo.GetKillerTag() == "MyArmy" || pMyInfo.GetKillerTag() == "Hero")
            {
                StaticPoint.pSysMain.pAchieve.AddECount(pMyInfo.GetGUID());
                StaticPoint.pFoodCtrl.AddOwnFood(StaticPoint.pActor.GetActor(pMyInfo.GetGUID()).m_iFood);
            }
            
			StaticPoint.pObjData.DelMonserObj(this.gameObject);
	        StaticPoint.pObjCreater.CreateGhost(this.gameObject);
        }
    }

    /// <summary>
    /// Monster的主動走動
    /// </summary>
    private void M_Walking()
    {
        // Returns when GetIsStay is true, so the monster walks only while it reports false.
        if (pMyInfo.GetIsStay())
        {
            return;
        }
        // Reaching range sets Act_Attack, but the step below still runs this frame.
        if (CheckDis())
        {
            eNowAct = eAct.Act_Attack;
        }
        // A positive fM_MoveDis acts as a left limit: the monster stops moving once its x is at or
        // below it.
        if (MainData.fM_MoveDis > 0.0f)
        {
            if (gameObject.transform.localPosition.x <= MainData.fM_MoveDis)
            {
                return;
            }
        }
        transform.Translate(-pMyInfo.GetMoveSpeed(), 0f, 0f);
    }

    /// <summary>
    /// Monster的攻擊
    /// </summary>
    private void M_Attacking()
    {
		// Picks in order: the skill when one is set and off cooldown, then the normal attack id,
		// then a direct hit on a MyCastle target, then a direct hit on any target with ActorInfo;
		// each needs the target in range.
		if (pMyInfo.GetSkillID() > 0 && !bIsSkillCD && CheckDis())
        {
            bIsSkillCD = true;
            gameObject.GetComponent<AI_Skill>().SpellSkill(pMyInfo.GetGUID(), pMyInfo.GetAtkRange(), pMyInfo.GetAtkTarget(), pMyInfo.GetSkillID(), pMyInfo.GetAtk());
            float fSkillCD = DBFData.m_DBFSkill.GetCD(pMyInfo.GetSkillID());
            StartCoroutine(M_CDCount(fSkillCD));
        } 
		else if (pMyInfo.GetAtkID() > 0 && CheckDis()) 
		{
            gameObject.GetComponent<AI_Skill>().SpellSkill(pMyInfo.GetGUID(), pMyInfo.GetAtkRange(), pMyInfo.GetAtkTarget(), pMyInfo.GetAtkID(), pMyInfo.GetAtk());
        } 
        else if (pMyInfo.GetAtkTarget().tag == "MyCastle" && CheckDis())
        {
            pMyInfo.GetAtkTarget().GetComponent<AI_Castle>().HitMe(-pMyInfo.GetAtk(), null);
        }
        else if (CheckDis())
        {
            ActorInfo pTargetInfo = pMyInfo.GetAtkTarget().GetComponent<ActorInfo>();
            if (pTargetInfo)
            {
                pTargetInfo.HitMe(-pMyInfo.GetAtk(), 0, pMyInfo.GetGUID(), gameObject.tag);
            }
        }
    }

    private bool CheckDis()
    {
        if (!pMyInfo.GetAtkTarget())
        {
            return false;
        }
        float fDeltaX;
        // Only the x distance counts: at x 3.0, with the target at 1.8 and range 1.5, the gap of
        // 1.2 is in range.
        if (transform.localPosition.x >= pMyInfo.GetAtkTarget().transform.localPosition.x)
        {
            fDeltaX = transform.localPosition.x - pMyInfo.GetAtkTarget().transform.localPosition.x;
        }
        else
        {
            fDeltaX = pMyInfo.GetAtkTarget().transform.localPosition.x - transform.localPosition.x;
        }
        if (fDeltaX <= pMyInfo.GetAtkRange())
        {
            return true;
        }
        return false;
    }

    IEnumerator M_CDCount(float fCDTime)
    {
        yield return new WaitForSeconds(fCDTime);
        bIsSkillCD = false;
    }

    #region 普通Atk

    IEnumerator M_WaitingAtk()
    {
        pMyInfo.AniPlay("attack");
        // The cooldown is loaded from attack speed here and counted down in M_WaitingTime.
        pMyInfo.SetAtkCD(pMyInfo.GetAtkSpeed());
        // Waits until the attack animation ends or reaches its hit frame; while the target is out
        // of range the wait animation shows instead.
        while (pMyInfo.GetAnimeIsPlaying("attack") && !pMyInfo.GetIsAtkFrame())
        {
            if (!CheckDis())
            {
                pMyInfo.AniPlay("wait");
            }
            yield return new WaitForEndOfFrame();
        }
        // Damage lands only if the target is still in range at the hit frame.
        if (CheckDis())
        {
            M_Attacking();
        }
        StartCoroutine("M_WaitingTime");
    }

    IEnumerator M_WaitingTime()
    {
        bool bIsUp = true;
        float fPosY = gameObject.transform.localPosition.y;

        float fLastTime = 0;
        // Counts the cooldown down by the game time that passes each frame, and bobs the monster
        // within BASE_WAITRANGE unless it is staying; the saved height is restored afterwards.
        while (pMyInfo.GetAtkCD() > 0)
        {
            fLastTime = Time.time;
            yield return new WaitForEndOfFrame();
            pMyInfo.SetAtkCD(pMyInfo.GetAtkCD() - (Time.time - fLastTime));
            if (!pMyInfo.GetIsStay())
            {
                if (bIsUp)
                {
                    gameObject.transform.Translate(new Vector3(0f, GameDefine.BASE_WAITMOVE, 0f));
                }
                else
                {
                    gameObject.transform.Translate(new Vector3(0f, -GameDefine.BASE_WAITMOVE, 0f));
                }
                if (gameObject.transform.localPosition.y > fPosY + GameDefine.BASE_WAITRANGE)
                {
                    bIsUp = false;
                }
                else if (gameObject.transform.localPosition.y < fPosY - GameDefine.BASE_WAITRANGE)
                {
                    bIsUp = true;
                }
            } 
        }
        gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, fPosY, gameObject.transform.localPosition.z);
        if (CheckDis())
        {
            eNowAct = eAct.Act_Attack;
        }
        else
        {
            eNowAct = eAct.Act_Walk;
            pMyInfo.AniPlay("move");
        }
    }

    #endregion

    IEnumerator StartRepel()
    {        
        Vector3 StartPos = transform.localPosition;

        // Two phases: 0.65 units over 0.3 s, then 0.4 units over 0.17 s from where the first
        // ended, after which the monster walks again.
        int iRepelCount = 1;
        float fStartTime = Time.time;
        float fTotalTime = 0.3f;
        float fTotalDis = 0.65f;

        while (pMyInfo.GetIsRepel())
        {
            float fPastTime = Time.time - fStartTime;
            if (fPastTime >= fTotalTime && iRepelCount == 2)
            {
                eNowAct = eAct.Act_Walk;
                pMyInfo.AniPlay("move");
                pMyInfo.SetIsRepel(false);
                break;
            }
            if (fPastTime >= fTotalTime && iRepelCount == 1)
            {
                StartPos = transform.localPosition;
                fStartTime = Time.time;
                fTotalTime = 0.17f;
                fPastTime = Time.time - fStartTime;
                fTotalDis = 0.4f;
                iRepelCount++;
            }

            ToolKit.Repel(gameObject, StartPos, fTotalDis, fTotalTime, fPastTime);
            yield return new WaitForFixedUpdate();
        }
    }

    IEnumerator CheckHp()
    {
        // Two thresholds, each raising Act_Back once: with max HP 200, the first knockback comes
        // at 130 or less and the second at 70 or less.
        while (pMyInfo.GetHP() > pMyInfo.GetMAXHP() * 0.65)
        {
            yield return new WaitForEndOfFrame();
        }
        eNowAct = eAct.Act_Back;
        while (pMyInfo.GetHP() > pMyInfo.GetMAXHP() * 0.35)
        {
            yield return new WaitForEndOfFrame();
        }
        // Only a Mod_Target monster shows the stage's talk at the second threshold.
        if (gameObject.GetComponent<Mod_Target>() != null)
        {
            StaticPoint.pHelfControl.StartMonsterShow(pMyInfo.GetGUID(), DBFData.m_DBFStage.GetAnemiaTalkID(MainData.iNowStageID));
        }
        eNowAct = eAct.Act_Back;
        pMyInfo.Talk("curse", 2.0f);
    }

    IEnumerator EndRepel()
    {
        // Clearing bIsGameRun makes Update return early from the next frame, so the death branch
        // does not run again.
        MainData.bIsGameRun = false;
        Vector3 StartPos = transform.localPosition;

        // This replaces the 0.5 time scale set just before; Time.time is scaled, so the 0.3 s
        // knockback takes about 1 s of real time.
        Time.timeScale = 0.3f;
        float fStartTime = Time.time;
        float fTotalTime = 0.3f;
        float fTotalDis = 0.65f;

        pMyInfo.SetIsRepel(true);
        while (pMyInfo.GetIsRepel())
        {
            float fPastTime = Time.time - fStartTime;
            if (fPastTime >= fTotalTime)
            {
                pMyInfo.SetIsRepel(false);
            }
            ToolKit.Repel(gameObject, StartPos, fTotalDis, fTotalTime, fPastTime);
            yield return new WaitForFixedUpdate();
        }
        
        // After the knockback the monster leaves as a ghost, is passed to DelMonserObj, and the
        // battle ends as a win.
        StaticPoint.pObjCreater.CreateGhost(this.gameObject);
        StaticPoint.pObjData.DelMonserObj(this.gameObject);
        StaticPoint.pSysMain.GameOver(true);
    }
}
