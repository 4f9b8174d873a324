/*
 * Drives the client through the stage map, stage info, army and hero setup, helper choice and
 * friend page against the shared fixture server. Progress is set up without playing a battle. Ask
 * sends raw requests on a second ClientNetwork, and Clear uses it to record a won stage. Again
 * then restarts the client on the saved prefs, so the pages show what the server holds. Tests read
 * nodes and labels through Host.Find, which returns null for an absent node.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// From the stage map to the start of a fight: the map, its activity marks, the stage info, the
/// army setup, the helper choice and the friend page.
/// </summary>
[Collection("Game")]
public class MapTests
{
	/// <summary>
	/// Shared by every test in the class and created on the first Ask. Its handlers store every
	/// result or stage-result reply in s_pReply.
	/// </summary>
	static ClientNetwork s_pNet;
	static C_Packet s_pReply;

	/// <summary>
	/// The server's own request on a second connection (a player's progress without playing a
	/// battle); gives the last reply, the result or the stage result.
	/// </summary>
	static C_Packet Ask(C_Packet pRequest)
	{
		if (s_pNet == null)
		{
			s_pNet = new ClientNetwork();
			s_pNet.m_pfResult = p => s_pReply = p;
			s_pNet.m_pfStageResult = p => s_pReply = p;
			s_pNet.Initialize();
			s_pNet.SetAddress("127.0.0.1", GameFixture.Server.Port);
		}
		// Cleared before sending, so the loop waits for this request's reply and not a stale one.
		s_pReply = null;
		Assert.True(s_pNet.Send(null, pRequest));
		// Polls up to 10000 times with 1 ms sleeps, so a reply gets at least ten seconds. If none
		// arrives, the assert below fails the test.
		for (int i = 0; i < 10000 && s_pReply == null; i++)
		{
			Thread.Sleep(1);
			s_pNet.Process();
		}
		Assert.NotNull(s_pReply);
		return s_pReply;
	}

	static int Clear(int iGUID, int iStage, int iDiff)
	{
		// Reports a win with the target met at the given difficulty.
		C_Pkt_CLtoLS_StageOver pOver = new C_Pkt_CLtoLS_StageOver { m_iGUID = iGUID, m_iStageID = iStage, m_iDifficult = iDiff, m_iTime = 20000, m_bWinLose = true, m_bTarget = true };
		// The cast throws if the server answers with a plain result instead of a stage result,
		// which fails the test.
		return ((C_Pkt_LStoCL_StageResult)Ask(pOver)).m_iScoreNew;
	}

	/// <summary>
	/// Logs in again as that returning player, so the client has what the server has.
	/// </summary>
	static void Again(string strPrefs)
	{
		Play.Start(strPrefs);
		Play.Click("Btn_Guest");
		Play.Until(() => Play.OnMain(), 5, "the main page");
	}

	static void OpenMap()
	{
		Play.Click("Btn_Menu_Maps");
		Play.Until(() => Play.Shows("S_ActMapMoney"), 5, "the map");
	}

	static string Label(string strPath)
	{
		// If Host.Find returns null for a missing node, this call throws.
		return Host.Find(strPath).GetComponent<UILabel>().text;
	}

	[Fact]
	public void MapShowsClearedOpenAndLockedStagesWithStars()
	{
		Play.ReturningGuest();
		// Stage 1 is cleared at all three difficulties (0, 1, 2), stage 2 at two, and stage 3 at
		// none.
		for (int i = 0; i < 3; i++)
			Clear(PlayerData.iGUID, 1, i);
		Clear(PlayerData.iGUID, 2, 0);
		Clear(PlayerData.iGUID, 2, 1);
		OpenMap();
		string strMap = Host.Show();
		// The four stages show four different background sprites: all difficulties cleared, two
		// cleared, open but uncleared, and locked.
		Assert.Contains("Stage01 [click]\n      S_StageBg <ui_map_00_004>", strMap);
		Assert.Contains("Stage02 [click]\n      S_StageBg <ui_map_00_003>", strMap);
		Assert.Contains("Stage03 [click]\n      S_StageBg <ui_map_00_002>", strMap);
		Assert.Contains("Stage04 [disabled]\n      S_StageBg <ui_map_00_001>", strMap);
		// Stage 1 shows a third star (pStar2), while stage 3 does not even have the first.
		Assert.NotNull(Host.Find("Stage01/pStar2"));
		Assert.Null(Host.Find("Stage03/pStar0"));
		Assert.False(Host.Click("Stage04"));
	}

	[Fact]
	public void MapMarksTheExpAndMoneyStagesOfTheServersActivities()
	{
		Play.ReturningGuest();
		OpenMap();
		// The first value of each activity dictionary is the marked stage. The two must differ, so
		// each mark is looked for on its own stage.
		int iExp = new List<int>(StaticPoint.pActivity.Activity_Exp.Values)[0];
		int iMoney = new List<int>(StaticPoint.pActivity.Activity_Money.Values)[0];
		Assert.NotEqual(iExp, iMoney);
		// The map is left and opened again, and the wait first makes sure the old map object is
		// gone.
		Play.Click("Btn_Menu_Main");
		Play.Until(() => Play.OnMain() && !Play.Shows("P_Map(Clone)"), 5, "the main page");
		OpenMap();
		Play.Until(() => Play.Shows("S_ActMapExp"), 5, "the exp mark");
		Assert.NotNull(Host.Find(string.Format("Stage{0:00}/S_ActMapExp", iExp)));
		Assert.NotNull(Host.Find(string.Format("Stage{0:00}/S_ActMapMoney", iMoney)));
		// Neither mark may appear a second time.
		Assert.Null(Host.Find("S_ActMapExp#2"));
		Assert.Null(Host.Find("S_ActMapMoney#2"));
	}

	[Fact]
	public void StageInfoOffersTheUnlockedDifficultiesWithTheirGoalAndScore()
	{
		Play.ReturningGuest();
		// Only difficulty 0 of stage 1 is cleared, and the own score shown must equal the one the
		// server returned.
		int iScore = Clear(PlayerData.iGUID, 1, 0);
		OpenMap();
		Play.Click("Stage01");
		Play.Until(() => Label("pLbPScore") == iScore.ToString(), 5, "the own score");
		Assert.Equal("STAGE 01", Label("Lb_UITitle"));
		Assert.Equal(DBFData.m_DBFString.GetSting(DBFData.m_DBFStage.GetSrcID(1)), Label("Lb_Src"));
		Assert.Equal(Color.white, Host.Find("pSStar2").GetComponent<UISprite>().color);
		Assert.Equal(Color.gray, Host.Find("pSChallenge").GetComponent<UISprite>().color);
		Assert.Null(Host.Find("Obj_Condition"));
		// Difficulty 2 stays unclickable, and no condition panel shows while the easy mode is
		// picked.
		Assert.False(Host.Click("Btn_Mod2"));

		// Btn_Mod1 switches to the challenge difficulty. Its score is 0 because it was never
		// cleared, and it shows the time condition but not the iron one.
		Play.Click("Btn_Mod1");
		Play.Until(() => Label("pLbPScore") == "0", 5, "the challenge score");
		Assert.Equal(eStageDifficulty.Challage, MainData.pDifficulty);
		Assert.Equal("Challenge Rules", Label("Lb_ConditionTitle"));
		Assert.NotNull(Host.Find("Obj_SChallage/Obj_C_Time"));
		Assert.Null(Host.Find("Obj_SIron"));
		Assert.Equal("ui_atlas_battle_05", Host.Find("S_BattleIcon").GetComponent<UISprite>().spriteName);

		Play.Click("Stage02");
		Play.Until(() => Label("Lb_UITitle") == "STAGE 02", 5, "stage 2");
		// Stage 2 was never cleared, so its challenge button refuses and the difficulty falls back
		// to Easy.
		Assert.False(Host.Click("Btn_Mod1"));
		Assert.Equal(eStageDifficulty.Easy, MainData.pDifficulty);
	}

	[Fact]
	public void FacebookFriendsShowOnTheMapAndInTheStageRank()
	{
		try
		{
			// The first account is a Facebook one. It clears stage 1 so that its score appears in
			// the other player's rank.
			FB.SetAccount("fb-rank-bob", "Bob", "bob@example.org");
			Play.Start(Play.NewInstall());
			Play.Click("Btn_FaceBook");
			Play.Until(() => PlayerData.iGUID != 0, 5, "Bob's account");
			int iBobScore = Clear(PlayerData.iGUID, 1, 0);

			// Bob has reached stage 2.
			string strAnn = Play.NewInstall();
			// Play.Player gets the new prefs, a second Facebook user, and a friend entry for the
			// first account at stage 2.
			Play.Player("--prefs", strAnn, "--fb-user", "fb-rank-ann,Ann,ann@example.org", "--fb-friend", "fb-rank-bob,Bob,2");
			Play.Click("Btn_FaceBook");
			Play.Until(() => PlayerData.iGUID != 0, 5, "Ann's account");
			// The second account then logs in as guest on its own prefs and opens the friend page
			// before the map.
			Play.Start(strAnn);
			Play.Click("Btn_Guest");
			Play.Until(() => Play.OnMain(), 5, "the main page");
			Play.Click("Btn_Menu_Social");
			Play.Until(() => Play.Shows("Lb_Name \"Bob\""), 5, "Bob on the friend page");
			OpenMap();
			// The friend marker sits on stage 2 only. The stage 1 rank shows the friend's score in
			// the first row and dashes in the second.
			Assert.NotNull(Host.Find("Stage02/S_BgFB"));
			Assert.Null(Host.Find("Stage01/S_BgFB"));
			Play.Click("Stage01");
			Play.Until(() => Label("pLbScore0") == iBobScore.ToString(), 5, "Bob's score");
			Assert.Equal("----", Label("pLbScore1"));
		}
		finally
		{
			// Reset in finally so the Facebook account and friend data do not carry into later
			// tests of the collection.
			FB.SetAccount(null, null, null);
			PlayerData.m_FBData = new FBData();
		}
	}

	[Fact]
	public void SoldiersToWarAreSixAtMostAndKeptForTheNextStart()
	{
		string strPrefs = Play.ReturningGuest();
		// Clearing stages 1 to 6 makes seven soldiers available after the relogin.
		for (int i = 1; i <= 6; i++)
			Clear(PlayerData.iGUID, i, 0);
		Again(strPrefs);
		Play.Click("Obj_BtnSetSoldier2");
		Play.Until(() => Host.Find("Obj_BtnStatu#7") != null, 5, "seven soldiers");
		// Clicking rows 2 to 7 leaves soldiers 1 to 6 chosen and row 7 on Standby. Six is the
		// limit, so the last pick is refused.
		for (int i = 2; i <= 7; i++)
			Play.Click("Obj_BtnStatu#" + i);
		Assert.Equal(new int[] { 1, 2, 3, 4, 5, 6 }, MainData.iSoliderID);
		Assert.Equal("Standby", Label("Obj_BtnStatu/Lb_Check#7"));
		// Deselecting row 1 frees a slot, so row 7 now goes to battle. After the relogin the saved
		// list is 2 to 7, and the fifth slot shows soldier 7's icon.
		Play.Click("Obj_BtnStatu#1");
		Play.Click("Obj_BtnStatu#7");
		Assert.Equal("To Battle", Label("Obj_BtnStatu/Lb_Check#7"));
		Play.Click("Btn_Menu_Main");
		Again(strPrefs);
		Assert.Equal(new int[] { 2, 3, 4, 5, 6, 7 }, MainData.iSoliderID);
		Assert.Equal(DBFData.m_DBFSoldier.GetIcon(7), Host.Find("Obj_BtnSetSoldier5/SoldierIcon").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void AttackAndGuardHeroesExcludeEachOtherAndAreKept()
	{
		string strPrefs = Play.ReturningGuest();
		Play.Click("Obj_BtnSetHero");
		Play.Until(() => Host.Find("HeroGroup#2") != null, 5, "the hero list");
		// Hero 1 becomes the attacker and hero 2 the guard.
		Play.Click("Obj_BtnAtkHero#1");
		Play.Click("Obj_BtnGuard#2");
		Assert.Equal(300001, MainData.iMyHeroID);
		Assert.Equal(300002, MainData.iMyDefHeroID);
		// Making hero 1 the guard clears it as attacker (0), so one hero never holds both roles.
		Play.Click("Obj_BtnGuard#1");
		Assert.Equal(0, MainData.iMyHeroID);
		Assert.Equal(300001, MainData.iMyDefHeroID);
		// Hero 2 then becomes the attacker. The two rows show different check sprites, and both
		// choices survive a relogin.
		Play.Click("Obj_BtnAtkHero#2");
		Assert.Equal("ui_atlas_common_14", Host.Find("Obj_BtnAtkHero/pS_CheckBg#2").GetComponent<UISprite>().spriteName);
		Assert.Equal("ui_atlas_common_15", Host.Find("Obj_BtnAtkHero/pS_CheckBg#1").GetComponent<UISprite>().spriteName);
		Play.Click("Btn_Menu_Main");
		Again(strPrefs);
		Assert.Equal(300002, MainData.iMyHeroID);
		Assert.Equal(300001, MainData.iMyDefHeroID);
		Assert.Equal(DBFData.m_DBFHero.GetIcon(300002), Host.Find("Obj_SSetHeroHead").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void HeroListRepliesAndPicksOpenNothingTwice()
	{
		Play.ReturningGuest();
		Play.Click("Obj_BtnSetHero");
		// The button is clicked twice. After a one-second wait there must still be no third
		// HeroGroup.
		Play.Click("Obj_BtnSetHero");
		Play.Until(() => Host.Find("HeroGroup#2") != null, 5, "the hero list");
		Scenes.Wait(1);
		Assert.Null(Host.Find("HeroGroup#3"));
		// The attack, guard and info buttons of the same row together may open the hero info page
		// only once.
		Play.Click("Obj_BtnAtkHero#1");
		Play.Click("Obj_BtnGuard#1");
		Play.Click("Obj_BtnHeroInfo#1");
		Scenes.Wait(0.5f);
		Assert.NotNull(Host.Find("P_HeroInfo"));
		Assert.Null(Host.Find("P_HeroInfo#2"));
	}

	[Fact]
	public void FightStartsWithTheChosenHelperOrNone()
	{
		string strPrefs = Play.ReturningGuest();
		StringWriter pLog = new StringWriter();
		// The server's log is captured to read the team sent to the fight. Each read locks the
		// writer.
		GameFixture.Server.Log = pLog;
		OpenMap();
		Play.Click("Stage01");
		Play.Click("Btn_ToBattle");
		Play.Until(() => Play.Shows("G_ToBattle(Clone) [click]"), 5, "the helpers");
		Assert.Equal("To Battle", Label("Btn_Send/Lb_Src#2"));
		Btn_Friend pFriend = Host.Find("Btn_Send#2").GetComponent<Btn_Friend>();
		// The expected line carries the helper's GUID and hero, read from the second helper
		// button, and soldier 1.
		string strTeam = "team: heroes 0/0, friend " + pFriend.iFriGUID + " hero " + pFriend.iHeroID + ", soldiers 1 ->";
		Play.Click("Btn_Send#2");
		Play.Until(() => Play.Shows("scene S_Fight"), 5, "the fight");
		Play.Until(() => { lock (pLog) return pLog.ToString().Contains(strTeam); }, 5, strTeam);

		Again(strPrefs);
		OpenMap();
		Play.Click("Stage01");
		Play.Click("Btn_ToBattle");
		Play.Until(() => Play.Shows("G_ToBattle(Clone) [click]"), 5, "the helpers");
		// After a relogin the same helper can no longer be picked. The fight starts from
		// G_ToBattle, and the log shows friend 0 and hero 0.
		Assert.False(Host.Click("Btn_Send#2"));
		Play.Click("G_ToBattle");
		Play.Until(() => Play.Shows("scene S_Fight"), 5, "the fight");
		Play.Until(() => { lock (pLog) return pLog.ToString().Contains("team: heroes 0/0, friend 0 hero 0, soldiers 1 ->"); }, 5, "no helper");
		GameFixture.Server.Log = null;
	}

	[Fact]
	public void NotEnoughEnergyKeepsThePlayerOnTheMap()
	{
		Play.ReturningGuest();
		C_Pkt_CLtoLS_StageEnter pEnter = new C_Pkt_CLtoLS_StageEnter { m_iGUID = PlayerData.iGUID, m_iStageID = 1, m_Soldier = new int[] { 1 } };
		// The loop condition itself sends each entry request, so the body is empty. The loop ends
		// when the server stops answering success.
		while (((C_Pkt_SStoCL_Result)Ask(pEnter)).m_iResult == (int)ENUM_Result.ENUM_Result_Stage_Success)
		{
		}
		Play.Click("Btn_Menu_Main");
		// The wait checks that the client's energy is below stage 1's cost before the map opens.
		Play.Until(() => PlayerData.iEnergy < DBFData.m_DBFStage.GetEngry(1), 5, "the energy");
		OpenMap();
		Play.Click("Stage01");
		Play.Click("Btn_ToBattle");
		// The tip must appear within 2 s. One second later, the social page must still not have
		// opened.
		Play.Until(() => Play.Shows("\"Not enough energy.\""), 2, "the energy tip");
		Scenes.Wait(1);
		Assert.False(Play.Shows("P_Social"));
	}

	[Fact]
	public void FriendPointsGoOncePerFriendUntilTheCooldownEnds()
	{
		Play.ReturningGuest();
		Play.Click("Btn_Menu_Social");
		Play.Until(() => Host.Find("Btn_Send#2") != null, 5, "the friends");
		Assert.Equal("Send Points", Label("Btn_Send/Lb_Src#1"));
		// One point goes to friend 1, and a second send to the same friend is refused.
		Play.Click("Btn_Send#1");
		Play.Until(() => !Play.Shows("\"Please wait...\""), 5, "the sent point");
		Play.Click("Btn_Send#1");
		Play.Until(() => Play.Shows("Could not send friend points."), 5, "the refusal");

		Play.Click("Btn_Menu_Main");
		Play.Click("Btn_Menu_Social");
		// After the page reopens, friend 1's button is disabled, while friend 2 can still be sent
		// to once. After that, both buttons are disabled.
		Play.Until(() => Host.Find("Btn_Send#2") != null && Play.Shows("Btn_Send [disabled]"), 5, "the friends again");
		Assert.False(Host.Click("Btn_Send#1"));
		Play.Click("Btn_Send#2");
		Play.Until(() => !Play.Shows("\"Please wait...\""), 5, "the second point");
		Play.Click("Btn_Menu_Main");
		Play.Click("Btn_Menu_Social");
		Play.Until(() => Host.Find("Btn_Send#2") != null && Play.Shows("Btn_Send [disabled]"), 5, "the friends once more");
		Assert.False(Host.Click("Btn_Send#1"));
		Assert.False(Host.Click("Btn_Send#2"));
	}
}
