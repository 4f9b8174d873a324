/*
 * Closes the double-reward offer without buying. It hides its panel and the black backdrop, clears
 * the pause flag and restarts the war.
 */
using UnityEngine;

public class Btn_CloseDouble : MonoBehaviour {

    public GameObject Black;

    public UILabel Lb_Cancel;

    // Use this for initialization
    void Start () {
        ToolKit.SetStrByID(9, Lb_Cancel);
    }

    void OnClick() {
        gameObject.transform.parent.gameObject.SetActive(false);
        Black.SetActive(false);

        MainData.bIsGamePause = false;
        StaticPoint.pSysMain.StartWar();
    }
}
