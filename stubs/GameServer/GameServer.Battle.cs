// Stand-in for the game's server: battles. StageEnter checks the entry and sends the battle data
// the client has no table for (stage, challenge, iron, waves and the stats of every unit that can
// appear: packets 1100-1106), computed from the stage id, its mode (Stage.iMod) and the client's
// Hero/Soldier rows; StageOver scores a win, pays it and records it.
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
	public partial class GameServer
	{
		#region StageEnter
		/// <summary>
		/// Checks: stage (and difficulty) open → Stage_Close; energy ≥ Stage.iEngry → Stage_Energy;
		/// heroes owned → Stage_HeroAtk / Stage_HeroDef; one unlocked soldier (not on Iron, whose
		/// soldiers come from the stage) → Stage_SoldierCount. Then the energy is spent and
		/// 1100, 1101, 1102, 1103×N, 1104×, 1105×, 1106×, [1004], 1002 and Stage_Success go out.
		/// </summary>
		private void OnStageEnter(PlayerState pPlayer, C_Pkt_CLtoLS_StageEnter pRequest, List<C_Packet> listReply)
		{
			int iStage = pRequest.m_iStageID;
			int iDiff = pRequest.m_iDifficult;
			bool bSoldier = false;
			foreach (int iSoldier in pRequest.m_Soldier)
			{
				bSoldier |= pPlayer.Telents.ContainsKey(iSoldier);
			}
			StageData pRow = m_Tables.Stage(iStage);
			StageRecord pRecord;
			ENUM_Result eResult = ENUM_Result.ENUM_Result_Stage_Success;
			if (!pPlayer.Stages.TryGetValue(iStage, out pRecord) || pRecord.Status[iDiff] != 1)
			{
				eResult = ENUM_Result.ENUM_Result_Stage_Close;
			}
			else if (pPlayer.iEnergy < pRow.iEngry)
			{
				eResult = ENUM_Result.ENUM_Result_Stage_Energy;
			}
			else if (pRequest.m_iHeroAtk > 0 && !pPlayer.Heroes.ContainsKey(pRequest.m_iHeroAtk))
			{
				eResult = ENUM_Result.ENUM_Result_Stage_HeroAtk;
			}
			else if (pRequest.m_iHeroDef > 0 && !pPlayer.Heroes.ContainsKey(pRequest.m_iHeroDef))
			{
				eResult = ENUM_Result.ENUM_Result_Stage_HeroDef;
			}
			else if (iDiff != 2 && !bSoldier)
			{
				eResult = ENUM_Result.ENUM_Result_Stage_SoldierCount;
			}
			if (eResult != ENUM_Result.ENUM_Result_Stage_Success)
			{
				Note("1300 stage enter " + iStage + "/" + iDiff + " player " + pPlayer.iGUID + " -> " + eResult);
				Result(listReply, eResult);
				return;
			}

			pPlayer.iEnergy -= pRow.iEngry;
			BattleState pBattle = new BattleState();
			pBattle.iStage = iStage;
			pBattle.iDifficult = iDiff;
			pBattle.iHeroAtk = pRequest.m_iHeroAtk;
			pPlayer.Battle = pBattle;

			PlayerState pFriend = Find(pRequest.m_iGUIDFriend);
			if (pFriend != null)
			{
				pFriend.iFriendPoint += Rules.FriendHelpPoint;
				pPlayer.FightUsed[pFriend.iGUID] = Now;
			}

			List<int> listMonster = AddStagePackets(iStage, iDiff, pRow, listReply);
			foreach (int iMonster in listMonster)
			{
				listReply.Add(MonsterPacket(iMonster));
			}
			List<int> listHero = new List<int>();
			foreach (int iHero in new int[] { pRequest.m_iHeroAtk, pRequest.m_iHeroDef, pRequest.m_iHeroFriend, Rules.HeroTutorialFriend })
			{
				if (iHero > Rules.HeroStart && !listHero.Contains(iHero))
				{
					listHero.Add(iHero);
					listReply.Add(HeroPacket(iHero));
				}
			}
			List<int> listUnit = new List<int>();
			foreach (int iSoldier in pRequest.m_Soldier)
			{
				listUnit.Add(iSoldier);
				if (iSoldier > 100 && iSoldier < 200)
				{
					listUnit.Add(iSoldier - 100);
				}
			}
			foreach (int iSoldier in pRow.iSID)
			{
				listUnit.Add(iSoldier);
			}
			listUnit.Add(Rules.SoldierFortress);
			listUnit.Add(Rules.SoldierWolf);
			List<int> listSent = new List<int>();
			foreach (int iSoldier in listUnit)
			{
				if (iSoldier > 0 && !listSent.Contains(iSoldier))
				{
					listSent.Add(iSoldier);
					listReply.Add(SoldierPacket(iSoldier));
				}
			}
			if (pRequest.m_iHeroFriend > Rules.HeroStart)
			{
				HeroState pHero = null;
				if (pFriend == null || !pFriend.Heroes.TryGetValue(pRequest.m_iHeroFriend, out pHero))
				{
					pHero = new HeroState();
				}
				C_Pkt_LStoCL_DataHeroCardsFriend pFriendHero = new C_Pkt_LStoCL_DataHeroCardsFriend();
				pFriendHero.m_iHero = pRequest.m_iHeroFriend;
				pFriendHero.m_iQuality = pHero.iQuality;
				pFriendHero.m_iLevel = pHero.iLevel;
				pFriendHero.m_iExp = pHero.iExp;
				listReply.Add(pFriendHero);
			}
			listReply.Add(PlayerUpdate(pPlayer));
			Note("1300 stage enter " + iStage + "/" + iDiff + " mode " + pRow.iMod + " player " + pPlayer.iGUID + ": energy " + pPlayer.iEnergy
				+ ", " + listMonster.Count + " monsters, " + listHero.Count + " heroes, " + listSent.Count + " soldiers; team: heroes " + pRequest.m_iHeroAtk + "/" + pRequest.m_iHeroDef
				+ ", friend " + pRequest.m_iGUIDFriend + " hero " + pRequest.m_iHeroFriend + ", soldiers " + string.Join(",", Array.FindAll(pRequest.m_Soldier, iSoldier => iSoldier > 0)) + " -> Stage_Success");
			Result(listReply, ENUM_Result.ENUM_Result_Stage_Success);
		}

		/// <summary>1100, 1101, 1102 and the waves; gives the monsters of the waves in order.</summary>
		private List<int> AddStagePackets(int iStage, int iDiff, StageData pRow, List<C_Packet> listReply)
		{
			int iMod = pRow.iMod;
			float fDis = (float)Math.Round(16.0 + 0.2 * iStage, 1);
			long lCastleHP = (600L + 150L * (iStage - 1)) * (4 + iDiff) / 4;
			if (iMod == 3 || iMod == 4)
			{
				// The fortress (mode 3) and the escort (mode 4) are unit 20 with HP =
				// castle HP / its own HP (ActorInfo): the castle HP carries their HP.
				C_Pkt_LStoCL_DBFSoldier pFortress = SoldierPacket(Rules.SoldierFortress);
				long lUnitHP = pFortress.m_iHP;
				long lTopHP = (long)(lUnitHP * Math.Pow(1 + pFortress.m_fHPGrowA, 29) + 29 * pFortress.m_fHPGrowB);
				lCastleHP = Math.Max(lCastleHP * lUnitHP, lTopHP);
			}
			int iModValue = 0;
			switch (iMod)
			{
				case 2:
				case 6:
					iModValue = Rules.MonsterTarget;
					break;
				case 3:
					iModValue = 60 + 2 * iStage;
					break;
				case 4:
					iModValue = (int)fDis - 1;
					break;
				case 7:
					iModValue = 100 + 4 * iStage;
					break;
			}

			int iWaveCount = 3 + (iStage - 1) / 10;
			C_Pkt_LStoCL_DBFStage pStage = new C_Pkt_LStoCL_DBFStage();
			pStage.m_iCastleHP = (int)lCastleHP;
			pStage.m_fCastleDis = fDis;
			pStage.m_iMoney = pRow.iMoney;
			pStage.m_iMod = iMod;
			pStage.m_iModValue = iModValue;
			pStage.m_iEngry = pRow.iEngry;
			pStage.m_iWave = iWaveCount >= 2 ? 2 : 1;
			listReply.Add(pStage);

			C_Pkt_LStoCL_DBFStageChallage pChallage = new C_Pkt_LStoCL_DBFStageChallage();
			pChallage.m_iC_Time = 90 + 3 * iStage + (iMod == 3 ? iModValue : 0);
			pChallage.m_bC_Hp = iMod == 1 && iStage % 4 == 0;
			pChallage.m_iC_Food = 40 + iStage;
			listReply.Add(pChallage);

			C_Pkt_LStoCL_DBFStageIron pIron = new C_Pkt_LStoCL_DBFStageIron();
			pIron.m_iI_Food = 100 + 4 * iStage;
			pIron.m_I_Soldier = pRow.iSID;
			pIron.m_I_SLv = IronLevels(pRow);
			listReply.Add(pIron);

			List<int> listMonster = new List<int>();
			int iTypes = Math.Min(9, 1 + (iStage + 3) / 4);
			for (int iWave = 1; iWave <= iWaveCount; ++iWave)
			{
				int iCount = Math.Min(10, (iWave + 1) / 2 + (iStage - 1) / 4);
				List<int> listID = new List<int>();
				for (int i = 0; i < iCount; ++i)
				{
					listID.Add(Rules.MonsterStart + 1 + (iWave * 3 + i + iStage) % iTypes);
				}
				if ((iMod == 2 || iMod == 6) && iWave == iWaveCount)
				{
					if (listID.Count >= 10)
					{
						listID.RemoveAt(listID.Count - 1);
					}
					listID.Add(Rules.MonsterTarget);
				}
				C_Pkt_LStoCL_DBFWave pWave = new C_Pkt_LStoCL_DBFWave();
				pWave.m_iWaveID = iWave;
				pWave.m_fTime = iWave == 1 ? 3f : (float)Math.Round(Math.Max(6.0, 20.0 - iStage / 2.0), 1);
				pWave.m_iLv = 1 + (iStage - 1) / 5 + (iWave - 1) / 3;
				pWave.m_MonsterID = listID.ToArray();
				listReply.Add(pWave);
				foreach (int iMonster in listID)
				{
					if (!listMonster.Contains(iMonster))
					{
						listMonster.Add(iMonster);
					}
				}
			}
			return listMonster;
		}

		/// <summary>Six Iron soldiers and levels from Stage.iI_SID0..5 / Lv0..5 (level 1 at least).</summary>
		private static int[] IronLevels(StageData pRow)
		{
			int[] iLevel = new int[6];
			for (int i = 0; i < 6; ++i)
			{
				iLevel[i] = Math.Max(1, pRow.iSLv[i]);
			}
			return iLevel;
		}
		#endregion

		#region Unit stats
		/// <summary>The client's Soldier row; attack skill = base soldier id (20/21 their own id).</summary>
		private C_Pkt_LStoCL_DBFSoldier SoldierPacket(int iSoldier)
		{
			SoldierData pRow = m_Tables.Soldier(iSoldier);
			C_Pkt_LStoCL_DBFSoldier pPacket = new C_Pkt_LStoCL_DBFSoldier();
			pPacket.m_iSoldierID = iSoldier;
			pPacket.m_iHP = pRow.iHP;
			pPacket.m_fHPGrowA = pRow.fHPGrowA;
			pPacket.m_fHPGrowB = pRow.fHPGrowB;
			pPacket.m_fAtk = pRow.fAtk;
			pPacket.m_fAtkGrowA = pRow.fAtkGrowA;
			pPacket.m_fAtkGrowB = pRow.fAtkGrowB;
			pPacket.m_fAtkRange = pRow.fAtkRange;
			pPacket.m_fAtkSpeed = pRow.fAtkSpeed;
			pPacket.m_fMoveSpeed = WireSpeed(pRow.fMoveSpeed);
			pPacket.m_fAERange = pRow.fAERange;
			pPacket.m_bIsFly = pRow.bIsFly;
			pPacket.m_bAtkF = pRow.bAtkF;
			pPacket.m_bAtkG = pRow.bAtkG;
			pPacket.m_iSkillID = pRow.iSkillID;
			pPacket.m_iFood = pRow.iFood;
			pPacket.m_iCost = pRow.iCost;
			pPacket.m_iAtkID = iSoldier % 100;
			return pPacket;
		}

		/// <summary>The client's Hero row; attack skill 3000+xx, hero skill Hero.iSkillID (4000xx).</summary>
		private C_Pkt_LStoCL_DBFHero HeroPacket(int iHero)
		{
			HeroData pRow = m_Tables.Hero(iHero);
			int iIndex = iHero - Rules.HeroStart;
			C_Pkt_LStoCL_DBFHero pPacket = new C_Pkt_LStoCL_DBFHero();
			pPacket.m_iHeroID = iHero;
			pPacket.m_iAtkID = 3000 + iIndex;
			pPacket.m_iHP = pRow.iHP;
			pPacket.m_fHPGrowA = pRow.fHPGrowA;
			pPacket.m_fHPGrowB = pRow.fHPGrowB;
			pPacket.m_fAtk = pRow.fAtk;
			pPacket.m_fAtkGrowA = pRow.fAtkGrowA;
			pPacket.m_fAtkGrowB = pRow.fAtkGrowB;
			pPacket.m_fAtkRange = pRow.fAtkRange;
			pPacket.m_fAtkSpeed = pRow.fAtkSpeed;
			pPacket.m_fMoveSpeed = WireSpeed(pRow.fMoveSpeed);
			pPacket.m_fAERange = pRow.fAERange;
			pPacket.m_bIsFly = pRow.bIsFly;
			pPacket.m_bAtkF = pRow.bAtkFly;
			pPacket.m_bAtkG = pRow.bAtkGround;
			pPacket.m_iSkillID = pRow.iSkillID;
			pPacket.m_fHeroCD = pRow.fHeroCD;
			pPacket.m_iCost = pRow.iCost;
			pPacket.m_iSecCost = pRow.iSecCost;
			pPacket.m_iSkillCost = pRow.iSkillCost;
			pPacket.m_iCastleSkill = pRow.iCastleSkill;
			return pPacket;
		}

		/// <summary>
		/// Monsters have no stat table on the client: their stats come from the monster number
		/// (id - 200100), scaled on soldier 1 so both sides stay in proportion. 200110 is the boss
		/// target of modes 2 and 6. Attack skill 300+number.
		/// </summary>
		private C_Pkt_LStoCL_DBFMonster MonsterPacket(int iMonster)
		{
			int iIndex = iMonster - Rules.MonsterStart;
			C_Pkt_LStoCL_DBFSoldier pBase = SoldierPacket(1);
			C_Pkt_LStoCL_DBFMonster pPacket = new C_Pkt_LStoCL_DBFMonster();
			pPacket.m_iMonsterID = iMonster;
			pPacket.m_iAtkID = 300 + iIndex;
			pPacket.m_fHPGrowA = pBase.m_fHPGrowA;
			pPacket.m_fHPGrowB = pBase.m_fHPGrowB;
			pPacket.m_fAtkGrowA = pBase.m_fAtkGrowA;
			pPacket.m_fAtkGrowB = pBase.m_fAtkGrowB;
			pPacket.m_bAtkG = true;
			if (iMonster == Rules.MonsterTarget)
			{
				pPacket.m_iHP = pBase.m_iHP * 12;
				pPacket.m_fAtk = Round(pBase.m_fAtk * 2);
				pPacket.m_fAtkRange = 1f;
				pPacket.m_fAtkSpeed = 1.5f;
				pPacket.m_fMoveSpeed = Round(pBase.m_fMoveSpeed * 0.7f);
				pPacket.m_fAERange = 1.5f;
				pPacket.m_bAtkF = true;
				pPacket.m_iFood = 20;
				return pPacket;
			}
			bool bRanged = iIndex % 3 == 0;
			bool bFly = iIndex == 5 || iIndex == 8;
			pPacket.m_iHP = (int)(pBase.m_iHP * (0.5 + 0.1 * iIndex) * (bRanged ? 0.8 : 1.0) * (bFly ? 0.9 : 1.0));
			pPacket.m_fAtk = Round(pBase.m_fAtk * (0.5f + 0.1f * iIndex));
			pPacket.m_fAtkRange = bRanged ? 3f : (bFly ? 1.5f : Math.Max(0.5f, pBase.m_fAtkRange));
			pPacket.m_fAtkSpeed = Round(1.0f + 0.1f * (iIndex % 4));
			pPacket.m_fMoveSpeed = Round(pBase.m_fMoveSpeed * (0.9f + 0.05f * (iIndex % 3)));
			pPacket.m_fAERange = iIndex == 7 ? 1.5f : 0f;
			pPacket.m_bIsFly = bFly;
			pPacket.m_bAtkF = bRanged || bFly;
			pPacket.m_iFood = 2 + iIndex / 2;
			return pPacket;
		}

		private static float Round(float fValue)
		{
			return (float)Math.Round(fValue, 2);
		}

		/// <summary>
		/// The client multiplies the packet's move speed by 0.0025 (Data_Actor). The tables hold
		/// the speed the unit moves a frame (0.012), as the info pages show it, so a table speed
		/// under 0.5 is sent divided by 0.0025 (0.012 → 4.8); a larger one is sent as it is.
		/// </summary>
		private static float WireSpeed(float fTableSpeed)
		{
			return fTableSpeed < 0.5f ? Round(fTableSpeed / 0.0025f) : fTableSpeed;
		}
		#endregion

		#region StageOver
		/// <summary>
		/// A loss only counts. A win: score from the report (goal → Stage.iMoney, 10 a second under
		/// Stage.iPastTime, 10 a soldier under Stage.iSoldier, at least 10 + kills) plus the castle
		/// gold talent (9003), stars as the client counts them, the record updated (high score by
		/// difficulty, stars, challenge/iron opened, next stage opened), gold paid (doubled by the
		/// double-reward item and by a gold activity), hero exp Score/10 (doubled by an exp
		/// activity), rewards, soldiers this clear unlocks; 1002, 1006, 1003, 1005 and then 1302.
		/// A restart's second StageOver (no StageEnter) is scored the same way; one with no StageEnter
		/// of that stage before it (the tests' shortcut) gets no double reward and no hero exp.
		/// </summary>
		private void OnStageOver(PlayerState pPlayer, C_Pkt_CLtoLS_StageOver pRequest, List<C_Packet> listReply)
		{
			int iStage = pRequest.m_iStageID;
			int iDiff = pRequest.m_iDifficult;
			StageRecord pRecord = pPlayer.Stages[iStage];
			if (!pRequest.m_bWinLose)
			{
				++pRecord.iLose;
				Note("1301 stage over " + iStage + "/" + iDiff + " player " + pPlayer.iGUID + ": lost (" + pRecord.iLose + " losses)");
				return;
			}

			StageData pRow = m_Tables.Stage(iStage);
			BattleState pBattle = pPlayer.Battle;
			if (pBattle != null && (pBattle.iStage != iStage || pBattle.iDifficult != iDiff))
			{
				pBattle = null;
			}
			int iSecond = pRequest.m_iTime / 1000;
			int iSoldierCount = 0;
			foreach (int iCount in pRequest.m_SoldierCount)
			{
				iSoldierCount += iCount;
			}
			int iKill = 0;
			foreach (int iCount in pRequest.m_KillCount)
			{
				iKill += iCount;
			}
			int iScore = (pRequest.m_bTarget ? pRow.iMoney : 0)
				+ Math.Max(0, pRow.iPastTime - iSecond) * 10
				+ Math.Max(0, pRow.iSoldier - iSoldierCount) * 10;
			if (iScore < 10)
			{
				iScore = 10 + iKill;
			}
			int iBonusLevel;
			pPlayer.Telents.TryGetValue(9003, out iBonusLevel);
			iScore += (int)(iScore * 0.05f * iBonusLevel);
			int iStar = (pRequest.m_bTarget ? 1 : 0) + (iSecond < pRow.iPastTime ? 1 : 0) + (iSoldierCount < pRow.iSoldier ? 1 : 0);

			C_Pkt_LStoCL_StageResult pResult = new C_Pkt_LStoCL_StageResult();
			pResult.m_iStageID = iStage;
			pResult.m_iDifficult = iDiff;
			pResult.m_iScoreOld = pRecord.HighScore[iDiff];
			pResult.m_iStarOld = pRecord.iStar;
			pResult.m_bChallage = pRecord.HighScore[1] > 0;
			pResult.m_bIron = pRecord.HighScore[2] > 0;
			pResult.m_iScoreNew = iScore;
			pResult.m_iStarNew = iStar;
			pResult.m_bDoubleReward = pBattle != null && pBattle.bDouble;

			++pRecord.iWin;
			pRecord.HighScore[iDiff] = Math.Max(pRecord.HighScore[iDiff], iScore);
			pRecord.iStar = Math.Max(pRecord.iStar, iStar);
			if (iDiff < 2)
			{
				pRecord.Status[iDiff + 1] = 1;
			}
			if (m_Tables.Stage(iStage + 1) != null && !pPlayer.Stages.ContainsKey(iStage + 1))
			{
				pPlayer.Stages[iStage + 1] = new StageRecord();
			}

			bool bMoneyDay = m_listActivity.Exists(pActivity => pActivity.iType == 3 && pActivity.iStage == iStage);
			bool bExpDay = m_listActivity.Exists(pActivity => pActivity.iType == 2 && pActivity.iStage == iStage);
			int iMoney = iScore * (pResult.m_bDoubleReward ? 2 : 1) * (bMoneyDay ? 2 : 1);
			pPlayer.iMoney += iMoney;
			if (pBattle != null)
			{
				pBattle.bDouble = false;
			}

			List<int> listReward = new List<int>();
			listReward.Add(Rules.Materials[(iStage + iDiff) % Rules.Materials.Length]);
			if (pResult.m_iScoreOld == 0)
			{
				listReward.Add(Rules.Item_FriendTicket);
			}
			if (iStar == 3 && pResult.m_iStarOld < 3)
			{
				listReward.Add(Rules.Item_DiamondTicket);
			}
			if (iDiff > 0)
			{
				listReward.Add(Rules.WarItems[iStage % Rules.WarItems.Length]);
			}
			foreach (int iItem in listReward)
			{
				AddItem(pPlayer, iItem, 1);
			}
			pResult.m_Item = listReward.ToArray();

			int iHero = pBattle != null ? pBattle.iHeroAtk : 0;
			bool bHero = pPlayer.Heroes.ContainsKey(iHero);
			if (bHero)
			{
				m_Tables.AddExp(pPlayer.Heroes[iHero], iScore / 10 * (bExpDay ? 2 : 1));
			}

			List<int> listUnlock = new List<int>();
			foreach (int iTelent in m_Tables.TelentsUnlockedBy(iStage, iDiff))
			{
				if (!pPlayer.Telents.ContainsKey(iTelent))
				{
					pPlayer.Telents[iTelent] = 1;
					listUnlock.Add(iTelent);
				}
			}

			listReply.Add(PlayerUpdate(pPlayer));
			SortedSet<int> listItem = new SortedSet<int>(listReward);
			foreach (int iItem in listItem)
			{
				listReply.Add(ItemPacket(pPlayer, iItem));
			}
			if (bHero)
			{
				listReply.Add(HeroCard(pPlayer, iHero));
			}
			foreach (int iTelent in listUnlock)
			{
				listReply.Add(TelentPacket(pPlayer, iTelent));
			}
			listReply.Add(pResult);
			Note("1301 stage over " + iStage + "/" + iDiff + " player " + pPlayer.iGUID + ": won, score " + iScore + ", " + iStar
				+ " stars, gold +" + iMoney + ", rewards [" + string.Join(",", listReward) + "], unlocked [" + string.Join(",", listUnlock) + "]");
		}
		#endregion
	}
}
