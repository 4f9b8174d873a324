/*
 * Reads item rows by GUID and returns one ItemData field per getter. The table must be set through
 * SetDBFBace first.
 */
using System;
using LibUnity;

public class cDBFItem {
    /// <summary>
    /// Unlike most of the readers, this field is public, so callers can also reach the table
    /// directly.
    /// </summary>
    public DBFBase ItemDBF;

    public cDBFItem() {
    }

    public void SetDBFBace(DBFBase pItemDBF) {
        this.ItemDBF = pItemDBF;
    }

    public int GetNameID(int GUID) {
        ItemData cData = (ItemData)this.ItemDBF.Get(GUID);
        return cData.iNameID;
    }

    public String GetIcon(int GUID) {
        ItemData cData = (ItemData)this.ItemDBF.Get(GUID);
        return cData.sIcon;
    }

    public int GetDiamond(int GUID) {
        ItemData cData = (ItemData)this.ItemDBF.Get(GUID);
        return cData.iDiamond;
    }

    public int GetCountLimit(int GUID) {
        ItemData cData = (ItemData)this.ItemDBF.Get(GUID);
        return cData.iCountLimit;
    }

    /// <summary>
    /// This has the same name as object.GetType, but because it takes a GUID it is an overload.
    /// GetType() with no argument still returns the runtime type.
    /// </summary>
    public int GetType(int GUID) {
        ItemData cData = (ItemData)this.ItemDBF.Get(GUID);
        return cData.iType;
    }

    public int GetValue(int GUID) {
        ItemData cData = (ItemData)this.ItemDBF.Get(GUID);
        return cData.iValue;
    }
}
