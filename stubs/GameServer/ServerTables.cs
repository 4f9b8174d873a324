// Stand-in for the game's server: the client's own tables (Resources/DBF, one JSON object a line),
// read with the game's row factories so that both sides use the same ids, prices and stats. A
// missing table or row falls back to plain values so the server still answers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using LibUnity;

namespace GameServerStandIn
{
	public class ServerTables
	{
		private DBF m_DBF = new DBF();
		private List<string> m_listProblem = new List<string>();

		public string Folder { get; private set; }

		/// <summary>Tables that could not be read, one line each.</summary>
		public IList<string> Problems
		{
			get { return m_listProblem; }
		}

		public ServerTables(string szFolder)
		{
			Folder = szFolder;
			Load("Stage", StageData.DBF_Stage);
			Load("Hero", HeroData.DBF_Hero);
			Load("Soldier", SoldierData.DBF_Soldier);
			Load("Telent", TelentData.DBF_Telent);
			Load("Item", ItemData.DBF_Item);
			Load("HeroQuality", PowerUpData.DBF_PowerUp);
			Load("HeroLevel", HeroLvData.DBF_HeroLv);
		}

		/// <summary>
		/// The folder given, else Resources/DBF beside the program (Game.csproj copies it to every
		/// output folder), else the first Resources/DBF found going up from there.
		/// </summary>
		public static string FindFolder(string szFolder)
		{
			if (!string.IsNullOrEmpty(szFolder))
			{
				return szFolder;
			}
			string szBase = AppContext.BaseDirectory;
			for (DirectoryInfo pDir = new DirectoryInfo(szBase); pDir != null; pDir = pDir.Parent)
			{
				string szTry = Path.Combine(pDir.FullName, "Resources", "DBF");
				if (Directory.Exists(szTry))
				{
					return szTry;
				}
			}
			return Path.Combine(szBase, "Resources", "DBF");
		}

		private void Load(string szName, LPFN_DBF pfRow)
		{
			string szPath = Path.Combine(Folder, szName + ".txt");
			if (!File.Exists(szPath))
			{
				m_listProblem.Add(szName + ": no file " + szPath);
				return;
			}
			try
			{
				if (!m_DBF.AddJson(szName, File.ReadAllText(szPath), pfRow))
				{
					m_listProblem.Add(szName + ": not loaded");
				}
			}
			catch (Exception ccError)
			{
				m_listProblem.Add(szName + ": " + ccError.GetBaseException().Message);
			}
		}

		public bool Has(string szName)
		{
			return m_DBF.Get(szName) != null;
		}

		private object Row(string szName, int iID)
		{
			DBFBase pTable = m_DBF.Get(szName);
			return pTable == null ? null : pTable.Get(iID);
		}

		/// <summary>Ids of a table in ascending order.</summary>
		public List<int> Ids(string szName)
		{
			List<int> listID = new List<int>();
			DBFBase pTable = m_DBF.Get(szName);
			if (pTable != null)
			{
				foreach (object pItem in (IEnumerable)pTable)
				{
					listID.Add(((KeyValuePair<int, object>)pItem).Key);
				}
			}
			listID.Sort();
			return listID;
		}

		#region Stage
		public int StageCount
		{
			get
			{
				if (!Has("Stage"))
				{
					return Rules.MaxStage;
				}
				int iCount = 0;
				foreach (int iID in Ids("Stage"))
				{
					if (iID >= 1 && iID <= Rules.MaxStage)
					{
						iCount = Math.Max(iCount, iID);
					}
				}
				return iCount;
			}
		}

		public bool IsStage(int iStage)
		{
			if (iStage < 1 || iStage > Rules.MaxStage)
			{
				return false;
			}
			return !Has("Stage") || Row("Stage", iStage) != null;
		}

		/// <summary>The stage row, or plain values (mode 1, energy 5) when there is none.</summary>
		public StageData Stage(int iStage)
		{
			StageData pRow = Row("Stage", iStage) as StageData;
			if (pRow != null)
			{
				return pRow;
			}
			pRow = new StageData();
			pRow.iMod = 1;
			pRow.iEngry = 5;
			pRow.iMoney = 100 + 20 * iStage;
			pRow.iPastTime = 120 + 2 * iStage;
			pRow.iSoldier = 20 + iStage / 2;
			pRow.iScene = 1;
			pRow.iBgID = 1;
			pRow.CastleName = string.Empty;
			return pRow;
		}
		#endregion

		#region Units
		public HeroData Hero(int iHero)
		{
			return Row("Hero", iHero) as HeroData;
		}

		public bool IsHero(int iHero)
		{
			if (iHero <= Rules.HeroStart)
			{
				return false;
			}
			return Has("Hero") ? Hero(iHero) != null : iHero <= Rules.HeroStart + 12;
		}

		public List<int> HeroIds()
		{
			List<int> listID = new List<int>();
			if (Has("Hero"))
			{
				foreach (int iID in Ids("Hero"))
				{
					if (iID > Rules.HeroStart)
					{
						listID.Add(iID);
					}
				}
			}
			if (listID.Count == 0)
			{
				for (int i = 1; i <= 12; ++i)
				{
					listID.Add(Rules.HeroStart + i);
				}
			}
			return listID;
		}

		public SoldierData Soldier(int iSoldier)
		{
			return Row("Soldier", iSoldier) as SoldierData;
		}
		#endregion

		#region Telent
		public TelentData Telent(int iTelent)
		{
			return Row("Telent", iTelent) as TelentData;
		}

		/// <summary>Soldier talents (1-11, 101-111) that a clear of this stage and difficulty gives.</summary>
		public List<int> TelentsUnlockedBy(int iStage, int iDiff)
		{
			List<int> listID = new List<int>();
			foreach (int iID in Ids("Telent"))
			{
				TelentData pRow = Telent(iID);
				if (iID < Rules.CastleTelentStart && pRow.iStage == iStage && pRow.iDiff == iDiff)
				{
					listID.Add(iID);
				}
			}
			return listID;
		}
		#endregion

		#region Item
		public ItemData Item(int iItem)
		{
			return Row("Item", iItem) as ItemData;
		}

		public bool IsItem(int iItem)
		{
			return Has("Item") ? Item(iItem) != null : iItem > 0;
		}

		/// <summary>Diamond price of an item (the Item table's iDiamond), 10 without a row.</summary>
		public int ItemPrice(int iItem)
		{
			ItemData pRow = Item(iItem);
			return pRow != null ? pRow.iDiamond : 10;
		}

		/// <summary>Item.Type: 10000 + war item type for battle items, 20000.. for hero cards.</summary>
		public int ItemType(int iItem)
		{
			ItemData pRow = Item(iItem);
			if (pRow != null)
			{
				return pRow.iType;
			}
			int iIndex = Array.IndexOf(Rules.WarItems, iItem);
			return iIndex >= 0 ? Rules.WarItemType + iIndex : 0;
		}

		public int ItemValue(int iItem)
		{
			ItemData pRow = Item(iItem);
			if (pRow != null)
			{
				return pRow.iValue;
			}
			return iItem == Rules.Item_Energy ? 50 : 30;
		}

		public bool IsHeroCard(int iItem)
		{
			int iType = ItemType(iItem);
			return iType >= Rules.HeroCardType && iType < Rules.HeroCardType + Rules.MaxQuality;
		}
		#endregion

		#region Hero growth
		public PowerUpData Quality(int iQuality)
		{
			return Row("HeroQuality", iQuality) as PowerUpData;
		}

		/// <summary>Cumulative exp a hero needs for a level (HeroLevel iExp).</summary>
		public int LevelExp(int iLevel)
		{
			if (iLevel <= 1)
			{
				HeroLvData pFirst = Row("HeroLevel", 1) as HeroLvData;
				return pFirst != null ? pFirst.iExp : 0;
			}
			HeroLvData pRow = Row("HeroLevel", iLevel) as HeroLvData;
			if (pRow != null)
			{
				return pRow.iExp;
			}
			if (Has("HeroLevel"))
			{
				return int.MaxValue;
			}
			return 50 * iLevel * (iLevel - 1);
		}

		/// <summary>Level cap of a quality: 5 a quality, at most 60 and the last HeroLevel row.</summary>
		public int LevelCap(int iQuality)
		{
			int iCap = Math.Min(Rules.MaxHeroLevel, Math.Max(1, iQuality) * Rules.LevelsPerQuality);
			while (iCap > 1 && LevelExp(iCap) == int.MaxValue)
			{
				--iCap;
			}
			return iCap;
		}

		/// <summary>
		/// Adds exp and raises the level as far as the table and the quality cap allow; at the cap
		/// the exp stops at the cap's threshold.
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
			pHero.iExp += Math.Max(0, iExp);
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
