/*
 * Mirrors the food controller's current food on a label and a slider, every frame while the game
 * runs and is not paused.
 */
using UnityEngine;

public class PB_TotalFood : MonoBehaviour {

    UISlider pSlider;
    public UILabel pLbTotalFood;

    // Use this for initialization
    void Start () {
        pSlider = gameObject.GetComponent<UISlider>();
        pLbTotalFood.text = string.Format("0");
    }
	
	// Update is called once per frame
	void Update () {
        if (!MainData.bIsGameRun) {
            return;
        }

        if (MainData.bIsGamePause) {
            return;
        }

        pLbTotalFood.text = string.Format("{0}", StaticPoint.pFoodCtrl.iFood);
        // The cast comes first so the ratio is not integer division: 30 of 120 food gives 0.25.
        pSlider.value = (float)(StaticPoint.pFoodCtrl.iFood) / StaticPoint.pFoodCtrl.MaxFood;
    }
}
