/*
 * Manages battle food. Awake registers the instance in StaticPoint. StartNew sets the stage's cap,
 * starting food and refill interval, and FixedUpdate then adds one food per interval up to the
 * cap. AddOwnFood clamps food at MaxFood and, in SaveMoney stages, starts the win sequence when
 * the cap is reached. AddFoodTo raises food step by step to a percentage of the cap.
 */
using System.Collections;
using UnityEngine;

public class Sys_FoodControl : MonoBehaviour {
    public int iFood;
    float fAddFoodTime;
    /// <summary>
    /// Stays false until StartNew runs, so no food is added before the stage is set up.
    /// </summary>
    bool bIsAdd;
    /// <summary>
    /// Set by SaveWinGame so that the win sequence starts only once.
    /// </summary>
    bool IsWin;

    public int MaxFood = GameDefine.BASE_MAXOWNFOOD;

    public static float TimeAddFood = 10f;

    private void Awake() {
        StaticPoint.pFoodCtrl = this;
        bIsAdd = false;
    }

    #region Physics

    void FixedUpdate() {
        //是否遊戲正在執行中
        if (!MainData.bIsGameRun) {
            return;
        }

        //是否光停止
        if (MainData.bIsGamePause) {
            return;
        }

        //確認開始增加
        if (!bIsAdd) {
            return;
        }

        //食糧補充時間到達
        if (fAddFoodTime > Time.time) {
            return;
        }

        //是否食糧已經存滿
        if (iFood < MaxFood) {
            //泳裝弓難度不增加食糧
            if (MainData.pDifficulty != eStageDifficulty.Iron)
            {
                AddOwnFood(1);
            }

            //確認不會爆滿
            if (iFood > MaxFood) {
                iFood = MaxFood;
            }

            float fAdd = TimeAddFood;
            if (StaticPoint.pSysMain.ItemBuff.ContainsKey(eWarItemType.ITEM_FoodSpeed)) {
                // A FoodSpeed buff is a percent cut: a 10 second interval with a buff of 20
                // becomes 10 - 2 = 8 seconds.
                fAdd -= fAdd * StaticPoint.pSysMain.ItemBuff[eWarItemType.ITEM_FoodSpeed] / 100f;
            }
            fAddFoodTime = Time.time + fAdd;
            return;
        }
    }

    #endregion

    public void StartNew() {
        MaxFood = ValueTool.GetMaxOwnFood();
        iFood = 0;
        TimeAddFood = ValueTool.GetTimeAddFood();

        // Later checks override earlier ones, so a SaveMoney stage's cap replaces a Challenge or
        // Iron cap.
        if (MainData.pDifficulty == eStageDifficulty.Challage) {
            MaxFood = StaticPoint.pStageData.m_C_iFood;
        }

        //泳裝弓
        if (MainData.pDifficulty == eStageDifficulty.Iron)
        {
            MaxFood = StaticPoint.pStageData.m_I_iFood;
            iFood = StaticPoint.pStageData.m_I_iFood;
        }

        if(StaticPoint.pStageData.m_iMod == (int)eStageMod.SaveMoney) {
            MaxFood = StaticPoint.pStageData.m_iModValue;
        }

        fAddFoodTime = Time.time + TimeAddFood;
        bIsAdd = true;
    }

    public void AddOwnFood(int iValue) {
        iFood += iValue;
        if (iFood > MaxFood) {
            iFood = MaxFood;
        }

        if(!IsWin) {
            if(StaticPoint.pStageData.m_iMod == (int)eStageMod.SaveMoney) {
                if(iFood >= MaxFood) {
                    StartCoroutine(SaveWinGame());
                }
            }
        }
    }

    public void StartAddFoodTo(int iValue) {
        StartCoroutine(AddFoodTo(iValue));
    }

    IEnumerator AddFoodTo(int iValue) {
        // Uses integer math: MaxFood 250 at 50 percent gives 125, and 33 percent of 10 gives 3.
        // One food is added per physics step until the target is reached.
        int iTarget = (MaxFood * iValue) / 100;
        while (iFood < iTarget) {
            yield return new WaitForFixedUpdate();
            AddOwnFood(1);
        }
    }

    IEnumerator SaveWinGame() {
        // Set before the wait, so AddOwnFood calls during the 1.2 second delay do not start a
        // second win.
        IsWin = true;
        StaticPoint.pObjData.SoldierAllTalk("ya", 5f);
        yield return new WaitForSeconds(1.2f);
        StaticPoint.pStageData.GetGoal();
        StaticPoint.pSysMain.GameOver(true);
    }
}
