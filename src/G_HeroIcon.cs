/*
 * Shows a hero's icon and a background based on the player's quality for that hero, or on quality
 * 0 if the player doesn't own it.
 */
using UnityEngine;

public class G_HeroIcon : MonoBehaviour {

	public int iGUID;
	
	public UISprite Icon;
	
	public UISprite IconBg;
	
	public void Refresh(int iHeroID)
	{
		iGUID = iHeroID;
		Icon.spriteName = DBFData.m_DBFHero.GetIcon(iHeroID);
		if(PlayerData.HeroInfo.ContainsKey(iHeroID))
			IconBg.spriteName = ToolKit.GetHeroIconBgName(iHeroID,PlayerData.HeroInfo[iHeroID].m_iQuality);
		else
			IconBg.spriteName = ToolKit.GetHeroIconBgName(iHeroID,0);
	}
}
