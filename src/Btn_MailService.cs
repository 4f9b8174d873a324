/*
 * Opens a mail draft to support whose body holds the player's email and invite code.
 */
using UnityEngine;
using System.Text;

public class Btn_MailService : MonoBehaviour {

    private void OnClick() {
        OnMail();
    }

    void OnMail() {
        string subject = WWW.EscapeURL(DBFData.m_DBFString.GetSting(571),
                                             Encoding.UTF8);

        string body;
        string url;
        string szTemp = string.Empty;

        szTemp += DBFData.m_DBFString.GetSting(569) + "  " + PlayerData.m_FBData.email + "\n";
        szTemp += DBFData.m_DBFString.GetSting(570) + "  " + PlayerData.strInvite;

        // EscapeURL writes spaces as '+' and escapes any literal '+', so every '+' left stands for
        // a space; mail clients expect %20, hence the two replacements.
        body = WWW.EscapeURL(szTemp, Encoding.UTF8);
        url = "mailto:service@support.example?subject=" + subject + "&body=" + body;
        string httpUrl = url.Replace(" ", "%20");
        httpUrl = httpUrl.Replace("+", "%20");
        Application.OpenURL(httpUrl);
    }
}
