/*
 * Looks up text entries by ID and returns either the English text or the text for the current
 * language setting.
 */
using System;
using LibUnity;

public class cDBFString {
    private DBFBase StringDBF;

    public cDBFString() {
    }

    public void SetDBFBace(DBFBase pStringDBF) {
        this.StringDBF = pStringDBF;
    }

    public String GetEngSting(int iGUID) {
        StringData cData = (StringData)this.StringDBF.Get(iGUID);
        // A missing entry gives the text error instead of null.
        if (cData != null) {
            return cData.EngString;
        }
        return "error";
    }

    public String GetSting(int iGUID) {
        StringData cData = (StringData)this.StringDBF.Get(iGUID);
        // English is returned for en_us and Chinese for zh_tw. Any other language setting, or a
        // missing entry, gives Language error!!.
        if ((Setting.m_Language == LanguageType.en_us) && (cData != null)) {
            return cData.EngString;
        } else if ((Setting.m_Language == LanguageType.zh_tw) && (cData != null)) {
            return cData.ChiString;
        }
        return "Language error!!";
    }
}
