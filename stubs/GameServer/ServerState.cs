// Stand-in for the game's server: the in-memory state it keeps (players, their heroes, talents,
// items, stages, gifts, friends and codes), the balance numbers it starts players with, and the
// result codes it answers that have no ENUM_Result member of their own.
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
	/// <summary>
	/// Result codes beyond ENUM_Result. Each lies in the range of its system, so Sys_Tip routes it
	/// there and shows that system's "other" tip.
	/// </summary>
	public static class ExtraResult
	{
		public const int Item_EnergyFull = 7003;		// energy bought at 100 (tip 545)
		public const int FacebookBind_Success = 8000;	// 8000-8999: acks the client ignores
		public const int FacebookBind_Taken = 8001;		// the Facebook id belongs to another player
		public const int Friend_TooSoon = 10003;		// a point was sent to this friend recently (tip 551)
		public const int Treasure_Invalid = 16001;		// no such code (tip 416)
		public const int Treasure_Used = 16002;			// this player has redeemed it already
	}

	/// <summary>
	/// Numbers the stand-in plays by. Codes the client sends are listed too, with the member of
	/// the game they stand for.
	/// </summary>
	public static class Rules
	{
		// Send_Data m_iData codes (GameSystemConfig.cs; 5 and 6 have no member there).
		public const int Data_Player = (int)GameSystemConfig.Protocol.CsOpenFun;
		public const int Data_HeroCards = (int)NetName.HERO_DATA;
		public const int Data_ItemBag = (int)NetName.ITEM_DATA;
		public const int Data_Stage = 5;
		public const int Data_Activity = 6;
		public const int Data_Gift = eCL2LS_PacketID.eCL2LS_GiftData;
		public const int Data_Invite = eCL2LS_PacketID.eCL2LS_InviteData;
		// Send_FriendTime m_iFriendTime: Fight, else Send.
		public const int Time_Fight = (int)eTimeList.Fight;
		// Item ids: energy, double reward, draw tickets, battle items, hero materials.
		public const int Item_Energy = (int)Bag.Energy;
		public const int Item_Double = 22;
		public const int Item_DiamondTicket = GameDefine.ITEM_ID_DIAMOND;
		public const int Item_FriendTicket = GameDefine.ITEM_ID_FRIEND;
		public static readonly int[] WarItems = { 11, 12, 13, 14, 15, 16, 17 };
		public static readonly int[] Materials = { 41, 42, 43, 44, 45 };
		public const int HeroCardType = 20000;			// Item.Type 20000..20011, quality = Type - 19999
		// Units.
		public const int HeroStart = 300000;
		public const int HeroAttack = 300001;
		public const int HeroGuard = 300002;
		public const int HeroTutorialFriend = 300011;
		public const int MonsterStart = 200100;
		public const int MonsterTarget = 200110;
		public const int SoldierFortress = GameDefine.iEscort;
		public const int SoldierWolf = 21;
		public const int CastleTelentStart = 9001;
		public const int LevelsPerQuality = GameDefine.MAX_HEROLV;
		public const int MaxHeroLevel = 60;
		// Balance.
		public const int MaxEnergy = GameDefine.MAX_Engry;
		public const int EnergyRegenSeconds = 360;		// one energy every 6 minutes below 100
		public const int StartMoney = 1000;
		public const int StartDiamond = 100;
		public const int StartFriendPoint = 50;
		public const int FriendPointGift = 10;			// to the friend who receives a point
		public const int FriendHelpPoint = 5;			// to the friend whose hero is taken to battle
		public const int FriendFightCooldownMinutes = 30;
		public const int FriendSendCooldownHours = 24;
		public const int HelperCount = 3;				// helpers offered besides Facebook friends
		public const int InviteRewardDiamond = 20;		// to both players
		public const int DrawExpPerQuality = 100;		// exp a known hero gets from its card
		public const int RankMax = 10;
		// Invite reward tiers: invites → item (given as a gift when reached).
		public static readonly int[,] InviteTiers = { { 1, 35 }, { 3, 34 }, { 5, 50 }, { 10, 51 }, { 20, 52 } };
	}

	public class HeroState
	{
		public int iQuality = 1;
		public int iLevel = 1;
		public int iExp = 0;
	}

	public class StageRecord
	{
		public int iWin;
		public int iLose;
		public int iStar;
		/// <summary>By difficulty: 0 easy, 1 challenge, 2 iron; greater than 0 means cleared.</summary>
		public int[] HighScore = new int[3];
		/// <summary>[0] open, [1] challenge open, [2] iron open (1 = yes).</summary>
		public int[] Status = new int[] { 1, 0, 0 };
	}

	public class GiftState
	{
		public int iItem;
		public string szNote = string.Empty;
		public DateTime Time;
	}

	/// <summary>
	/// What the last StageEnter asked for; StageOver (and a restart's second StageOver) reads it.
	/// </summary>
	public class BattleState
	{
		public int iStage;
		public int iDifficult;
		public int iHeroAtk;
		public bool bDouble;
	}

	public class PlayerState
	{
		public int iGUID;
		public string szFBUserID = string.Empty;
		public bool bHelper;
		public int iMoney;
		public int iEnergy;
		public int iDiamond;
		public int iFriendPoint;
		public int iLoginDays;
		public DateTime LastLogin;
		public DateTime EnergyTime;
		public SortedDictionary<int, HeroState> Heroes = new SortedDictionary<int, HeroState>();
		public SortedDictionary<int, int> Telents = new SortedDictionary<int, int>();
		public SortedDictionary<int, int> Items = new SortedDictionary<int, int>();
		public SortedDictionary<int, StageRecord> Stages = new SortedDictionary<int, StageRecord>();
		public List<GiftState> Gifts = new List<GiftState>();
		public string szInviteCode = string.Empty;
		public bool bUsedInvite;
		public int iInviteCount;
		public HashSet<string> UsedTreasure = new HashSet<string>();
		public Dictionary<int, DateTime> FightUsed = new Dictionary<int, DateTime>();
		public Dictionary<int, DateTime> PointSent = new Dictionary<int, DateTime>();
		public BattleState Battle;

		/// <summary>The key the friend list uses: the Facebook id, or "guest" + GUID.</summary>
		public string FriendKey
		{
			get { return szFBUserID.Length > 0 ? szFBUserID : "guest" + iGUID; }
		}

		public int ItemCount(int iItem)
		{
			int iCount;
			return Items.TryGetValue(iItem, out iCount) ? iCount : 0;
		}

		/// <summary>
		/// Energy comes back by one every EnergyRegenSeconds up to MaxEnergy; bought energy above
		/// the cap is kept.
		/// </summary>
		public void RegenEnergy(DateTime Now)
		{
			if (iEnergy >= Rules.MaxEnergy)
			{
				EnergyTime = Now;
				return;
			}
			int iTicks = (int)((Now - EnergyTime).TotalSeconds / Rules.EnergyRegenSeconds);
			if (iTicks <= 0)
			{
				return;
			}
			iEnergy = Math.Min(Rules.MaxEnergy, iEnergy + iTicks);
			EnergyTime = EnergyTime.AddSeconds((double)iTicks * Rules.EnergyRegenSeconds);
		}

		/// <summary>The hero shown to friends: best quality, then level, then lowest id.</summary>
		public int BestHero()
		{
			int iBest = 0;
			HeroState pBest = null;
			foreach (KeyValuePair<int, HeroState> pair in Heroes)
			{
				if (pBest == null || pair.Value.iQuality > pBest.iQuality
					|| (pair.Value.iQuality == pBest.iQuality && pair.Value.iLevel > pBest.iLevel))
				{
					iBest = pair.Key;
					pBest = pair.Value;
				}
			}
			return iBest;
		}
	}

	public class TreasureCode
	{
		public int iDiamond;
		/// <summary>Item id → count.</summary>
		public SortedDictionary<int, int> Items = new SortedDictionary<int, int>();

		public string Describe()
		{
			List<string> listPart = new List<string>();
			if (iDiamond > 0)
			{
				listPart.Add(iDiamond + " diamonds");
			}
			foreach (KeyValuePair<int, int> pair in Items)
			{
				listPart.Add("item " + pair.Key + " x" + pair.Value);
			}
			return string.Join(", ", listPart);
		}
	}

	public class ActivityState
	{
		public int iID;
		public int iType;		// 2 exp bonus, 3 money bonus (type 1 breaks the client)
		public int iStage;
	}
}
