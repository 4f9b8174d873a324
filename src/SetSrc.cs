/*
 * Fills pSrc with string iSrcID at Start, for any label.
 */
using UnityEngine;

public class SetSrc : MonoBehaviour
{
    public int iSrcID;
    public UILabel pSrc;

    void Start()
    {
        ToolKit.SetStrByID(iSrcID, pSrc);
    }

}
