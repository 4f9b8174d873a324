/*
 * Fills the warning label with string 327 when the panel starts.
 */
using UnityEngine;

public class P_WarnNoFly : MonoBehaviour
{
    public UILabel pSrc;

    void Start()
    {
        ToolKit.SetStrByID(327, pSrc);
    }
}
