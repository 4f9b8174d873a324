/*
 * Opens the ranking board, then destroys this component (not its GameObject) so later clicks do
 * nothing.
 */
using UnityEngine;

public class Btn_SwitchBoard : MonoBehaviour {
   
    void OnClick() {
        StaticPoint.pStageScore.OpenRank();
        Destroy(this);
    }
}
