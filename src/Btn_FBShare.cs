/*
 * Posts a feed story for the current stage and score through FB.Feed, then reports the result with
 * a tip.
 */
using UnityEngine;

public class Btn_FBShare : MonoBehaviour {

    void OnClick() {
        string RedirectURL = string.Empty;
        // Traditional Chinese players get one install page; every other language gets the second
        // one.
        if (Setting.m_Language == LanguageType.zh_tw)
        {
            RedirectURL = "http://game.example/install/";
        }
        else {
            RedirectURL = "http://game.example/install_en/";
        }

        FB.Feed(toId: FB.UserId,
         link: RedirectURL,
         linkName: DBFData.m_DBFString.GetSting(574),
         linkCaption: DBFData.m_DBFString.GetSting(575),
         linkDescription: string.Format(DBFData.m_DBFString.GetSting(576), MainData.iNowStageID, StaticPoint.pStageData.NewScore.Score),
         picture: "http://patch.example/image/st_icon_mid.png",
         mediaSource: string.Empty,
         actionName: string.Empty,
         actionLink: string.Empty,
         reference: string.Empty,
         properties: null,
         callback: LogCallback);
        
        //http://developers.facebook.com/docs/reference/dialogs/feed/
    }

    /// <summary>
    /// An error shows tip 158. On success the button is disabled so the same result cannot be
    /// posted again, then tip 155 shows.
    /// </summary>
    private void LogCallback(FBResult result) {
        if(result.Error != null) {
            StaticPoint.pTip.TipStrID(158);
            return;
        }

        gameObject.GetComponent<UIButton>().isEnabled = false;
        StaticPoint.pTip.TipStrID(155);
    }
}
