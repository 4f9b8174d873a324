using UnityEngine;
using Xunit;

/// <summary>
/// The battle: entry, food, soldiers, heroes, items, pause, the double offer, the stage modes and
/// the end (win story, score board, map, new soldier; lose screen).
/// </summary>
[Collection("Game")]
public class BattleTests
{
	/// <summary>
	/// A returning guest with the attack and guard heroes the army page sets.
	/// </summary>
	static void Guest()
	{
		Play.ReturningGuest();
		MainData.iMyHeroID = 300001;
		MainData.iMyDefHeroID = 300002;
	}

	/// <summary>
	/// Into the battle of that stage as the "to battle" button goes, up to the double offer.
	/// </summary>
	static void Enter(int iStage, eStageDifficulty eDifficulty, string strUntil = "Btn_CloseDouble [click]")
	{
		MainData.iNowStageID = iStage;
		MainData.pDifficulty = eDifficulty;
		Application.LoadLevelAsync("S_Fight");
		Play.Until(() => Play.Shows(strUntil), 10, strUntil);
	}

	static void Fight(int iStage, eStageDifficulty eDifficulty)
	{
		Enter(iStage, eDifficulty);
		Play.Click("Btn_CloseDouble");
	}

	static int Soldiers()
	{
		return StaticPoint.pObjData.m_S_OnScreen.Count - 1;
	}

	static void Queue(int iCount)
	{
		for (int i = 0; i < iCount; i++)
			Play.Click("BtnSoldier0");
	}

	[Fact]
	public void EnteringAStageLoadsItsBattleAndAClosedStageIsRefused()
	{
		Guest();
		Enter(2, eStageDifficulty.Easy, "This stage is not open yet.");
		Assert.DoesNotContain("BtnSoldier0", Host.Show());

		Fight(1, eStageDifficulty.Easy);
		string strShow = Host.Show();
		Assert.Contains("S_TSBg <background_01>", strShow);
		Assert.Contains("ECas_001(Clone) <ECastle_01>", strShow);
		Assert.Contains("pLbStage \"STAGE 01\"", strShow);
		Assert.Contains("SoldierIcon <soldier_icon_001>", strShow);
		Assert.Contains("BtnSoldier5 [disabled]", strShow);
		Assert.Contains("BtnWatList04 [click]", strShow);
		Assert.DoesNotContain("BtnWatList05", strShow);
		Assert.Contains("Hero <hero_icon_001>", strShow);
		Assert.Contains("pLbGoal \"Destroy the enemy castle!\"", strShow);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void FoodGrowsAndPaysForTheQueuedSoldiers()
	{
		Guest();
		Fight(1, eStageDifficulty.Easy);
		float fStart = Time.time;
		Play.Until(() => StaticPoint.pFoodCtrl.iFood == 8, 12, "food 8");
		Assert.InRange(Time.time - fStart, 9.5f, 10.5f);
		Assert.Contains("pLbTotalFood \"8\"", Host.Show());

		Queue(2);
		Assert.Contains("pLbCost \"20\"", Host.Show());
		Assert.Contains("BtnWatList01 [click]\n      pS_Bg <i_soldier_01>\n      pS_Icon <soldier_icon_001>", Host.Show());
		Play.Click("Btn_Attack");
		Scenes.Wait(2);
		Assert.Equal(0, Soldiers());
		Play.Click("BtnWatList01");
		Assert.Contains("pLbCost \"10\"", Host.Show());
		Play.Click("Btn_Clear");
		Assert.Contains("pLbCost \"0\"", Host.Show());

		Queue(2);
		Play.Until(() => StaticPoint.pFoodCtrl.iFood >= 20, 20, "food 20");
		Play.Click("Btn_Attack");
		Assert.Equal(0, StaticPoint.pFoodCtrl.iFood);
		Assert.Contains("Btn_Attack [disabled]", Host.Show());
		Play.Until(() => Soldiers() == 2, 3, "two soldiers");
		Play.Until(() => Play.Shows("Btn_Attack [click]"), 12, "the attack cooldown");
	}

	[Fact]
	public void AHeroComesAfterItsCooldownAndCastsItsSkill()
	{
		Guest();
		Fight(1, eStageDifficulty.Easy);
		Assert.Contains("Btn_MyHero [disabled]", Host.Show());
		float fStart = Time.time;
		Play.Until(() => Play.Shows("Btn_MyHero [click]"), 22, "the hero cooldown");
		Assert.InRange(Time.time - fStart, 19.5f, 20.5f);
		Play.Click("Btn_MyHero");
		Assert.NotNull(StaticPoint.pUI_Manerger.Btn_MyHero.ObjHero);
		Assert.Contains("Skill <skill_icon_001>", Host.Show());
		Play.Until(() => Play.Shows("Btn_MyHero [click]"), 2, "the skill");
		Play.Click("Btn_MyHero");
		Assert.Contains("pSHelf <hero_half_001>\n    pLbTalk \"Excalibur!\"", Host.Show());
		Assert.Contains("Btn_MyHero [disabled]", Host.Show());
	}

	/// <summary>
	/// Plays on as a player does: five soldiers queued and sent whenever food allows, the hero
	/// summoned and its skill cast when ready, until the condition holds.
	/// </summary>
	static void Attack(System.Func<bool> pUntil, float fSeconds, string strWhat)
	{
		Play.Until(() =>
		{
			if (pUntil())
				return true;
			if (StaticPoint.pUI_Manerger.GetListMax() == 0)
				Queue(5);
			Host.Click("Btn_Attack");
			Host.Click("Btn_MyHero");
			Scenes.Wait(0.4f);
			return false;
		}, fSeconds, strWhat);
	}

	static void UseItem(int iItem)
	{
		Play.Click("pItemConrtol");
		Play.Click("Btn_Item" + iItem);
	}

	[Fact]
	public void AWonStageShowsItsStoryAndScoreThenTheMapAndTheNewSoldier()
	{
		Guest();
		Fight(1, eStageDifficulty.Easy);
		UseItem(12);
		Attack(() => Play.Shows("pLbTap \"Tap to continue\""), 250, "the win");
		Assert.True(StaticPoint.pStageData.bGoal);
		Assert.Contains("pLbStory \"Our army marches into the Green Meadow.\"", Host.Show());
		Assert.Equal(0, StaticPoint.pObjData.EnemyCastle ? 1 : 0);

		Play.Click("G_Story");
		string strScore = StaticPoint.pStageData.NewScore.Score.ToString();
		Play.Until(() => Play.Shows("pBgBlack [click]") && Play.Shows("pLbTotalScore \"" + strScore + "\""), 10, "the score");
		string strShow = Host.Show();
		Assert.Contains("pLbResult0 \"Done\"", strShow);
		Assert.Contains("pLbScore0 \"100\"", strShow);
		Assert.Contains("LbExp \"EXP " + StaticPoint.pStageData.NewScore.Score / 10 + "/100\"", strShow);
		Assert.Contains("Item0\n      pIcon <item_icon_", strShow);
		Assert.Contains("Item3/pIconBg <ui_atlas_soldier_speace>", strShow);
		Play.Click("pBgBlack");
		Assert.Contains("pLbPScore \"" + strScore + "\"", Host.Show());
		Scenes.Wait(1.3f);
		Play.Click("pBgBlack");
		Play.Until(() => Play.Shows("P_GetSoldier(Clone)"), 5, "the new soldier");
		Assert.Contains("pLbName \"Archer\"", Host.Show());
		Assert.Contains("pSIcon <soldier_icon_002>", Host.Show());
		Play.Click("Btn_Yes");
		Scenes.Wait(0.1f);
		Assert.DoesNotContain("P_GetSoldier", Host.Show());
		Assert.True(PlayerData.Telent.ContainsKey(2));

		// The next battle starts with no goal and no score of the last one.
		Fight(1, eStageDifficulty.Easy);
		Assert.False(StaticPoint.pStageData.bGoal);
		Assert.Equal(0, StaticPoint.pStageData.NewScore.Score);
	}

	[Fact]
	public void AChallengeOutOfTimeShowsTheLoseScreenAndPauseRestartsOrGivesUp()
	{
		Guest();
		GameFixture.Server.OpenStage(PlayerData.iGUID, 1, (int)eStageDifficulty.Challage);
		Fight(1, eStageDifficulty.Challage);
		Assert.Equal(StaticPoint.pStageData.m_C_iFood, StaticPoint.pFoodCtrl.MaxFood);
		Play.Click("Btn_Pause");
		float fPaused = Time.time;
		Scenes.Wait(1);
		Assert.Equal(fPaused, Time.time);
		Assert.Contains("pLbTitle \"Settings\"", Host.Show());
		Play.Click("Btn_ResumeGame");
		Scenes.Wait(1);
		Assert.True(Time.time > fPaused);
		Assert.DoesNotContain("P_FightSetting", Host.Show());
		Host.PressKey(KeyCode.Escape);
		Scenes.Wait(0.1f);
		Assert.Contains("P_FightSetting(Clone)", Host.Show());
		Host.PressKey(KeyCode.Escape);
		Scenes.Wait(0.1f);
		Assert.DoesNotContain("P_FightSetting", Host.Show());
		Assert.False(MainData.bIsGamePause);

		Assert.Contains("pLbDefendTime \"01:", Host.Show());
		Play.Until(() => Play.Shows("G_Lose(Clone) [click]"), StaticPoint.pStageData.m_C_iTime + 3, "the time running out");
		Assert.Contains("Btn_RestartGame [click]", Host.Show());
		Assert.Contains("Btn_ReturnMap [click]", Host.Show());
		Play.Click("Btn_RestartGame");
		Scenes.Wait(0.1f);
		Assert.DoesNotContain("G_Lose", Host.Show());
		Assert.DoesNotContain("P_Double", Host.Show());
		Assert.Contains("pLbGoal \"Destroy the enemy castle!\"", Host.Show());
		Assert.Contains("pLbDefendTime \"01:33\"", Host.Show());

		Play.Click("Btn_Pause");
		Play.Click("Btn_EndGame");
		Play.Until(() => Play.Shows("G_Lose(Clone) [click]"), 2, "the lose screen");
		Assert.DoesNotContain("Btn_RestartGame", Host.Show());
		Play.Click("G_Lose");
		Play.Until(() => Play.Shows("scene S_MainScene"), 5, "the menu");

		Fight(1, eStageDifficulty.Challage);
		Play.Click("Btn_Pause");
		Play.Click("Btn_QuickExit");
		Play.Until(() => Play.Shows("scene S_MainScene"), 5, "the menu");
	}
}
