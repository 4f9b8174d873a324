// Stand-in for the game's server: accounts and everything bought or given outside battle (login,
// data requests, talents, gifts, items, hero upgrades and draws, invite and treasure codes,
// purchases). Every reply is built from the request and the player's state.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace GameServerStandIn
{
	public partial class GameServer
	{
		private const string CodeLetters = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";

		#region World
		/// <summary>
		/// Two helper players (so the friend list is never empty), the map activities and the
		/// treasure codes, all drawn from the seeded Random.
		/// </summary>
		private void CreateWorld()
		{
			List<int> listPick = m_Tables.HeroIds();
			listPick.RemoveAll(iHero => iHero == Rules.HeroAttack || iHero == Rules.HeroGuard || iHero == Rules.HeroTutorialFriend);
			int[] iQuality = { 3, 2 };
			for (int i = 0; i < 2; ++i)
			{
				PlayerState pHelper = CreatePlayer(string.Empty);
				pHelper.bHelper = true;
				int iHero = listPick[m_Random.Next(listPick.Count)];
				HeroState pHero = new HeroState();
				pHero.iQuality = iQuality[i];
				pHero.iLevel = m_Tables.LevelCap(pHero.iQuality) - 3 - i;
				pHero.iExp = m_Tables.LevelExp(pHero.iLevel);
				pHelper.Heroes[iHero] = pHero;
			}

			// Double exp on one of the first ten stages, double gold on the next one.
			int iExpStage = 1 + m_Random.Next(10);
			AddActivity(1, 2, iExpStage);
			AddActivity(2, 3, 1 + iExpStage % 10);

			TreasureCode pDiamond = new TreasureCode();
			pDiamond.iDiamond = 50 + 10 * m_Random.Next(1, 6);
			AddTreasure(pDiamond);
			TreasureCode pTicket = new TreasureCode();
			pTicket.Items[Rules.Item_DiamondTicket] = 2;
			pTicket.Items[Rules.Item_FriendTicket] = 2;
			AddTreasure(pTicket);
			TreasureCode pMaterial = new TreasureCode();
			foreach (int iItem in Rules.Materials)
			{
				pMaterial.Items[iItem] = 5;
			}
			pMaterial.Items[Rules.Item_Double] = 1;
			AddTreasure(pMaterial);
		}

		private void AddActivity(int iID, int iType, int iStage)
		{
			ActivityState pActivity = new ActivityState();
			pActivity.iID = iID;
			pActivity.iType = iType;
			pActivity.iStage = iStage;
			m_listActivity.Add(pActivity);
		}

		private void AddTreasure(TreasureCode pCode)
		{
			string szCode = NewCode(12);
			m_Treasure[szCode] = pCode;
			m_listTreasureCode.Add(szCode);
		}

		private string NewCode(int iLength)
		{
			StringBuilder strCode = new StringBuilder();
			for (int i = 0; i < iLength; ++i)
			{
				strCode.Append(CodeLetters[m_Random.Next(CodeLetters.Length)]);
			}
			return strCode.ToString();
		}

		/// <summary>
		/// A new player: money, full energy, diamonds, the attack hero 300001 and the guard hero
		/// 300002, soldier 1 (talent 1 at level 1), stage 1 open, the items the client reads
		/// unguarded (22, war items, tickets, energy, materials) and two welcome gifts.
		/// </summary>
		private PlayerState CreatePlayer(string szFBUserID)
		{
			PlayerState pPlayer = new PlayerState();
			pPlayer.iGUID = m_iNextGUID++;
			pPlayer.szFBUserID = szFBUserID;
			pPlayer.iMoney = Rules.StartMoney;
			pPlayer.iEnergy = Rules.MaxEnergy;
			pPlayer.iDiamond = Rules.StartDiamond;
			pPlayer.iFriendPoint = Rules.StartFriendPoint;
			pPlayer.EnergyTime = Now;
			foreach (int iHero in new int[] { Rules.HeroAttack, Rules.HeroGuard })
			{
				pPlayer.Heroes[iHero] = new HeroState();
			}
			pPlayer.Telents[1] = 1;

			pPlayer.Items[Rules.Item_Double] = 1;
			pPlayer.Items[Rules.Item_DiamondTicket] = 1;
			pPlayer.Items[Rules.Item_FriendTicket] = 1;
			pPlayer.Items[Rules.Item_Energy] = 0;
			foreach (int iItem in Rules.WarItems)
			{
				pPlayer.Items[iItem] = 1;
			}
			// Enough of each material for one try at quality 2.
			PowerUpData pNext = m_Tables.Quality(2);
			foreach (int iItem in pNext.iItemID)
			{
				pPlayer.Items[iItem] = pNext.iCount;
			}

			pPlayer.Stages[1] = new StageRecord();

			AddGift(pPlayer, 50, "Welcome gift");
			AddGift(pPlayer, Rules.Item_FriendTicket, "Welcome gift");

			pPlayer.szInviteCode = NewCode(16);
			m_PlayersByInvite[pPlayer.szInviteCode] = pPlayer;
			m_Players[pPlayer.iGUID] = pPlayer;
			if (szFBUserID.Length > 0)
			{
				m_PlayersByFB[szFBUserID] = pPlayer;
			}
			return pPlayer;
		}
		#endregion

		#region Login
		/// <summary>
		/// GUID 0: a new account. A GUID the server does not know (a save from before a reset):
		/// Login_Create, the client forgets it and logs in anew. A GUID bound to Facebook:
		/// Login_KickFilter, that account is reached through Facebook login only.
		/// </summary>
		private void OnLoginGUID(int iGUID, List<C_Packet> listReply)
		{
			PlayerState pPlayer = Find(iGUID);
			if ((pPlayer == null && iGUID != 0) || (pPlayer != null && pPlayer.szFBUserID.Length > 0))
			{
				ENUM_Result eResult = pPlayer == null ? ENUM_Result.ENUM_Result_Login_Create : ENUM_Result.ENUM_Result_Login_KickFilter;
				Note("1200 login GUID " + iGUID + " -> " + eResult);
				Result(listReply, eResult);
				return;
			}
			bool bFirst = pPlayer == null;
			if (bFirst)
			{
				pPlayer = CreatePlayer(string.Empty);
			}
			Note("1200 login GUID " + iGUID + " -> player " + pPlayer.iGUID + (bFirst ? " (new)" : string.Empty));
			LoginReply(pPlayer, bFirst, listReply);
		}

		private void OnLoginFBID(C_Pkt_CLtoLS_LoginFBID pRequest, List<C_Packet> listReply)
		{
			string szFB = pRequest.m_szFBUserID;
			if (string.IsNullOrEmpty(szFB))
			{
				Note("1201 login with no Facebook id -> Login_FBBlock");
				Result(listReply, ENUM_Result.ENUM_Result_Login_FBBlock);
				return;
			}
			PlayerState pPlayer;
			bool bFirst = !m_PlayersByFB.TryGetValue(szFB, out pPlayer);
			if (bFirst)
			{
				pPlayer = CreatePlayer(szFB);
			}
			else
			{
				pPlayer.RegenEnergy(Now);
			}
			Note("1201 login Facebook " + szFB + " -> player " + pPlayer.iGUID + (bFirst ? " (new)" : string.Empty));
			LoginReply(pPlayer, bFirst, listReply);
		}

		/// <summary>1001 first, then every talent, hero card and item: the client asks for none of them later.</summary>
		private void LoginReply(PlayerState pPlayer, bool bFirst, List<C_Packet> listReply)
		{
			DateTime Time = Now;
			if (pPlayer.LastLogin.Date != Time.Date)
			{
				++pPlayer.iLoginDays;
			}
			pPlayer.LastLogin = Time;
			pPlayer.Battle = null;

			C_Pkt_LStoCL_DataPlayer pData = new C_Pkt_LStoCL_DataPlayer();
			pData.m_iGUID = pPlayer.iGUID;
			pData.m_iMoney = pPlayer.iMoney;
			pData.m_iEnergy = pPlayer.iEnergy;
			pData.m_iDiamond = pPlayer.iDiamond;
			pData.m_iFriendPoint = pPlayer.iFriendPoint;
			pData.m_iLoginDays = pPlayer.iLoginDays;
			pData.m_bFirstLogin = bFirst;
			listReply.Add(pData);
			foreach (int iTelent in pPlayer.Telents.Keys)
			{
				listReply.Add(TelentPacket(pPlayer, iTelent));
			}
			foreach (int iHero in pPlayer.Heroes.Keys)
			{
				listReply.Add(HeroCard(pPlayer, iHero));
			}
			foreach (int iItem in pPlayer.Items.Keys)
			{
				listReply.Add(ItemPacket(pPlayer, iItem));
			}
		}
		#endregion

		#region Data
		private void OnData(PlayerState pPlayer, C_Pkt_CLtoLS_Data pRequest, List<C_Packet> listReply)
		{
			switch (pRequest.m_iData)
			{
				case Rules.Data_Player:
					listReply.Add(PlayerUpdate(pPlayer));
					Result(listReply, ENUM_Result.ENUM_Result_Data_SuccessPlayerUpdate);
					break;
				case Rules.Data_HeroCards:
					foreach (int iHero in pPlayer.Heroes.Keys)
					{
						listReply.Add(HeroCard(pPlayer, iHero));
					}
					Result(listReply, ENUM_Result.ENUM_Result_Data_SuccessHeroCards);
					break;
				case Rules.Data_ItemBag:
					foreach (int iItem in pPlayer.Items.Keys)
					{
						listReply.Add(ItemPacket(pPlayer, iItem));
					}
					Result(listReply, ENUM_Result.ENUM_Result_Data_SuccessItemBag);
					break;
				case Rules.Data_Stage:
					foreach (KeyValuePair<int, StageRecord> pair in pPlayer.Stages)
					{
						C_Pkt_LStoCL_DataStage pStage = new C_Pkt_LStoCL_DataStage();
						pStage.m_iStage = pair.Key;
						pStage.m_iWin = pair.Value.iWin;
						pStage.m_iLose = pair.Value.iLose;
						pStage.m_iStar = pair.Value.iStar;
						pStage.m_HighScore = (int[])pair.Value.HighScore.Clone();
						pStage.m_Status = (int[])pair.Value.Status.Clone();
						listReply.Add(pStage);
					}
					Result(listReply, ENUM_Result.ENUM_Result_Data_SuccessStage);
					break;
				case Rules.Data_Activity:
					DateTime Time = Now;
					int iLeft = (int)(Time.Date.AddDays(1) - Time).TotalSeconds;
					foreach (ActivityState pActivity in m_listActivity)
					{
						C_Pkt_LStoCL_DataActivity pPacket = new C_Pkt_LStoCL_DataActivity();
						pPacket.m_iActivityID = pActivity.iID;
						pPacket.m_iIcon = pActivity.iType;
						pPacket.m_iType = pActivity.iType;
						pPacket.m_iStage = pActivity.iStage;
						pPacket.m_iTimesUP = iLeft;
						pPacket.m_szName = ActivityName(pActivity, pRequest.m_iLanguage);
						pPacket.m_szNote = ActivityNote(pActivity, pRequest.m_iLanguage);
						listReply.Add(pPacket);
					}
					Result(listReply, ENUM_Result.ENUM_Result_Data_SuccessActivityMultiExp);
					Result(listReply, ENUM_Result.ENUM_Result_Data_SuccessActivityMultiMoney);
					break;
				case Rules.Data_Gift:
					foreach (GiftState pGift in pPlayer.Gifts)
					{
						C_Pkt_LStoCL_DataGift pPacket = new C_Pkt_LStoCL_DataGift();
						pPacket.m_iItem = pGift.iItem;
						pPacket.m_szTime = TimeText(pGift.Time);
						pPacket.m_szNote = pGift.szNote;
						listReply.Add(pPacket);
					}
					Result(listReply, ENUM_Result.ENUM_Result_Data_SuccessGift);
					break;
				case Rules.Data_Invite:
					C_Pkt_LStoCL_DataInvite pInvite = new C_Pkt_LStoCL_DataInvite();
					pInvite.m_bIsInvite = pPlayer.bUsedInvite;
					pInvite.m_iInviteCount = pPlayer.iInviteCount;
					pInvite.m_szInviteCode = pPlayer.szInviteCode;
					listReply.Add(pInvite);
					for (int i = 0; i < Rules.InviteTiers.GetLength(0); ++i)
					{
						C_Pkt_LStoCL_DBFInvite pTier = new C_Pkt_LStoCL_DBFInvite();
						pTier.m_iCount = Rules.InviteTiers[i, 0];
						pTier.m_iItem = Rules.InviteTiers[i, 1];
						listReply.Add(pTier);
					}
					break;
			}
			Note("1000 data " + pRequest.m_iData + " player " + pPlayer.iGUID + ": " + listReply.Count + " packets");
		}

		private static string ActivityName(ActivityState pActivity, int iLanguage)
		{
			if (iLanguage == 1)
			{
				return pActivity.iType == 2 ? "經驗加倍" : "金幣加倍";
			}
			return pActivity.iType == 2 ? "Double hero exp" : "Double gold";
		}

		private static string ActivityNote(ActivityState pActivity, int iLanguage)
		{
			if (iLanguage == 1)
			{
				return string.Format("今天第{0}關{1}", pActivity.iStage, pActivity.iType == 2 ? "英雄經驗加倍" : "金幣加倍");
			}
			return string.Format("Stage {0} gives double {1} today", pActivity.iStage, pActivity.iType == 2 ? "hero exp" : "gold");
		}
		#endregion

		#region Telent
		/// <summary>
		/// Soldier (1-11) and evolved soldier (101-111, base at level 10): Telent.iDiamond
		/// diamonds. Castle talent (9001-9008): iLv1 gold. Unlocked at level 1.
		/// </summary>
		private void OnTelentUnlock(PlayerState pPlayer, C_Pkt_CLtoLS_TelentUnlock pRequest, List<C_Packet> listReply)
		{
			int iTelent = pRequest.m_iTelent;
			TelentData pRow = m_Tables.Telent(iTelent);
			bool bCastle = iTelent >= Rules.CastleTelentStart;
			int iResult;
			if (bCastle && pPlayer.iMoney < pRow.iLv[0])
			{
				iResult = (int)ENUM_Result.ENUM_Result_Telent_Money;
			}
			else if (!bCastle && pPlayer.iDiamond < pRow.iDiamond)
			{
				iResult = (int)ENUM_Result.ENUM_Result_Telent_Diamond;
			}
			else
			{
				if (bCastle)
				{
					pPlayer.iMoney -= pRow.iLv[0];
				}
				else
				{
					pPlayer.iDiamond -= pRow.iDiamond;
				}
				pPlayer.Telents[iTelent] = 1;
				listReply.Add(TelentPacket(pPlayer, iTelent));
				listReply.Add(PlayerUpdate(pPlayer));
				iResult = (int)ENUM_Result.ENUM_Result_Telent_UnlockSuccess;
			}
			Note("1400 talent unlock " + iTelent + " player " + pPlayer.iGUID + " -> " + iResult);
			Result(listReply, iResult);
		}

		/// <summary>Level L to L+1 costs iLv{L+1} gold (iLv[L]); 10 is the top.</summary>
		private void OnTelentUpgrade(PlayerState pPlayer, C_Pkt_CLtoLS_TelentUpgrade pRequest, List<C_Packet> listReply)
		{
			int iTelent = pRequest.m_iTelent;
			TelentData pRow = m_Tables.Telent(iTelent);
			int iLevel = pPlayer.Telents[iTelent];
			int iResult;
			if (pPlayer.iMoney < pRow.iLv[iLevel])
			{
				iResult = (int)ENUM_Result.ENUM_Result_Telent_Money;
			}
			else
			{
				pPlayer.iMoney -= pRow.iLv[iLevel];
				pPlayer.Telents[iTelent] = iLevel + 1;
				listReply.Add(TelentPacket(pPlayer, iTelent));
				listReply.Add(PlayerUpdate(pPlayer));
				iResult = (int)ENUM_Result.ENUM_Result_Telent_UpgradeSuccess;
			}
			Note("1401 talent upgrade " + iTelent + " player " + pPlayer.iGUID + " -> " + iResult);
			Result(listReply, iResult);
		}
		#endregion

		#region Gift
		private void OnGiftSingle(PlayerState pPlayer, C_Pkt_CLtoLS_GiftSingle pRequest, List<C_Packet> listReply)
		{
			int iIndex = pPlayer.Gifts.FindIndex(pGift => pGift.iItem == pRequest.m_iItem);
			if (iIndex < 0)
			{
				Note("1500 gift " + pRequest.m_iItem + " player " + pPlayer.iGUID + ": none -> Gift_Limit");
				Result(listReply, ENUM_Result.ENUM_Result_Gift_Limit);
				return;
			}
			List<GiftState> listGift = new List<GiftState>();
			listGift.Add(pPlayer.Gifts[iIndex]);
			pPlayer.Gifts.RemoveAt(iIndex);
			GrantGifts(pPlayer, listGift, listReply);
			Note("1500 gift " + pRequest.m_iItem + " player " + pPlayer.iGUID + " -> Gift_Success");
		}

		private void OnGiftAll(PlayerState pPlayer, List<C_Packet> listReply)
		{
			if (pPlayer.Gifts.Count == 0)
			{
				Note("1501 all gifts player " + pPlayer.iGUID + ": none -> Gift_Limit");
				Result(listReply, ENUM_Result.ENUM_Result_Gift_Limit);
				return;
			}
			List<GiftState> listGift = new List<GiftState>(pPlayer.Gifts);
			pPlayer.Gifts.Clear();
			GrantGifts(pPlayer, listGift, listReply);
			Note("1501 all gifts player " + pPlayer.iGUID + ": " + listGift.Count + " -> Gift_Success");
		}

		/// <summary>A hero card item gives the hero (or raises its quality); anything else one item.</summary>
		private void GrantGifts(PlayerState pPlayer, List<GiftState> listGift, List<C_Packet> listReply)
		{
			SortedSet<int> listItem = new SortedSet<int>();
			SortedSet<int> listHero = new SortedSet<int>();
			foreach (GiftState pGift in listGift)
			{
				ItemData pItem = m_Tables.Item(pGift.iItem);
				if (pItem.iType >= Rules.HeroCardType)
				{
					GiveHero(pPlayer, pItem.iValue, pItem.iType - (Rules.HeroCardType - 1));
					listHero.Add(pItem.iValue);
				}
				else
				{
					AddItem(pPlayer, pGift.iItem, 1);
					listItem.Add(pGift.iItem);
				}
			}
			foreach (int iItem in listItem)
			{
				listReply.Add(ItemPacket(pPlayer, iItem));
			}
			foreach (int iHero in listHero)
			{
				listReply.Add(HeroCard(pPlayer, iHero));
			}
			listReply.Add(PlayerUpdate(pPlayer));
			Result(listReply, ENUM_Result.ENUM_Result_Gift_Success);
		}

		/// <summary>A new hero at this quality and level 1, or a known one raised to it.</summary>
		private void GiveHero(PlayerState pPlayer, int iHero, int iQuality)
		{
			HeroState pHero;
			if (!pPlayer.Heroes.TryGetValue(iHero, out pHero))
			{
				pHero = new HeroState();
				pHero.iQuality = iQuality;
				pPlayer.Heroes[iHero] = pHero;
				return;
			}
			pHero.iQuality = Math.Max(pHero.iQuality, iQuality);
		}
		#endregion

		#region Item
		/// <summary>
		/// 21 energy: Item[21].iDiamond diamonds for Item[21].iValue energy (cap 100). 22 double
		/// reward and battle items (Type 10000+): one from the bag, else the diamond price; a
		/// battle item also sends 1601 with its Type and iValue.
		/// </summary>
		private void OnItem(PlayerState pPlayer, C_Pkt_CLtoLS_Item pRequest, List<C_Packet> listReply)
		{
			int iItem = pRequest.m_iItem;
			ItemData pRow = m_Tables.Item(iItem);
			bool bWar = Array.IndexOf(Rules.WarItems, iItem) >= 0;
			int iResult;
			if (iItem == Rules.Item_Energy)
			{
				if (pPlayer.iEnergy >= Rules.MaxEnergy)
				{
					iResult = ExtraResult.Item_EnergyFull;
				}
				else if (pPlayer.iDiamond < pRow.iDiamond)
				{
					iResult = (int)ENUM_Result.ENUM_Result_Item_PayDiamond;
				}
				else
				{
					pPlayer.iDiamond -= pRow.iDiamond;
					pPlayer.iEnergy = Math.Min(Rules.MaxEnergy, pPlayer.iEnergy + pRow.iValue);
					pPlayer.EnergyTime = Now;
					listReply.Add(PlayerUpdate(pPlayer));
					iResult = (int)ENUM_Result.ENUM_Result_Item_Success;
				}
			}
			else if (iItem == Rules.Item_Double || bWar)
			{
				bool bFromBag = pPlayer.ItemCount(iItem) > 0;
				if (!bFromBag && pPlayer.iDiamond < pRow.iDiamond)
				{
					iResult = (int)ENUM_Result.ENUM_Result_Item_PayDiamond;
				}
				else
				{
					if (bFromBag)
					{
						AddItem(pPlayer, iItem, -1);
					}
					else
					{
						pPlayer.iDiamond -= pRow.iDiamond;
					}
					if (bWar)
					{
						C_Pkt_LStoCL_Item pUse = new C_Pkt_LStoCL_Item();
						pUse.m_iItem = iItem;
						pUse.m_iType = pRow.iType;
						pUse.m_iParam = pRow.iValue;
						listReply.Add(pUse);
					}
					else if (pPlayer.Battle != null)
					{
						pPlayer.Battle.bDouble = true;
					}
					listReply.Add(ItemPacket(pPlayer, iItem));
					listReply.Add(PlayerUpdate(pPlayer));
					iResult = (int)ENUM_Result.ENUM_Result_Item_Success;
				}
			}
			else
			{
				iResult = (int)ENUM_Result.ENUM_Result_Item_Item;
			}
			Note("1600 item " + iItem + " player " + pPlayer.iGUID + " -> " + iResult);
			Result(listReply, iResult);
		}
		#endregion

		#region Hero cards
		/// <summary>
		/// Materials of HeroQuality[q+1] (iItem0..4, iCount each) are used up; the quality rises with
		/// the chance iUpChance/10000.
		/// </summary>
		private void OnHeroIncrease(PlayerState pPlayer, C_Pkt_CLtoLS_HeroIncrease pRequest, List<C_Packet> listReply)
		{
			HeroState pHero = pPlayer.Heroes[pRequest.m_iHero];
			PowerUpData pRow = m_Tables.Quality(pHero.iQuality + 1);
			foreach (int iItem in pRow.iItemID)
			{
				if (pPlayer.ItemCount(iItem) < pRow.iCount)
				{
					Note("1700 hero " + pRequest.m_iHero + " player " + pPlayer.iGUID + ": item " + iItem + " short -> HeroCard_DelItem");
					Result(listReply, ENUM_Result.ENUM_Result_HeroCard_DelItem);
					return;
				}
			}
			foreach (int iItem in pRow.iItemID)
			{
				AddItem(pPlayer, iItem, -pRow.iCount);
				listReply.Add(ItemPacket(pPlayer, iItem));
			}
			bool bSuccess = m_Random.Next(10000) < pRow.iUpChance;
			if (bSuccess)
			{
				++pHero.iQuality;
			}
			listReply.Add(HeroCard(pPlayer, pRequest.m_iHero));
			listReply.Add(PlayerUpdate(pPlayer));
			Note("1700 hero " + pRequest.m_iHero + " player " + pPlayer.iGUID + ": quality " + pHero.iQuality + (bSuccess ? " (raised)" : " (failed)"));
			Result(listReply, bSuccess ? ENUM_Result.ENUM_Result_HeroCard_IncreaseSuccess : ENUM_Result.ENUM_Result_HeroCard_IncreaseFailed);
		}

		/// <summary>
		/// Type 2: ticket 34, else Item[34].iDiamond diamonds. Type 1: ticket 35, else Item[35].iDiamond
		/// friend points. A hero of the Hero table at quality 1-4; a known hero gets the better
		/// quality and exp.
		/// </summary>
		private void OnHeroDrawCard(PlayerState pPlayer, C_Pkt_CLtoLS_HeroDrawCard pRequest, List<C_Packet> listReply)
		{
			bool bDiamond = pRequest.m_iType == 2;
			int iTicket = bDiamond ? Rules.Item_DiamondTicket : Rules.Item_FriendTicket;
			bool bTicket = pPlayer.ItemCount(iTicket) > 0;
			int iPrice = m_Tables.Item(iTicket).iDiamond;
			if (bTicket)
			{
				AddItem(pPlayer, iTicket, -1);
			}
			else if (bDiamond)
			{
				if (pPlayer.iDiamond < iPrice)
				{
					Result(listReply, ENUM_Result.ENUM_Result_HeroCard_Diamond);
					return;
				}
				pPlayer.iDiamond -= iPrice;
			}
			else
			{
				if (pPlayer.iFriendPoint < iPrice)
				{
					Result(listReply, ENUM_Result.ENUM_Result_HeroCard_FriendPoint);
					return;
				}
				pPlayer.iFriendPoint -= iPrice;
			}

			List<int> listHero = m_Tables.HeroIds();
			int iHero = listHero[m_Random.Next(listHero.Count)];
			// Diamond draws give better cards: weights for quality 1..4.
			int[] iWeight = bDiamond ? new int[] { 40, 35, 20, 5 } : new int[] { 60, 30, 9, 1 };
			int iRoll = m_Random.Next(100);
			int iQualityDraw = 1;
			for (int i = 0; i < iWeight.Length; ++i)
			{
				if (iRoll < iWeight[i])
				{
					iQualityDraw = i + 1;
					break;
				}
				iRoll -= iWeight[i];
			}

			C_Pkt_LStoCL_HeroDrawCardResult pResult = new C_Pkt_LStoCL_HeroDrawCardResult();
			pResult.m_iHero = iHero;
			pResult.m_iQualityDraw = iQualityDraw;
			HeroState pHero;
			if (pPlayer.Heroes.TryGetValue(iHero, out pHero))
			{
				pResult.m_iQualityOld = pHero.iQuality;
				pResult.m_iLevelOld = pHero.iLevel;
				pResult.m_iExpOld = pHero.iExp;
				pHero.iQuality = Math.Max(pHero.iQuality, iQualityDraw);
				m_Tables.AddExp(pHero, iQualityDraw * Rules.DrawExpPerQuality);
			}
			else
			{
				pHero = new HeroState();
				pHero.iQuality = iQualityDraw;
				pPlayer.Heroes[iHero] = pHero;
			}
			pResult.m_iQualityNew = pHero.iQuality;
			pResult.m_iLevelNew = pHero.iLevel;
			pResult.m_iExpNew = pHero.iExp;

			listReply.Add(HeroCard(pPlayer, iHero));
			if (bTicket)
			{
				listReply.Add(ItemPacket(pPlayer, iTicket));
			}
			else
			{
				listReply.Add(PlayerUpdate(pPlayer));
			}
			listReply.Add(pResult);
			Note("1701 draw type " + pRequest.m_iType + " player " + pPlayer.iGUID + ": hero " + iHero + " quality " + iQualityDraw + (pResult.m_iQualityOld > 0 ? " (known)" : " (new)"));
		}
		#endregion

		#region Invite
		/// <summary>
		/// Another player's code, first time: both get diamonds and the owner one invite more (a
		/// reward tier reached becomes a gift for the owner). A player not bound to Facebook:
		/// Invite_Facebook (its tip 573 reads "Log in with Facebook to use invite codes."). Own,
		/// unknown, or a second code (the page hides the input once one is used, tip 567):
		/// Invite_InviteCode (tip 164, "This invite code is not valid.").
		/// </summary>
		private void OnInvite(PlayerState pPlayer, C_Pkt_CLtoLS_Invite pRequest, List<C_Packet> listReply)
		{
			if (pPlayer.szFBUserID.Length == 0)
			{
				Note("2000 invite player " + pPlayer.iGUID + ": not bound to Facebook -> Invite_Facebook");
				Result(listReply, ENUM_Result.ENUM_Result_Invite_Facebook);
				return;
			}
			PlayerState pOwner;
			if (pPlayer.bUsedInvite || !m_PlayersByInvite.TryGetValue(NormalizeCode(pRequest.m_szInviteCode), out pOwner) || pOwner == pPlayer)
			{
				Note("2000 invite player " + pPlayer.iGUID + ": code '" + pRequest.m_szInviteCode + "' used before, own or unknown -> Invite_InviteCode");
				Result(listReply, ENUM_Result.ENUM_Result_Invite_InviteCode);
				return;
			}
			pPlayer.bUsedInvite = true;
			pPlayer.iDiamond += Rules.InviteRewardDiamond;
			pOwner.iDiamond += Rules.InviteRewardDiamond;
			++pOwner.iInviteCount;
			for (int i = 0; i < Rules.InviteTiers.GetLength(0); ++i)
			{
				if (Rules.InviteTiers[i, 0] == pOwner.iInviteCount)
				{
					AddGift(pOwner, Rules.InviteTiers[i, 1], "Invite reward: " + pOwner.iInviteCount + " friends");
				}
			}
			listReply.Add(PlayerUpdate(pPlayer));
			Note("2000 invite player " + pPlayer.iGUID + " used the code of " + pOwner.iGUID + " -> Invite_Success");
			Result(listReply, ENUM_Result.ENUM_Result_Invite_Success);
		}

		private void AddGift(PlayerState pPlayer, int iItem, string szNote)
		{
			GiftState pGift = new GiftState();
			pGift.iItem = iItem;
			pGift.szNote = szNote;
			pGift.Time = Now;
			pPlayer.Gifts.Add(pGift);
		}
		#endregion

		#region Purchases
		/// <summary>A Facebook-bound player gets the diamonds named by the product id ("diamond_100" → 100).</summary>
		private void OnPurchasesGoogle(PlayerState pPlayer, C_Pkt_CLtoLS_PurchasesGoogle pRequest, List<C_Packet> listReply)
		{
			Purchase(pPlayer, pRequest.m_szProductID, ENUM_Result.ENUM_Result_PurchasesGoogle_Success, ENUM_Result.ENUM_Result_PurchasesGoogle_FackbookBind, listReply);
		}

		/// <summary>Apple sends only a token: the diamonds are the last number in it.</summary>
		private void OnPurchasesApple(PlayerState pPlayer, C_Pkt_CLtoLS_PurchasesApple pRequest, List<C_Packet> listReply)
		{
			Purchase(pPlayer, pRequest.m_szPurchasesToken, ENUM_Result.ENUM_Result_PurchasesApple_Success, ENUM_Result.ENUM_Result_PurchasesApple_FackbookBind, listReply);
		}

		private void Purchase(PlayerState pPlayer, string szProduct, ENUM_Result eSuccess, ENUM_Result eBind, List<C_Packet> listReply)
		{
			ENUM_Result eResult = eBind;
			if (pPlayer.szFBUserID.Length > 0)
			{
				pPlayer.iDiamond += int.Parse(Regex.Match(szProduct, @"(\d+)\D*$").Groups[1].Value);
				eResult = eSuccess;
			}
			Note("purchase '" + szProduct + "' player " + pPlayer.iGUID + " -> " + eResult);
			Result(listReply, eResult);
		}
		#endregion

		#region Treasure
		/// <summary>
		/// A valid code not used by this player: its diamonds at once (1002), its items as gifts
		/// (the client's tip 170 reads "Code redeemed! Check your gifts."), Treasure_Success.
		/// Unknown: Treasure_Invalid; used before: Treasure_Used.
		/// </summary>
		private void OnTreasure(PlayerState pPlayer, C_Pkt_CLtoLS_Treasure pRequest, List<C_Packet> listReply)
		{
			string szCode = NormalizeCode(pRequest.m_szSerial);
			TreasureCode pCode;
			if (!m_Treasure.TryGetValue(szCode, out pCode))
			{
				Note("2400 treasure '" + pRequest.m_szSerial + "' player " + pPlayer.iGUID + ": unknown");
				Result(listReply, ExtraResult.Treasure_Invalid);
				return;
			}
			if (pPlayer.UsedTreasure.Contains(szCode))
			{
				Note("2400 treasure " + szCode + " player " + pPlayer.iGUID + ": used before");
				Result(listReply, ExtraResult.Treasure_Used);
				return;
			}
			pPlayer.UsedTreasure.Add(szCode);
			pPlayer.iDiamond += pCode.iDiamond;
			foreach (KeyValuePair<int, int> pair in pCode.Items)
			{
				for (int i = 0; i < pair.Value; ++i)
				{
					AddGift(pPlayer, pair.Key, "Treasure code " + szCode);
				}
			}
			listReply.Add(PlayerUpdate(pPlayer));
			Note("2400 treasure " + szCode + " player " + pPlayer.iGUID + ": " + pCode.Describe());
			Result(listReply, ENUM_Result.ENUM_Result_Treasure_Success);
		}
		#endregion
	}
}
