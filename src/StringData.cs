/*
 * Holds one text entry in two languages. cDBFString picks one of the two by Setting.m_Language.
 */
using LibUnity;

public class StringData {
    public string EngString;
    public string ChiString;

    public static object DBF_String(JsonData ccData) {
        return new StringData {
            EngString = (string)ccData.Get("EngString"),
            ChiString = (string)ccData.Get("ChiString")
        };
    }
}
