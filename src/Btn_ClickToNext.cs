/*
 * Advances the novice tutorial through CheckNovice, then destroys the button's own object.
 */
using UnityEngine;

public class Btn_ClickToNext : MonoBehaviour
{
    void OnClick()
    {
        StaticPoint.pTeach.CheckNovice();
        Destroy(gameObject);
    }
}
