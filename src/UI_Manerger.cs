/*
 * Battle HUD controller. It holds the queue of soldiers about to be sent, by GUID, and tracks
 * their total cost against list capacity and their food cost. It shows the food cost in red when
 * the player lacks food, opens the settings panel on Escape, and runs the countdowns for
 * time-defend stages and timed challenge attacks. InitData builds the buttons once, and StartNew
 * resets the queue, timers and hero buttons for a round. Update does nothing while the game is
 * stopped or paused.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_Manerger : MonoBehaviour
{
    public GameObject ObjScrollScreen;
    public GameObject ObjAttack;
    public GameObject ObjClear;

    public UI_BtnHero Btn_MyHero;       // 我的英雄
    public UI_BtnHero Btn_FriHero;      // 夥伴英雄

    public UILabel pLbCost;

    public UILabel pLbDefendTime;       // 守備剩餘時間
    public UIImageButton pAtkBtn;       // 攻擊按鈕
    public UILabel pLbTest;

    public float   fDefendTime;         // 守備剩餘時間
    public float   fAtkTime;

    public float fAttackCD = 0;        // 攻擊冷卻時間

    /// <summary>
    /// Sum of m_iCost over queued units. AddItem rejects any unit that would take it past
    /// GetListCount.
    /// </summary>
    private int iWarCostCount;          // 戰鬥隊伍成本
    private int iCostFood; 

    /// <summary>
    /// Order matters: DelItem removes by position, and that position is the BtnIndex the war-list
    /// slots store.
    /// </summary>
    private List<int> m_ObjWarList = new List<int>();         // 即將要上場的兵List，存放內容物是單一兵種的GUID

    private void Awake()
    {
        StaticPoint.pUI_Manerger = this;
    }

    void Update()
    {
        if (!MainData.bIsGameRun)
        {
            return;
        }

        if (MainData.bIsGamePause)
        {
            return;
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!MainData.bIsGamePause)
            {
                //遊戲設定
                GameObject pObjUI;
                pObjUI = StaticPoint.pUITool.CreatePanel("Ui/Prefab/P_FightSetting");
                if (pObjUI)
                {
                    pObjUI.GetComponent<P_FightSetting>().OpenPage();
                }
            }
        }

        string sFood = string.Format("{0}", iCostFood);
        pLbCost.text = sFood;
         
        // Red warns that sending the queue costs more food than the player has; CanAttack uses the
        // same test.
        if (iCostFood > StaticPoint.pFoodCtrl.iFood)
        {
            pLbCost.color = Color.red;
        }
        else
        {
            pLbCost.color = Color.white;
        }
    }


    public void InitData()
    {
        StopAllCoroutines();
        // The war-list slots and soldier buttons must exist before StartNew's RefreshWarList fills
        // them.
        StaticPoint.pBtnWarList.CreateWarList();
        StaticPoint.pBtnSoldier.CreateBtnSoldier();


        // HeroInfo is looked up only for a positive ID; otherwise the button gets a null hero.
        Btn_MyHero.SetHeroBtn(MainData.iMyHeroID, MainData.iMyHeroID > 0 ? PlayerData.HeroInfo[MainData.iMyHeroID] : null);
        Btn_FriHero.SetHeroBtn(MainData.iFriHeroID, MainData.FriendHero);
       
        pLbDefendTime.gameObject.SetActive(false);
    }


    public void StartNew()
    {
        ClearList();
        StaticPoint.pBtnWarList.RefreshWarList();
        // The attack timer is loaded only in Challenge. A time-defend stage takes priority, and
        // the attack countdown runs only when some time was loaded.
        if(MainData.pDifficulty == eStageDifficulty.Challage)
        {
            fAtkTime = StaticPoint.pStageData.m_C_iTime;
        }

        if(StaticPoint.pStageData.m_iMod == (int)eStageMod.TimeDefend)
        {
            fDefendTime = StaticPoint.pStageData.m_iModValue;
            StartCountDefTime();
        }
        else if (MainData.pDifficulty == eStageDifficulty.Challage && fAtkTime > 0)
        {
            StartCountAtkTime();
        }

        fAttackCD = 0;
        iWarCostCount = 0;
        iCostFood = 0;

        Btn_MyHero.InitData();
        Btn_FriHero.InitData();
    }

    public void AddItem(int iGUID)
    {
        // A unit whose cost would push the total past capacity is dropped without notice. With
        // capacity 6 and 5 used, a cost-2 unit is rejected.
        if(iWarCostCount + StaticPoint.pActor.GetActor(iGUID).m_iCost > ValueTool.GetListCount())
        {
            return;
        }

        iWarCostCount += StaticPoint.pActor.GetActor(iGUID).m_iCost;
        iCostFood += StaticPoint.pActor.GetActor(iGUID).m_iFood;

        m_ObjWarList.Add(iGUID);
    }

    /// <summary>
    /// BtnIndex is a queue position, so later units shift down by one after a removal.
    /// RefreshWarList restamps the slots with the new positions.
    /// </summary>
    public void DelItem(int BtnIndex)
    {
        iWarCostCount -= StaticPoint.pActor.GetActor(m_ObjWarList[BtnIndex]).m_iCost;
        iCostFood -= StaticPoint.pActor.GetActor(m_ObjWarList[BtnIndex]).m_iFood;
        m_ObjWarList.RemoveAt(BtnIndex);
    }

    public int GetItem(int index)
    {
        return m_ObjWarList[index];
    }

    public bool IsFull()
    {
        // The list counts as full only at exactly the capacity.
        if (iWarCostCount == ValueTool.GetListCount())
            return true;
        else
            return false;
    }

    public void ClearList()
    {
        m_ObjWarList.Clear();

        iWarCostCount   = 0;
        iCostFood       = 0;
    }

    public int GetListMax()
    {
        return m_ObjWarList.Count;
    }

    public int NowIndex()
    {
        return iWarCostCount;
    }

    public void StartAtkCD()
    {
        // The cooldown grows linearly with queued cost and is scaled by GetAtkCD. Cost 4 gives
        // (BASE_ATTACKCD + 4 × WARCOSTATKCD) × GetAtkCD().
        fAttackCD =(GameDefine.BASE_ATTACKCD + GameDefine.WARCOSTATKCD * iWarCostCount) * ValueTool.GetAtkCD();
    }

    public bool CanAttack()
    {
        if (iCostFood > StaticPoint.pFoodCtrl.iFood)
        {
            return false;
        }
        return true;
    }

    public int GetCostFood()
    {
        return iCostFood;
    }

    public void BeAttack()
    {
        // Food is spent by adding the negative of the queue's food cost.
        StaticPoint.pFoodCtrl.AddOwnFood(-iCostFood);
    }

    public bool GetSummoning()
    {
        // True while either hero button holds a summoned hero object.
        if(Btn_MyHero.ObjHero || Btn_FriHero.ObjHero)
        {
            return true;
        }

        return false;
    }

    public void ClearHeroCD()
    {
        if (Btn_MyHero.fHeroCD > 0)
        {
            Btn_MyHero.fHeroCD = 0;
        }
        if (Btn_FriHero.fHeroCD > 0)
        {
            Btn_FriHero.fHeroCD = 0;
        }
    }

    public void StartCountDefTime()
    {
        // Stopping first ensures a restart never leaves two countdowns running. The string form is
        // needed because StopCoroutine by name only stops coroutines started by name.
        StopCoroutine("CountDefendTime");
        StartCoroutine("CountDefendTime");
    }

    public void StartCountAtkTime()
    {
        StopCoroutine("CountAtkTime");
        StartCoroutine("CountAtkTime");
    }

    IEnumerator CountDefendTime()
    {
        // 播放計時姿態
        StaticPoint.pUI_Manerger.pLbDefendTime.gameObject.SetActive(true);

        // The loop runs while the time is 0 or more. At 0 it shows 0:00, then triggers the win
        // after 2 s, and exits only after the next decrement to -1. While paused it yields every
        // frame without counting.
        while (MainData.bIsGameRun && fDefendTime >= 0)
        {
            if (MainData.bIsGamePause)
            {
                yield return new WaitForEndOfFrame();
            }
            else
            {
                // Minutes are floored and seconds use a modulo on the float, so 75 shows as 1:15.
                pLbDefendTime.text = string.Format("{0:0}:{1:00}", Mathf.Floor(fDefendTime / 60), (fDefendTime % 60));

                if (StaticPoint.pStageData.m_iMod == (int)eStageMod.TimeDefend && fDefendTime <= 0)
                {
                    StaticPoint.pObjData.MonserAllTalk("!", 5);
                    yield return new WaitForSeconds(2);
                    StaticPoint.pStageData.GetGoal();
                    StaticPoint.pSysMain.GameOver(true);
                }

                yield return new WaitForSeconds(1);
                fDefendTime -= 1;

                if(fDefendTime > 0 && fDefendTime <= 10)
                {
                    StaticPoint.pSet.PlaySoundOnce(StaticPoint.pSound_Battle.TimeCount, 1f, 1f);
                }

                // In the last ten seconds the spawner's DefCreate runs once per tick, including at
                // and after zero.
                if( fDefendTime <= 10 )
                {
                    StaticPoint.pSoldierCreater.DefCreate();
                }
                
            }
        }
    }

    IEnumerator CountAtkTime()
    {
        // 播放計時姿態
        StaticPoint.pUI_Manerger.pLbDefendTime.gameObject.SetActive(true);

        while (MainData.bIsGameRun && fAtkTime >= 0)
        {
            if (MainData.bIsGamePause)
            {
                yield return new WaitForEndOfFrame();
            }
            else
            {
                // Minutes are padded to two digits here, unlike in the defend timer: 75 shows as
                // 01:15.
                pLbDefendTime.text = string.Format("{0:00}:{1:00}", Mathf.Floor(fAtkTime / 60), (fAtkTime % 60));

                // A challenge timeout ends the game as a loss with the end buttons shown. The loop
                // then decrements to -1 and exits.
                if (MainData.pDifficulty == eStageDifficulty.Challage && fAtkTime <= 0)
                {
                    StaticPoint.pEndShow.bShowBtn = true;
                    StaticPoint.pSysMain.GameOver(false);
                }

                yield return new WaitForSeconds(1);
                fAtkTime -= 1;

                if (fAtkTime > 0 && fAtkTime <= 10)
                {
                    StaticPoint.pSet.PlaySoundOnce(StaticPoint.pSound_Battle.TimeCount, 1f, 1f);
                }
            }
        }


    }
}
