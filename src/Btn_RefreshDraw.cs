/*
 * Asks the shared draw-card page to start a new draw when clicked.
 */
using UnityEngine;

public class Btn_RefreshDraw : MonoBehaviour {

    private void OnClick() {
        StaticPoint.pDrawCard.NewDraw();
    }
}
