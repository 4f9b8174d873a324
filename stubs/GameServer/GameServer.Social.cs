// Stand-in for the game's server: friends and Facebook. Friends are the players this server knows
// whose Facebook ids the client lists, plus a few guest players offered as helpers; a friend's
// hero can be taken to battle, and friend points can be sent, each with a cooldown. There is no
// real Facebook: a bind only ties the id to the player.
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
	public partial class GameServer
	{
		#region Friends
		/// <summary>
		/// One 1901 per friend (Facebook friends first, then up to Rules.HelperCount guests, the
		/// server's own helpers first), each with a unique key; m_szTime is when the friend can be
		/// used again (fight mode) or sent a point again (send mode), "" when now. Then
		/// Friend_TimeFight or Friend_TimeFriendPoint.
		/// </summary>
		private void OnFriendTime(PlayerState pPlayer, C_Pkt_CLtoLS_FriendTime pRequest, List<C_Packet> listReply)
		{
			bool bFight = pRequest.m_iFriendTime == Rules.Time_Fight;
			List<PlayerState> listFriend = new List<PlayerState>();
			foreach (string szFB in pRequest.m_FriendFBUserID)
			{
				PlayerState pFriend;
				if (m_PlayersByFB.TryGetValue(szFB, out pFriend) && pFriend != pPlayer)
				{
					listFriend.Add(pFriend);
				}
			}
			List<PlayerState> listHelper = new List<PlayerState>();
			foreach (PlayerState pOther in m_Players.Values)
			{
				if (pOther != pPlayer && pOther.szFBUserID.Length == 0)
				{
					listHelper.Add(pOther);
				}
			}
			listHelper.Sort((pA, pB) => pA.bHelper != pB.bHelper ? (pA.bHelper ? -1 : 1) : pB.iGUID.CompareTo(pA.iGUID));
			for (int i = 0; i < listHelper.Count && i < Rules.HelperCount; ++i)
			{
				listFriend.Add(listHelper[i]);
			}

			DateTime Time = Now;
			foreach (PlayerState pFriend in listFriend)
			{
				int iHero = pFriend.BestHero();
				HeroState pHero = pFriend.Heroes[iHero];
				C_Pkt_LStoCL_FriendTime pPacket = new C_Pkt_LStoCL_FriendTime();
				pPacket.m_iGUIDFriend = pFriend.iGUID;
				pPacket.m_iHero = iHero;
				pPacket.m_iQuality = pHero.iQuality;
				pPacket.m_iLevel = pHero.iLevel;
				pPacket.m_szFBUserID = pFriend.FriendKey;
				DateTime Last;
				Dictionary<int, DateTime> Times = bFight ? pPlayer.FightUsed : pPlayer.PointSent;
				if (Times.TryGetValue(pFriend.iGUID, out Last))
				{
					DateTime Ready = bFight ? Last.AddMinutes(Rules.FriendFightCooldownMinutes) : Last.AddHours(Rules.FriendSendCooldownHours);
					if (Ready > Time)
					{
						pPacket.m_szTime = TimeText(Ready);
					}
				}
				listReply.Add(pPacket);
			}
			Note("1900 friend list (" + (bFight ? "fight" : "send") + ") player " + pPlayer.iGUID + ": " + listFriend.Count + " friends");
			Result(listReply, bFight ? ENUM_Result.ENUM_Result_Friend_TimeFight : ENUM_Result.ENUM_Result_Friend_TimeFriendPoint);
		}

		/// <summary>The friend gets Rules.FriendPointGift points; once a day per friend.</summary>
		private void OnFriendPoint(PlayerState pPlayer, C_Pkt_CLtoLS_FriendPoint pRequest, List<C_Packet> listReply)
		{
			PlayerState pFriend = Find(pRequest.m_iGUIDFriend);
			DateTime Time = Now;
			DateTime Last;
			if (pPlayer.PointSent.TryGetValue(pFriend.iGUID, out Last) && Last.AddHours(Rules.FriendSendCooldownHours) > Time)
			{
				Note("1902 friend point player " + pPlayer.iGUID + " to " + pFriend.iGUID + ": sent at " + TimeText(Last) + ", too soon");
				Result(listReply, ExtraResult.Friend_TooSoon);
				return;
			}
			pFriend.iFriendPoint += Rules.FriendPointGift;
			pPlayer.PointSent[pFriend.iGUID] = Time;
			listReply.Add(PlayerUpdate(pPlayer));
			Note("1902 friend point player " + pPlayer.iGUID + " (" + pRequest.m_szName + ") to " + pFriend.iGUID + ": now " + pFriend.iFriendPoint);
			Result(listReply, ENUM_Result.ENUM_Result_Friend_FriendPointSuccess);
		}
		#endregion

		#region Facebook
		/// <summary>Ties the Facebook id to the player; answers a Result in 8000-8999, which the client ignores.</summary>
		private void OnFacebookBind(PlayerState pPlayer, C_Pkt_CLtoLS_FacebookBind pRequest, List<C_Packet> listReply)
		{
			string szFB = pRequest.m_szFBUserID;
			PlayerState pOwner;
			int iResult;
			if (m_PlayersByFB.TryGetValue(szFB, out pOwner) && pOwner != pPlayer)
			{
				iResult = ExtraResult.FacebookBind_Taken;
			}
			else
			{
				m_PlayersByFB.Remove(pPlayer.szFBUserID);
				pPlayer.szFBUserID = szFB;
				m_PlayersByFB[szFB] = pPlayer;
				iResult = ExtraResult.FacebookBind_Success;
			}
			Note("1800 Facebook bind " + szFB + " player " + pRequest.m_iGUID + " -> " + iResult);
			Result(listReply, iResult);
		}

		/// <summary>
		/// The ids asked for and the player's own that have a high score on the stage and
		/// difficulty, best first, at most Rules.RankMax.
		/// </summary>
		private void OnFacebookRank(PlayerState pPlayer, C_Pkt_CLtoLS_FacebookRank pRequest, List<C_Packet> listReply)
		{
			List<string> listID = new List<string>(pRequest.m_FBUserID);
			if (pPlayer.szFBUserID.Length > 0 && !listID.Contains(pPlayer.szFBUserID))
			{
				listID.Add(pPlayer.szFBUserID);
			}
			List<KeyValuePair<string, int>> listScore = new List<KeyValuePair<string, int>>();
			foreach (string szID in listID)
			{
				PlayerState pFriend;
				StageRecord pRecord;
				if (m_PlayersByFB.TryGetValue(szID, out pFriend) && pFriend.Stages.TryGetValue(pRequest.m_iStage, out pRecord)
					&& pRecord.HighScore[pRequest.m_iDifficult] > 0)
				{
					listScore.Add(new KeyValuePair<string, int>(szID, pRecord.HighScore[pRequest.m_iDifficult]));
				}
			}
			listScore.Sort((pA, pB) => pA.Value != pB.Value ? pB.Value.CompareTo(pA.Value) : string.CompareOrdinal(pA.Key, pB.Key));
			if (listScore.Count > Rules.RankMax)
			{
				listScore.RemoveRange(Rules.RankMax, listScore.Count - Rules.RankMax);
			}
			C_Pkt_LStoCL_FacebookRankResult pResult = new C_Pkt_LStoCL_FacebookRankResult();
			pResult.m_iStage = pRequest.m_iStage;
			pResult.m_iDifficult = pRequest.m_iDifficult;
			pResult.m_FBUserID = new string[listScore.Count];
			pResult.m_Score = new int[listScore.Count];
			for (int i = 0; i < listScore.Count; ++i)
			{
				pResult.m_FBUserID[i] = listScore[i].Key;
				pResult.m_Score[i] = listScore[i].Value;
			}
			listReply.Add(pResult);
			Note("1801 Facebook rank stage " + pRequest.m_iStage + "/" + pRequest.m_iDifficult + ": " + listScore.Count + " scores");
		}
		#endregion
	}
}
