/*
 * Names the icon sprite "i" plus the icon id plus 200 in three digits (1 gives "i201"), and fades
 * the icon and its background together.
 */
using UnityEngine;

public class G_CastleSkillIcon : MonoBehaviour {
	public UISprite				pSIcon;
	public UISprite		 		pSBg;
	public void SetIcon(int iIconID)
	{
		string sIconName = string.Format("i{0:000}",iIconID+200);
		pSIcon.spriteName = sIconName;
	}
	public void SetMyAlpha(float fAlpha)
	{
		pSIcon.alpha = fAlpha;
		pSBg.alpha = fAlpha;
	}
}
