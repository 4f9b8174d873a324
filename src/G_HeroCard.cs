/*
 * Fills a hero card from a hero ID, quality, level and total experience. RefreshInfo sets the
 * background sprites, the attack-range and movement icons, the name, the level and experience text
 * and bar, and the HP and attack values. It then stops both card animations. Start sets the static
 * captions and hides the light sprite.
 */
using UnityEngine;

public class G_HeroCard : MonoBehaviour {

	public int iGUID;
	
	public UILabel Lb_NameValue;
	
	public UILabel Lb_Lv;
	public UILabel Lb_LvValue;
	
	public UILabel Lb_Atk;
	public UILabel Lb_AtkValue;
	
	public UILabel Lb_Exp;
	public UILabel Lb_ExpValue;
	
	public UILabel Lb_Hp;
	public UILabel Lb_HpValue;
	
	public GameObject S_Hero2D;
	
	public GameObject S_Icon_AtkRange;
	
	public GameObject S_Icon_Air;
	public GameObject S_Icon_Land;
	public GameObject S_Icon_Fly;
	
	public GameObject S_Bg_Card_DragonHead;
	public GameObject S_Bg_CardBg;
	public UISprite S_Bg_HeroBg;
	public UISlider Pb_EXP;
	
	public UISprite pS_Light;
	
	public Animation pAni_Rotation;
	
	public Animation pAni_Light;
	
	
	// Use this for initialization
	void Start () {
	
		pS_Light.alpha = 0;
		
		ToolKit.SetStrByID(23,Lb_Hp);
		ToolKit.SetStrByID(24,Lb_Atk);
		ToolKit.SetStrByID(580,Lb_Exp);
		ToolKit.SetStrByID(46,Lb_Lv);
	}
	
	public void RefreshInfo(int iHero, int iQuality, int iLevel, int iExp)
	{
		iGUID = iHero;
		// Sprite names use quality minus one with two digits, so quality 3 gives
		// "ui_card_background_02".
		S_Bg_CardBg.GetComponent<UISprite>().spriteName = string.Format("ui_card_background_{0:00}",iQuality - 1);
		S_Bg_Card_DragonHead.GetComponent<UISprite>().spriteName = string.Format("ui_card_background_{0:00}_1",iQuality - 1);

		// An attack range above 1.5 picks the ranged icon; 1.5 or less picks the melee icon.
		if (DBFData.m_DBFHero.GetAtkRange(iGUID) > 1.5)
		{
			S_Icon_AtkRange.GetComponent<UISprite>().spriteName = "ui_card_range";
		}else{
			S_Icon_AtkRange.GetComponent<UISprite>().spriteName = "ui_card_attack";
		}
		
		S_Hero2D.GetComponent<UISprite>().spriteName = DBFData.m_DBFHero.GetHelf(iGUID);
		
		SetHeroBg(iQuality);
		
		ToolKit.SetStrByID(DBFData.m_DBFHero.GetObjNameID(iGUID),Lb_NameValue.GetComponent<UILabel>());
		
		// The level cap is quality times MAX_HEROLV and is shown as "level/cap".
		Lb_LvValue.text = string.Format("{0}/{1}",iLevel,iQuality * GameDefine.MAX_HEROLV);
		// Experience already earned inside the current level: total experience minus the threshold
		// for this level.
		int iTmp = iExp - DBFData.m_DBFHeroLv.GetLvExp(iLevel);
		
		// At level 60 or at this quality's cap, the next threshold is shown as "----" and the bar
		// is left empty.
		if(iLevel == 60 || iLevel == iQuality * GameDefine.MAX_HEROLV)
		{
			Lb_ExpValue.text = string.Format("{0}/----",iTmp);
			Pb_EXP.value = 0;
		}else{
			
			Lb_ExpValue.GetComponent<UILabel>().text = string.Format("{0}/{1}",iTmp,DBFData.m_DBFHeroLv.GetNextLvExp(iLevel));
			// The bar fills in proportion to the next level's requirement; 50 of 200 gives 0.25.
			Pb_EXP.value = (float)iTmp / (float)(DBFData.m_DBFHeroLv.GetNextLvExp(iLevel));
		}
		Lb_HpValue.text = string.Format("{0}",ValueTool.HeroHp(iGUID,iLevel));
		Lb_AtkValue.text = string.Format("{0}",ValueTool.HeroAtk(iGUID, iLevel));
		
		// Each capability icon is white when the hero has the capability and tinted with
		// GameDefine.IconColor when it doesn't.
		S_Icon_Fly.GetComponent<UISprite>().color = DBFData.m_DBFHero.GetIsFly(iGUID)?Color.white:GameDefine.IconColor;
		S_Icon_Land.GetComponent<UISprite>().color = DBFData.m_DBFHero.GetAtkGround(iGUID)?Color.white:GameDefine.IconColor;
		S_Icon_Air.GetComponent<UISprite>().color = DBFData.m_DBFHero.GetAtkFly(iGUID)?Color.white:GameDefine.IconColor;
		
		pAni_Rotation.Stop();
		pAni_Light.Stop();
	}
	
	/// <summary>
	/// Quality 1 hides the extra background. Qualities 2 to 12 cycle through three sprites, so 2, 3
	/// and 6 give the first, second and third. Any other value keeps the object active and leaves
	/// its sprite unchanged.
	/// </summary>
	void SetHeroBg(int iQuelity)
	{		
		S_Bg_HeroBg.gameObject.SetActive(true);
		if (iQuelity == 1)
		{
			S_Bg_HeroBg.gameObject.SetActive(false);
		}else if (iQuelity == 2 || iQuelity == 4 || iQuelity == 7 || iQuelity == 10)
		{
			S_Bg_HeroBg.spriteName = "ui_card_background";
		}else if (iQuelity == 3 || iQuelity == 5 || iQuelity == 8 || iQuelity == 11)
		{
			S_Bg_HeroBg.spriteName = "ui_card_background_2";
		}else if (iQuelity == 6 || iQuelity == 9 || iQuelity == 12)
		{
			S_Bg_HeroBg.spriteName = "ui_card_background_3";
		}
	}
}
