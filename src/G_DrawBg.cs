/*
 * Skins the draw animation for a level and plays it. The background and every light sprite take
 * names chosen from the level bands 2–3, 4–6, 7–9 and 10 and up.
 */
using UnityEngine;

public class G_DrawBg : MonoBehaviour {
	public Animation pAni;
	public UISprite S_Bg;
	public UISprite[] S_Light;

	public void PlayDrawBg(int iLv)
	{
		S_Bg.spriteName=GetDrawBgName(iLv);
		for (int i=0; i<S_Light.Length; i++) {
			S_Light[i].spriteName=GetLightName(iLv);
		}

		pAni.Play();
	}

	string GetDrawBgName(int iLv)
	{
		if( iLv>=2 && iLv<=3 ){
			return "ui_atlas_main_bg05";
		}else if( iLv>=4 && iLv<=6 ){
			return "ui_atlas_main_bg04";
		}else if( iLv>=7 && iLv<=9 ){
			return "ui_atlas_main_bg03";
		}else if( iLv>=10 ){
			return "ui_atlas_main_bg02";
		}

		// Levels below 2 fall through to this background.
		return "ui_atlas_main_bg06";
	}

	string GetLightName(int iLv)
	{
		if( iLv>=2 && iLv<=3 ){
			return "ui_atlas_lottery_03";
		}else if( iLv>=4 && iLv<=6 ){
			return "ui_atlas_lottery_04";
		}else if( iLv>=7 && iLv<=9 ){
			return "ui_atlas_lottery_05";
		}

		// The light has no 10-and-up band, so those levels share this fallback with levels below
		// 2.
		return "ui_atlas_lottery_02";
	}
}
