/*
 * Opens the game's Facebook fan page in the device browser when clicked.
 */
using UnityEngine;

public class Btn_FBFan : MonoBehaviour {

    private void OnClick() {
        Application.OpenURL("https://www.facebook.com/SummonTower");
    }
}
