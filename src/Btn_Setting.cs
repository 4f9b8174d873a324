/*
 * Opens the settings panel from its prefab when clicked.
 */
using UnityEngine;

public class Btn_Setting : MonoBehaviour {

    private void OnClick() {
        StaticPoint.pUITool.CreatePanel("Ui/Prefab/P_Setting");
    }
}
