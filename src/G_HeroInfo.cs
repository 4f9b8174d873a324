/*
 * Shows a hero's detail panel. Start sets the fixed captions. Refresh fills in the skill and
 * defence text, bands the raw stats into localized words, shows the skill icon, and tells the
 * check button whether the hero can be upgraded right now.
 */
using UnityEngine;

public class G_HeroInfo : MonoBehaviour {
	
	public UILabel LbSkill;
	public UILabel LbSkillSrc;
	
	public UILabel LbDef;
	public UILabel LbDefSrc;
	
	public UISprite SSkill;
	
	public UILabel[] LbInfo = new UILabel[5];	//基础信息
	public UILabel[] LbValue = new UILabel[5];
	
	public UI_BtnArmyListCheck pBtnCheck;
	// Use this for initialization
	void Start () {
		ToolKit.SetStrByID(279,LbSkill);
		ToolKit.SetStrByID(280,LbDef);
		
		ToolKit.SetStrByID(30,LbInfo[0]);
		ToolKit.SetStrByID(29,LbInfo[1]);
		ToolKit.SetStrByID(261,LbInfo[2]);
		ToolKit.SetStrByID(262,LbInfo[3]);
		ToolKit.SetStrByID(278,LbInfo[4]);
	}
	
	public void Refresh(int iHero)
	{
		ToolKit.SetStrByID(DBFData.m_DBFHero.GetSkillSrc(iHero),LbSkillSrc);
		ToolKit.SetStrByID(DBFData.m_DBFHero.GetDefSrc(iHero),LbDefSrc);
		
		// Attack speed falls into three bands: up to 1.2, 2.0 and above, and anything in between,
		// so 1.5 falls in the middle band.
		if(DBFData.m_DBFHero.GetAtkSpeed(iHero) <= 1.2)
		{
			ToolKit.SetStrByID(263,LbValue[0]);
		}else if(DBFData.m_DBFHero.GetAtkSpeed(iHero) >= 2.0f)
		{
			ToolKit.SetStrByID(265,LbValue[0]);
		}else{
			ToolKit.SetStrByID(264,LbValue[0]);
		}

		// A range below 2.0 picks one string and 2.0 or more picks the other.
		if(DBFData.m_DBFHero.GetAtkRange(iHero) < 2.0f)
		{
			ToolKit.SetStrByID(266,LbValue[1]);
		}else{
			ToolKit.SetStrByID(267,LbValue[1]);
		}
		
		ToolKit.SetStrByStr(string.Format("{0}",DBFData.m_DBFHero.GetMoveSpeed(iHero)),LbValue[2]);
		
		// An area range of 1 or less picks string 269 and anything larger picks 268.
		if(DBFData.m_DBFHero.GetAERange(iHero) <= 1)
		{
			ToolKit.SetStrByID(269,LbValue[3]);
		}else{
			ToolKit.SetStrByID(268,LbValue[3]);
		}
		
		ToolKit.SetStrByStr(string.Format("{0}",ValueTool.GetHeroCD(DBFData.m_DBFHero.GetHeroCD(iHero))),LbValue[4]);
		
		SSkill.spriteName = DBFData.m_DBFSkill.GetIcon(DBFData.m_DBFHero.GetSkillID(iHero));
		
		pBtnCheck.iGUID = iHero;
		// The button's selected state shows whether the next quality upgrade is affordable.
		pBtnCheck.bSelect = CanIncrease(iHero);
		pBtnCheck.RefreshBg();
	}
	
	/// <summary>
	/// Returns true only when the player owns the hero, its quality is below MAX_HEROQUELITY, and
	/// the bag holds at least the next quality's count of every one of its MAX_POWERITEM items. The
	/// same count applies to each item slot.
	/// </summary>
	bool CanIncrease(int iHero)
	{
		if(!PlayerData.HeroInfo.ContainsKey(iHero) || PlayerData.HeroInfo[iHero].m_iQuality >= GameDefine.MAX_HEROQUELITY)
			return false;
		
		int iCount = DBFData.m_DBFPowerUp.GetCount(PlayerData.HeroInfo[iHero].m_iQuality + 1);
		
		for(int i=0;i<GameDefine.MAX_POWERITEM;i++)
		{
			int iItemID = DBFData.m_DBFPowerUp.GetItemID(PlayerData.HeroInfo[iHero].m_iQuality + 1,i);
			
			if(!PlayerData.ItemBag.ContainsKey(iItemID) || PlayerData.ItemBag[iItemID] < iCount)
				return false;
		}
		return true;
	}
}
