/*
 * Defines an empty click handler, so clicking this object has no effect.
 */
using UnityEngine;

public class UI_BgClick : MonoBehaviour {

    void OnClick() {
    }
}
