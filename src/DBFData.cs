/*
 * Loads each game data table as JSON text from Resources/DBF when Awake runs. Each table is added
 * to one shared DBF store under a table name, together with a definition from a matching data
 * class. The same table is then fetched back by name and handed to its static accessor. The Stage
 * accessor takes both the stage table and the talk table, and the Skill accessor takes both the
 * skill table and the buff table. Because the accessors are static, code such as the settings
 * buttons that reads string rows depends on this Awake having run first.
 */
using UnityEngine;
using System;
using LibUnity;

public class DBFData : MonoBehaviour {
	#region Declaration
	/// <summary>
	/// Shared store that every table is added to and then fetched back from by name.
	/// </summary>
	public static DBF	DBF_Data = new DBF();

	/// <summary>
	/// These are created when the type loads, so other scripts can hold them before Awake gives
	/// them data.
	/// </summary>
	public static cDBFString	m_DBFString 	= new cDBFString();
	public static cDBFHero		m_DBFHero		= new cDBFHero();
	public static cDBFMonster	m_DBFMonster	= new cDBFMonster();
	public static cDBFSoldier	m_DBFSoldier	= new cDBFSoldier();
	public static cDBFStage		m_DBFStage		= new cDBFStage();
	public static cDBFSkill		m_DBFSkill		= new cDBFSkill();
	public static cDBFPowerUp	m_DBFPowerUp	= new cDBFPowerUp();
	public static cDBFHeroLv	m_DBFHeroLv		= new cDBFHeroLv();
	public static cDBFTelent	m_DBFTelent		= new cDBFTelent();
	public static cDBFItem		m_DBFItem		= new cDBFItem();
	#endregion
	
	// Use this for initialization
	public void Awake () {
		TextAsset	pStringAsset;
		// Resources.Load returns null for a missing path, and the as cast gives null for an asset
		// that is not text; in either case the .text read below throws.
		pStringAsset = Resources.Load ("DBF/String") as TextAsset;
		TextAsset	pHeroAsset;
		pHeroAsset = Resources.Load ("DBF/Hero") as TextAsset;
		TextAsset	pSoldierAsset;
		pSoldierAsset = Resources.Load ("DBF/Soldier") as TextAsset;
		TextAsset	pMonsterAsset;
		pMonsterAsset = Resources.Load ("DBF/Monster") as TextAsset;
		TextAsset	pStageAsset;
		pStageAsset = Resources.Load ("DBF/Stage") as TextAsset;
		TextAsset	pStageTalkAsset;
		pStageTalkAsset = Resources.Load ("DBF/StageTalk") as TextAsset;
		TextAsset	pSkillAsset;
		pSkillAsset = Resources.Load ("DBF/Skill") as TextAsset;
		TextAsset	pBuffAsset;
		pBuffAsset = Resources.Load ("DBF/Buff") as TextAsset;
		TextAsset	pHeroQualityAsset;
		pHeroQualityAsset = Resources.Load ("DBF/HeroQuality") as TextAsset;
		TextAsset	pHeroLevelAsset;
		pHeroLevelAsset = Resources.Load ("DBF/HeroLevel") as TextAsset;
		TextAsset	pTelentAsset;
		pTelentAsset = Resources.Load ("DBF/Telent") as TextAsset;
		TextAsset	pItemAsset;
		pItemAsset = Resources.Load ("DBF/Item") as TextAsset;

		// A table goes to its accessor only when AddJson reports success, and Get then returns the
		// table just added under that same name. If it fails, the accessor is left without that
		// table.
		if(DBF_Data.AddJson("String", pStringAsset.text, StringData.DBF_String))
			m_DBFString.SetDBFBace(DBF_Data.Get("String"));
		if(DBF_Data.AddJson("Hero", pHeroAsset.text, HeroData.DBF_Hero))
			m_DBFHero.SetDBFBace(DBF_Data.Get("Hero"));
		if(DBF_Data.AddJson("Soldier", pSoldierAsset.text, SoldierData.DBF_Soldier))
			m_DBFSoldier.SetDBFBace(DBF_Data.Get("Soldier"));
		if(DBF_Data.AddJson("Monster", pMonsterAsset.text, MonsterData.DBF_Monster))
			m_DBFMonster.SetDBFBace(DBF_Data.Get("Monster"));
		if(DBF_Data.AddJson("Stage", pStageAsset.text, StageData.DBF_Stage))
			m_DBFStage.SetDBFBace(DBF_Data.Get("Stage"));
		// Talk lines are attached to the Stage accessor next to the stage table.
		if(DBF_Data.AddJson("StageTalk", pStageTalkAsset.text, StageTalk.DBF_Talk))
			m_DBFStage.SetTalkBace(DBF_Data.Get("StageTalk"));
		if(DBF_Data.AddJson("Skill", pSkillAsset.text, SkillData.DBF_Skill))
			m_DBFSkill.SetDBFBace(DBF_Data.Get("Skill"));
		// Buff rows go to the Skill accessor, not to an accessor of their own.
		if(DBF_Data.AddJson("Buff", pBuffAsset.text, BuffData.DBF_Buff))
			m_DBFSkill.SetBuffDBFBace(DBF_Data.Get("Buff"));
		// The HeroQuality table is loaded with the PowerUp definition and feeds the PowerUp
		// accessor.
		if(DBF_Data.AddJson("HeroQuality", pHeroQualityAsset.text, PowerUpData.DBF_PowerUp))
			m_DBFPowerUp.SetDBFBace(DBF_Data.Get("HeroQuality"));
		if(DBF_Data.AddJson("HeroLevel", pHeroLevelAsset.text, HeroLvData.DBF_HeroLv))
			m_DBFHeroLv.SetDBFBace(DBF_Data.Get("HeroLevel"));
		if(DBF_Data.AddJson("Telent", pTelentAsset.text, TelentData.DBF_Telent))
			m_DBFTelent.SetDBFBace(DBF_Data.Get("Telent"));
		if(DBF_Data.AddJson("Item", pItemAsset.text, ItemData.DBF_Item))
			m_DBFItem.SetDBFBace(DBF_Data.Get("Item"));
	}
}
