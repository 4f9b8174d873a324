/*
 * Shows the stage 1 battle tips. IE_TipFood shows the food tip for 4 seconds, then the cost tip
 * for 3; Update shows the attack tip whenever an attack is affordable and ready. The first time
 * that tip hides after being shown, IE_TipAtkCD shows the cooldown tip for 5 seconds and then the
 * scroll tip for 8. Everything is removed once the game stops running.
 */
using UnityEngine;
using System.Collections;

public class P_TipStage01 : MonoBehaviour
{
    public GameObject pTipFood;
    public UILabel pSrcFood;

    public GameObject pTipCost;
    public UILabel pSrcCost;

    public GameObject pTipAttack;
    public UILabel pSrcAttack;

    public GameObject pTipAtkCD;
    public UILabel pSrcAtkCD;

    public GameObject pTipScroll;
    public UILabel pSrcScroll;

    /// <summary>
    /// IsTipAttack records that the attack tip has shown at least once; IsTipAtkCD makes the
    /// cooldown sequence start only once.
    /// </summary>
    bool IsTipAttack;
    bool IsTipAtkCD;

    // Use this for initialization
    void Start()
    {
        ToolKit.SetStrByID(314, pSrcFood);
        ToolKit.SetStrByID(334, pSrcCost);
        ToolKit.SetStrByID(307, pSrcAttack);
        ToolKit.SetStrByID(335, pSrcAtkCD);
        ToolKit.SetStrByID(308, pSrcScroll);

        pTipFood.SetActive(true);
        pTipCost.SetActive(false);
        pTipAttack.SetActive(false);
        pTipAtkCD.SetActive(false);
        pTipScroll.SetActive(false);

        StartCoroutine(IE_TipFood());
    }

    // Update is called once per frame
    void Update()
    {
        // While the cost or cooldown tip is up, the attack tip stays hidden so tips never overlap;
        // a food cost of zero never counts as affordable.
        if (pTipCost.activeSelf || pTipAtkCD.activeSelf)
        {
            pTipAttack.SetActive(false);
        }
        else if (StaticPoint.pUI_Manerger && StaticPoint.pUI_Manerger.GetCostFood() != 0 && StaticPoint.pFoodCtrl.iFood >= StaticPoint.pUI_Manerger.GetCostFood()
            && StaticPoint.pUI_Manerger.fAttackCD <= 0)
        {
            pTipAttack.SetActive(true);
            IsTipAttack = true;
        }
        else if (pTipAttack.activeSelf)
        {
            pTipAttack.SetActive(false);
        }


        // Example: the attack tip is up, then fAttackCD goes above zero or food drops below the
        // cost, so the tip hides and the cooldown sequence begins on that frame.
        if (IsTipAttack && !IsTipAtkCD && !pTipAttack.activeSelf)
        {
            StartCoroutine(IE_TipAtkCD());
            IsTipAtkCD = true;
        }
        // The scroll tip is hidden before the object is destroyed on the same frame.
        if (!MainData.bIsGameRun && pTipScroll.activeSelf)
        {
            pTipScroll.SetActive(false);
        }
        if (!MainData.bIsGameRun)
        {
            Destroy(gameObject);
        }
    }

    IEnumerator IE_TipFood()
    {
        yield return new WaitForSeconds(4f);
        pTipFood.SetActive(false);
        pTipCost.SetActive(true);
        yield return new WaitForSeconds(3f);
        pTipCost.SetActive(false);
    }

    IEnumerator IE_TipAtkCD()
    {
        pTipAtkCD.SetActive(true);
        yield return new WaitForSeconds(5f);
        pTipAtkCD.SetActive(false);
        pTipScroll.SetActive(true);
        yield return new WaitForSeconds(8f);
        pTipScroll.SetActive(false);
    }
}
