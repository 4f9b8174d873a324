// Stand-in for the game's server: the client's own tables (Resources/DBF, copied beside the
// program; one JSON object a line), read with the game's row factories so that both sides use the
// same ids, prices and stats.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using LibUnity;

namespace GameServerStandIn
{
	public class ServerTables
	{
		private readonly DBFBase m_Stage = Load("Stage", StageData.DBF_Stage);
		private readonly DBFBase m_Hero = Load("Hero", HeroData.DBF_Hero);
		private readonly DBFBase m_Soldier = Load("Soldier", SoldierData.DBF_Soldier);
		private readonly DBFBase m_Telent = Load("Telent", TelentData.DBF_Telent);
		private readonly DBFBase m_Item = Load("Item", ItemData.DBF_Item);
		private readonly DBFBase m_Quality = Load("HeroQuality", PowerUpData.DBF_PowerUp);
		private readonly DBFBase m_Level = Load("HeroLevel", HeroLvData.DBF_HeroLv);

		private static DBFBase Load(string szName, LPFN_DBF pfRow)
		{
			DBFBase pTable = new DBFBase();
			pTable.LoadJson(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "DBF", szName + ".txt")), pfRow);
			return pTable;
		}

		/// <summary>Ids of a table in ascending order.</summary>
		private static List<int> Ids(DBFBase pTable)
		{
			List<int> listID = new List<int>();
			foreach (KeyValuePair<int, object> pair in pTable)
			{
				listID.Add(pair.Key);
			}
			listID.Sort();
			return listID;
		}

		public StageData Stage(int iStage)
		{
			return m_Stage.Get(iStage) as StageData;
		}

		public HeroData Hero(int iHero)
		{
			return m_Hero.Get(iHero) as HeroData;
		}

		public List<int> HeroIds()
		{
			return Ids(m_Hero);
		}

		public SoldierData Soldier(int iSoldier)
		{
			return m_Soldier.Get(iSoldier) as SoldierData;
		}

		public TelentData Telent(int iTelent)
		{
			return m_Telent.Get(iTelent) as TelentData;
		}

		/// <summary>Soldier talents (1-11, 101-111) that a clear of this stage and difficulty gives.</summary>
		public List<int> TelentsUnlockedBy(int iStage, int iDiff)
		{
			List<int> listID = new List<int>();
			foreach (int iID in Ids(m_Telent))
			{
				TelentData pRow = Telent(iID);
				if (iID < Rules.CastleTelentStart && pRow.iStage == iStage && pRow.iDiff == iDiff)
				{
					listID.Add(iID);
				}
			}
			return listID;
		}

		/// <summary>Item.Type: 10000 + war item type for battle items, 20000.. for hero cards.</summary>
		public ItemData Item(int iItem)
		{
			return m_Item.Get(iItem) as ItemData;
		}

		public PowerUpData Quality(int iQuality)
		{
			return m_Quality.Get(iQuality) as PowerUpData;
		}

		#region Hero growth
		/// <summary>Cumulative exp a hero needs for a level (HeroLevel iExp).</summary>
		public int LevelExp(int iLevel)
		{
			return ((HeroLvData)m_Level.Get(iLevel)).iExp;
		}

		/// <summary>Level cap of a quality: 5 a quality, at most 60.</summary>
		public int LevelCap(int iQuality)
		{
			return Math.Min(Rules.MaxHeroLevel, iQuality * Rules.LevelsPerQuality);
		}

		/// <summary>
		/// Adds exp and raises the level as far as the quality cap allows; at the cap the exp stops
		/// at the cap's threshold.
		/// </summary>
		public void AddExp(HeroState pHero, int iExp)
		{
			int iCap = LevelCap(pHero.iQuality);
			if (pHero.iLevel >= iCap)
			{
				pHero.iLevel = iCap;
				pHero.iExp = Math.Max(pHero.iExp, LevelExp(iCap));
				return;
			}
			pHero.iExp += iExp;
			while (pHero.iLevel < iCap && pHero.iExp >= LevelExp(pHero.iLevel + 1))
			{
				++pHero.iLevel;
			}
			if (pHero.iLevel >= iCap)
			{
				pHero.iExp = LevelExp(iCap);
			}
		}
		#endregion
	}
}
