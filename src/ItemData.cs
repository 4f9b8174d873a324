/*
 * Turns one item row into an ItemData record, which the cDBFItem getters cast back from the table.
 */
using System;
using LibUnity;

public class ItemData {
    public int iNameID;
    public string sIcon;
    public int iDiamond;
    public int iCountLimit;
    public int iType;
    public int iValue;

    /// <summary>
    /// The keys CountLimit and Type have no i prefix, unlike the fields they fill.
    /// </summary>
    public static object DBF_Item(JsonData ccData) {
        return new ItemData {
            iNameID = (int)ccData.Get("iNameID"),
            sIcon = (string)ccData.Get("sIcon"),
            iDiamond = (int)ccData.Get("iDiamond"),
            iCountLimit = (int)ccData.Get("CountLimit"),
            iType = (int)ccData.Get("Type"),
            iValue = (int)ccData.Get("iValue")
        };
    }
}
