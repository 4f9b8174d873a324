/*
 * Sends the prepared war list into battle and runs the attack cooldown. The food sprite fills as a
 * progress bar until the button is enabled again.
 */
using System.Collections;
using UnityEngine;

public class UI_BtnAttack : MonoBehaviour {

    public UISprite ObjFood;
    public UILabel	pLbTime;
    public UIImageButton cAtkBtn;

    void OnClick() {
        // The click is counted before the checks, so clicks that send nothing still count.
        StaticPoint.pSysMain.pAchieve.iAtkBtnClick++;
        if (StaticPoint.pUI_Manerger.GetListMax() == 0) return;
        if (!StaticPoint.pUI_Manerger.CanAttack()) return ;

		 //deliver units
        StaticPoint.pUI_Manerger.BeAttack();
		StaticPoint.pSoldierCreater.StartCreate();
        cAtkBtn.isEnabled = false;
        StaticPoint.pUI_Manerger.StartAtkCD();
        StartCoroutine(RefreshAtkCD());
    }
    IEnumerator RefreshAtkCD() {
        float fTotalCD = StaticPoint.pUI_Manerger.fAttackCD;
        float fLastTime = 0f;
        // Each frame subtracts the elapsed time from the shared fAttackCD. With a 5 second total
        // and 3 seconds left, the fill is 1 - 3/5 = 0.4.
        while (!cAtkBtn.isEnabled) {
            fLastTime = Time.time;
            yield return new WaitForEndOfFrame();
            StaticPoint.pUI_Manerger.fAttackCD -= Time.time - fLastTime;
            if (StaticPoint.pUI_Manerger.fAttackCD <= 0f) {
                cAtkBtn.isEnabled = true;
				StaticPoint.pUI_Manerger.fAttackCD = 0f;
				ObjFood.fillAmount = 1f;
            }
            else {
				ObjFood.fillAmount = 1f - StaticPoint.pUI_Manerger.fAttackCD / fTotalCD;
            }            
        }
    }
}
