using System.Collections.Generic;
using GameServerStandIn;
using LibUnity;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class DataTests
{
	[Fact]
	public void DBFDataBindsEveryTableForTheIdsTheJobsUse()
	{
		Host.Reset();
		new GameObject("DBFData").AddComponent<DBFData>();
		// Each check reads one id from one table, so a table left unbound fails its own check.
		Assert.NotEqual("Language error!!", DBFData.m_DBFString.GetSting(373));
		Assert.Equal(1, DBFData.m_DBFStage.GetMod(1));
		Assert.NotEqual(0, DBFData.m_DBFStage.GetShowTalkID(50));
		Assert.True(DBFData.m_DBFSoldier.GetAtkFly(2));
		Assert.False(DBFData.m_DBFSoldier.IsNull(111));
		Assert.NotNull(DBFData.m_DBFHero.GetIcon(300011));
		Assert.Equal(eBuffType.NoFly, DBFData.m_DBFSkill.GetBuffType(DBFData.m_DBFSkill.GetsBuffID(400005)));
		Assert.True(DBFData.m_DBFItem.GetDiamond((int)Bag.Energy) > 0);
		Assert.Equal(10000 + (int)eWarItemType.ITEM_AngryFull, DBFData.m_DBFItem.GetType(17));
		Assert.True(DBFData.m_DBFPowerUp.GetUpChance(12) > 0);
		Assert.True(DBFData.m_DBFHeroLv.GetLvExp(60) > DBFData.m_DBFHeroLv.GetLvExp(59));
		Assert.Equal(2, DBFData.m_DBFTelent.CheckLock(1, 0));
		Assert.True(DBFData.m_DBFTelent.GetLvGold(9008, 9) > 0);
		Assert.True(DBFData.m_DBFMonster.GetTop(200110) > 0);
	}

	[Fact]
	public void ANewGuestReceivesPlayerDataThenTalentsHeroesAndItems()
	{
		GameServer pServer = new GameServer();
		ClientNetwork pNet = new ClientNetwork();
		List<int> listGot = new List<int>();
		pNet.m_pfDataPlayer = p => { Assert.True(p.m_bFirstLogin); listGot.Add(p.p_idx); };
		pNet.m_pfDataTelent = p => listGot.Add(p.p_idx);
		pNet.m_pfDataHeroCards = p => listGot.Add(p.p_idx);
		pNet.m_pfDataItemBag = p => listGot.Add(p.p_idx);
		pNet.Initialize();
		// The port passed to SetAddress is whatever Start returns.
		pNet.SetAddress("127.0.0.1", pServer.Start(0));
		Assert.True(pNet.Send_LoginGUID(0));
		// Polls every 5 ms, at most 500 times (about 2.5 s), and stops as soon as index 1006 has
		// been recorded.
		for (int i = 0; i < 500 && !listGot.Contains(1006); i++)
		{
			System.Threading.Thread.Sleep(5);
			pNet.Process();
		}
		pServer.Stop();
		// The player data handler must fire first, and 1005, 1003 and 1006 must then follow in
		// that order.
		Assert.Equal(1001, listGot[0]);
		Assert.True(listGot.IndexOf(1005) < listGot.IndexOf(1003) && listGot.IndexOf(1003) < listGot.IndexOf(1006));
	}
}
