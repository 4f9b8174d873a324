using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The tutorial: the opening story and the first battle's steps, the menu steps to the second
/// battle with a friend's hero, setting the hero and the soldiers, the no-fly warning and the
/// archer check; the step kept across a restart; a returning player skips it.
/// </summary>
[Collection("Game")]
public class TeachTests
{
	static void Login(string strPrefs)
	{
		Play.Start(strPrefs);
		Play.Click("Btn_Guest");
	}

	static void Shown(string strText, float fSeconds = 5)
	{
		Play.Until(() => Play.Shows(strText), fSeconds, strText);
	}

	/// <summary>
	/// From the login through the story into the first battle, past the double offer.
	/// </summary>
	static void FirstBattle(string strPrefs)
	{
		Login(strPrefs);
		Shown("Btn_CloseDouble [click]", 30);
		Play.Click("Btn_CloseDouble");
		Shown("P_Welcome(Clone)", 1);
	}

	static int SavedStep(string strPrefs)
	{
		foreach (string strLine in File.ReadAllLines(strPrefs))
		{
			if (strLine.StartsWith("i\tTeach\t"))
				return int.Parse(strLine.Substring(8));
		}
		return -1;
	}

	[Fact]
	public void TheFirstBattleTeachesItsControlsAndStartsAgainAfterARestart()
	{
		string strPrefs = Play.NewInstall();
		Login(strPrefs);
		Shown("P_OpenAnime(Clone)/pSrc \"Long ago, the kingdom lived in peace.\"");
		Shown("pSrc \"Commander, the battle for the kingdom begins now!\"", 15);
		Assert.Equal(0, Setting.iTeach);
		Shown("scene S_Fight", 5);
		Assert.Equal(1, MainData.iNowStageID);
		Shown("Btn_CloseDouble [click]", 10);
		Play.Click("Btn_CloseDouble");
		Shown("P_Welcome(Clone)\n    Btn_Next [click]\n      Lb_Btn \"Next\"\n    pSrc \"Welcome, commander! The monster army is marching on our castle.\"", 1);
		Assert.True(MainData.bIsGamePause);
		Play.Click("Btn_Next");
		Shown("P_TeachGoal(Clone)\n    Btn_Next [click]\n      Lb_Btn \"Got it\"\n    pLbGoal \"Destroy the enemy castle!\"\n    pLbTitle \"Goal\"\n    pSrc \"Destroy the enemy castle to win the battle.\"", 1);
		Assert.True(MainData.bIsGamePause);
		Play.Click("Btn_Next");
		Shown("pBtnSoldier [click]\n      SoldierIcon <soldier_icon_001>", 1);
		Assert.Contains("pSrc \"Tap the soldier to put him in the attack queue.\"", Host.Show());
		Assert.Equal(3, SavedStep(strPrefs));
		Play.Click("pBtnSoldier");
		Shown("pTipFood/pSrcFood \"Food fills up over time. Sending soldiers uses food.\"", 1);
		Assert.False(MainData.bIsGamePause);
		Assert.Contains("BtnWatList00 [click]\n      pS_Bg <i_soldier_01>\n      pS_Icon <soldier_icon_001>", Host.Show());
		Assert.DoesNotContain("P_TeachAddSoldier", Host.Show());
		Shown("pTipCost/pSrcCost \"Each soldier has a cost.", 6);

		// The tutorial's battles cannot be left.
		Play.Click("Btn_Pause");
		Play.Click("Btn_QuickExit");
		Scenes.Wait(1);
		Assert.Contains("scene S_Fight", Host.Show());
		Assert.Equal(4, SavedStep(strPrefs));

		// After a restart the first battle is fought again from its first step.
		FirstBattle(strPrefs);
		Assert.Equal(1, MainData.iNowStageID);
		Assert.Equal(1, Setting.iTeach);
	}

	/// <summary>
	/// Plays the first battle to the win as a new player: the tutorial's steps, the food item, five
	/// soldiers sent whenever food allows; then the story and the score board to the map.
	/// </summary>
	static void WinFirstBattle(string strPrefs)
	{
		FirstBattle(strPrefs);
		Play.Click("Btn_Next");
		Play.Click("Btn_Next");
		Shown("pBtnSoldier [click]", 1);
		Play.Click("pBtnSoldier");
		Play.Click("pItemConrtol");
		Play.Click("Btn_Item12");
		Play.Until(() =>
		{
			if (Play.Shows("pLbTap \"Tap to continue\""))
				return true;
			for (int i = StaticPoint.pUI_Manerger.GetListMax(); i < 5; i++)
				Host.Click("BtnSoldier0");
			Host.Click("Btn_Attack");
			Scenes.Wait(0.5f);
			return false;
		}, 400, "the win");
		Play.Click("G_Story");
		Shown("pBgBlack [click]", 10);
		Play.Click("pBgBlack");
		Scenes.Wait(1.3f);
		Play.Click("pBgBlack");
		Shown("P_Map(Clone)", 5);
	}

	[Fact]
	public void TheMenuStepsLeadToTheSecondBattleThenToTheHeroAndTheArcher()
	{
		string strPrefs = Play.NewInstall();
		WinFirstBattle(strPrefs);
		Shown("P_Novice_02_01(Clone)\n    Btn_Main [click]\n      Obj_Lable \"Main\"\n    pSrc \"Welcome to the stronghold", 1);
		Assert.Equal(5, SavedStep(strPrefs));
		Assert.Contains("pLbName \"Archer\"", Host.Show());

		Play.Click("Btn_Main");
		Shown("P_Novice_02_02(Clone)\n    pBtnTelent [click]\n      pBtnLb \"Talents\"\n    pSrc \"Open Talents to train your soldiers.\"", 1);
		Play.Click("pBtnTelent");
		Shown("P_Novice_02_03(Clone)", 1);
		Assert.Equal(7, SavedStep(strPrefs));

		// A restart before the level up goes back to the talent button, on the main page.
		Login(strPrefs);
		Shown("P_Novice_02_02(Clone)\n    pBtnTelent [click]", 10);
		Assert.Contains("P_Main(Clone)", Host.Show());
		Play.Click("pBtnTelent");
		Shown("P_Novice_02_03(Clone)\n    pBtnUpgrate [click]\n      pBtnLb \"Level Up\"", 1);
		Assert.Contains("pLbLvValue \"1\"", Host.Show());
		Play.Click("pBtnUpgrate");
		Assert.Equal(8, Setting.iTeach);
		Shown("P_Novice_02_04(Clone)\n    Btn_Main [click]\n      Obj_Lable \"Main\"\n    pSrc \"Your soldier is stronger now! Next, the Archer: he can shoot flying enemies.\"", 10);
		Assert.Contains("pLbLvValue \"2\"", Host.Show());
		Play.Click("Btn_Main");
		Shown("P_Novice_02_05(Clone)\n    Btn_Map [click]\n      Obj_Lable \"Map\"", 1);
		Play.Click("Btn_Map");
		Shown("P_Novice_02_06(Clone)\n    Btn_Stage02 [click]", 1);
		Assert.Contains("pSrc \"Tap this stage to start the battle.\"", Host.Show());
		Assert.Equal(11, SavedStep(strPrefs));

		// The second battle, straight from the stage, with a friend's hero.
		Play.Click("Btn_Stage02");
		Shown("Btn_CloseDouble [click]", 10);
		Assert.Equal(12, SavedStep(strPrefs));
		Assert.Equal(2, MainData.iNowStageID);
		Assert.Equal(0, MainData.iFriendGUID);
		Assert.Contains("Btn_FriHero [disabled]\n      Hero <hero_icon_011>", Host.Show());
		Play.Click("Btn_CloseDouble");
		Shown("P_TipHero(Clone)/pFirst/pSrcFirst \"A friend's hero has come to help you!\"", 1);
		Assert.Equal(13, SavedStep(strPrefs));
		Shown("pHero/pSrcHero \"This is the hero's button.\"", 40);
		Assert.Contains("Btn_FriHero [click]", Host.Show());

		// A restart goes on at the main page: the army panel shows where the hero is set.
		GameFixture.Server.OpenStage(PlayerData.iGUID, 4, 0);
		Login(strPrefs);
		Shown("P_TeachSetHero(Clone)\n    pSrc \"Tap the hero slot and choose your attack hero.\"", 10);
		Assert.Equal(15, SavedStep(strPrefs));
		string strShow = Host.Show();
		Assert.Contains("G_SetHero(Clone)/pSrc \"Tap here to choose your hero.\"", strShow);
		Assert.Contains("Obj_BtnSetSoldier0 [disabled]", strShow);
		Play.Click("Btn_SetHero");
		Shown("HeroGroup(Clone)", 10);
		Assert.Contains("P_TipToWar(Clone)/pSrc \"Choose your attack hero, then start the battle!\"", Host.Show());
		Assert.Equal(17, SavedStep(strPrefs));
		Assert.DoesNotContain("G_SetHero", Host.Show());
		Play.Click("Obj_BtnAtkHero#1");
		Play.Click("Btn_Menu_Main");
		Shown("Obj_BtnSetSoldier0 [click]", 2);
		Play.Until(() => !Play.Shows("P_TipToWar"), 4, "the tip's end");
		Assert.Equal(17, SavedStep(strPrefs));
		string strAt17 = Play.NewInstall();
		File.Copy(strPrefs, strAt17);

		// Stage 4 without a soldier that hits flying units: the warning, then the soldier slots.
		Play.Click("Btn_Menu_Maps");
		Shown("Stage04 [click]", 5);
		Play.Click("Stage04");
		Play.Click("Btn_ToBattle");
		Shown("P_WarnNoFly(Clone)\n    Btn_Main [click]\n      Lb_Btn \"Main\"\n    pSrc \"Flying enemies ahead! Take the Archer", 1);
		Assert.DoesNotContain("P_StageInfo", Host.Show());
		Play.Click("Btn_Main");
		Shown("P_TeachSetS(Clone)\n    pSrc \"Tap a soldier slot and add the Archer to your army.\"", 2);
		strShow = Host.Show();
		Assert.Contains("G_SetS(Clone)/pSrc \"Tap here to choose your soldiers.\"", strShow);
		Assert.DoesNotContain("Obj_BtnSetHero", strShow);
		Play.Click("Btn_SetS");
		Shown("P_TipSToWar(Clone)/pSrc \"Add the Archer, then start the battle!\"", 1);
		Assert.Equal(21, SavedStep(strPrefs));
		Play.Click("Obj_BtnStatu#2");
		Play.Click("Btn_Menu_Main");
		Shown("Obj_BtnSetHero [click]", 2);
		Assert.DoesNotContain("G_SetS", Host.Show());
		Assert.Equal(new int[] { 1, 2, 0, 0, 0, 0 }, MainData.iSoliderID);

		// From the step saved before: with the Archer in the team stage 4 goes to the fight and the
		// tutorial ends.
		Login(strAt17);
		Shown("pLbDefHero \"Guard Hero\"", 10);
		Play.Click("Obj_BtnSetSoldier1");
		Play.Until(() => Host.Find("Obj_BtnStatu#2") != null, 5, "the Archer");
		Play.Click("Obj_BtnStatu#2");
		Play.Click("Btn_Menu_Maps");
		Shown("Stage04 [click]", 5);
		Play.Click("Stage04");
		Play.Click("Btn_ToBattle");
		Shown("G_ToBattle(Clone) [click]", 10);
		Assert.Equal(21, SavedStep(strAt17));
	}

	[Fact]
	public void AReturningPlayerSkipsTheTutorial()
	{
		// The first login began the story; the next one, of an account that exists, skips it all.
		string strPrefs = Play.ReturningGuest();
		Assert.Equal(21, SavedStep(strPrefs));
		Assert.DoesNotContain("P_OpenAnime", Host.Show());
		Assert.DoesNotContain("P_Novice", Host.Show());

		// Its battles have no tutorial steps and can be left.
		Play.Click("Btn_Menu_Maps");
		Shown("Stage01 [click]", 5);
		Play.Click("Stage01");
		Play.Click("Btn_ToBattle");
		Shown("G_ToBattle(Clone) [click]", 10);
		Play.Click("G_ToBattle");
		Shown("Btn_CloseDouble [click]", 10);
		Play.Click("Btn_CloseDouble");
		Scenes.Wait(1);
		Assert.DoesNotContain("P_Welcome", Host.Show());
		Play.Click("Btn_Pause");
		Play.Click("Btn_QuickExit");
		Shown("scene S_MainScene", 5);
	}
}
