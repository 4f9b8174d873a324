/*
 * Each test drives the game as a player would and checks the results. Play and Host calls tap
 * named objects and run frames. Play.Until polls a condition each frame up to a limit in seconds
 * and names what it waited for. The checks match Host.Show text, in the form ShowTree.Text writes:
 * two spaces of indent per level, label text in quotes, sprite names in angle brackets, and
 * [click] or [disabled] on tappable objects. They also read the game's statics through
 * StaticPoint, MainData and PlayerData. Every test starts with Play.ReturningGuest, and several
 * open stages on GameFixture.Server before entering them.
 */
using System.Collections.Generic;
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
	/// A returning guest who chose the attack and the guard hero on the army page.
	/// </summary>
	static void Guest(bool bAttackHero = true)
	{
		Play.ReturningGuest();
		Play.Click("Obj_BtnSetHero");
		// The hero list is only built after the army page is opened, so the hero buttons are
		// clicked only once "HeroGroup#2" exists.
		Play.Until(() => Host.Find("HeroGroup#2") != null, 5, "the hero list");
		// MonstersComeInWavesAndTheGuardedCastleShootsThemDown passes false, so only the guard
		// hero is chosen there.
		if (bAttackHero)
			Play.Click("Obj_BtnAtkHero#1");
		Play.Click("Obj_BtnGuard#2");
		Play.Click("Btn_Menu_Main");
	}

	/// <summary>
	/// Into the battle of that stage from the map, up to the double offer.
	/// </summary>
	static void Enter(int iStage, eStageDifficulty eDifficulty, string strUntil = "Btn_CloseDouble [click]")
	{
		Play.ToBattle(iStage, eDifficulty);
		// strUntil is matched against the text tree, so the default waits until the double offer's
		// close button takes taps.
		Play.Until(() => Play.Shows(strUntil), 10, strUntil);
		Host.Frame();
	}

	/// <summary>
	/// The double offer pauses the game (TheDoubleOfferUsesItsItemOrIsLeft checks
	/// MainData.bIsGamePause), so closing it is what starts the battle clock.
	/// </summary>
	static void Fight(int iStage, eStageDifficulty eDifficulty)
	{
		Enter(iStage, eDifficulty);
		Play.Click("Btn_CloseDouble");
	}

	/// <summary>
	/// A fresh battle counts 0 here, so m_S_OnScreen holds one entry besides the soldiers that were
	/// sent, and that entry is taken off.
	/// </summary>
	static int Soldiers()
	{
		return StaticPoint.pObjData.m_S_OnScreen.Count - 1;
	}

	/// <summary>
	/// Each click queues one soldier of the first slot, and each costs 10 food: two queued show
	/// pLbCost "20".
	/// </summary>
	static void Queue(int iCount)
	{
		for (int i = 0; i < iCount; i++)
			Play.Click("BtnSoldier0");
	}

	[Fact]
	public void EnteringAStageLoadsItsBattleAndAClosedStageIsRefused()
	{
		Guest();
		// A stage the server has not opened (the map offers none), entered as the battle buttons do.
		MainData.iNowStageID = 2;
		// Loads the fight scene directly, skipping the map, so the refusal comes from the battle
		// scene's own check of the stage.
		Application.LoadLevelAsync("S_Fight");
		Play.Until(() => Play.Shows("This stage is not open yet."), 10, "the refusal");
		Assert.DoesNotContain("BtnSoldier0", Host.Show());
		// Tapping the tip dismisses the refusal, and the game goes back to the main scene.
		Play.Click("P_Tip(Clone)");
		Play.Until(() => Play.Shows("scene S_MainScene"), 5, "the map");

		Fight(1, eStageDifficulty.Easy);
		string strShow = Host.Show();
		Assert.Contains("S_TSBg <background_01>", strShow);
		Assert.Contains("ECas_001(Clone) <ECastle_01>", strShow);
		Assert.Contains("pLbStage \"STAGE 01\"", strShow);
		Assert.Contains("SoldierIcon <soldier_icon_001>", strShow);
		Assert.Contains("BtnSoldier5 [disabled]", strShow);
		Assert.Contains("BtnWatList04 [click]", strShow);
		// The wait list ends at BtnWatList04; no further slot is made.
		Assert.DoesNotContain("BtnWatList05", strShow);
		Assert.Contains("Hero <hero_icon_001>", strShow);
		Assert.Contains("pLbGoal \"Destroy the enemy castle!\"", strShow);
		// Loading the battle must not have reported any exception.
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void FoodGrowsAndPaysForTheQueuedSoldiers()
	{
		Guest();
		Fight(1, eStageDifficulty.Easy);
		float fStart = Time.time;
		// Food reaches 8 in about 10 s of game time from the start of the fight; the range allows
		// half a second for frame steps.
		Play.Until(() => StaticPoint.pFoodCtrl.iFood == 8, 12, "food 8");
		Assert.InRange(Time.time - fStart, 9.5f, 10.5f);
		Assert.Contains("pLbTotalFood \"8\"", Host.Show());

		Queue(2);
		Assert.Contains("pLbCost \"20\"", Host.Show());
		Assert.Contains("BtnWatList01 [click]\n      pS_Bg <i_soldier_01>\n      pS_Icon <soldier_icon_001>", Host.Show());
		// With 8 food the 20 needed isn't there, so nobody is sent and the queue stays.
		Play.Click("Btn_Attack");
		Scenes.Wait(2);
		Assert.Equal(0, Soldiers());
		// Tapping a queued slot takes that soldier out, so the cost falls from 20 to 10; Btn_Clear
		// then empties the queue.
		Play.Click("BtnWatList01");
		Assert.Contains("pLbCost \"10\"", Host.Show());
		Play.Click("Btn_Clear");
		Assert.Contains("pLbCost \"0\"", Host.Show());

		Queue(2);
		Play.Until(() => StaticPoint.pFoodCtrl.iFood >= 20, 20, "food 20");
		Play.Click("Btn_Attack");
		// Until returns as soon as food reaches 20, and two soldiers cost exactly that, so sending
		// them leaves 0.
		Assert.Equal(0, StaticPoint.pFoodCtrl.iFood);
		Assert.Contains("Btn_Attack [disabled]", Host.Show());
		Play.Until(() => Soldiers() == 2, 3, "two soldiers");
		// Sending starts a cooldown on Btn_Attack that ends within 12 s.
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
		// The hero button becomes tappable about 20 s into the fight.
		Assert.InRange(Time.time - fStart, 19.5f, 20.5f);
		Play.Click("Btn_MyHero");
		// The first tap summons the hero, and the same button then shows the skill icon.
		Assert.NotNull(StaticPoint.pUI_Manerger.Btn_MyHero.ObjHero);
		Assert.Contains("Skill <skill_icon_001>", Host.Show());
		Play.Until(() => Play.Shows("Btn_MyHero [click]"), 2, "the skill");
		Play.Click("Btn_MyHero");
		// Casting the skill shows the hero's half portrait and its line, and the button is
		// disabled again.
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
			// GetListMax giving 0 means the queue is empty, so five more are queued; the buttons
			// are then tapped on every poll whether ready or not.
			if (StaticPoint.pUI_Manerger.GetListMax() == 0)
				Queue(5);
			Host.Click("Btn_Attack");
			Host.Click("Btn_MyHero");
			// About 0.4 s of game time passes between polls; returning false keeps Play.Until
			// going.
			Scenes.Wait(0.4f);
			return false;
		}, fSeconds, strWhat);
	}

	/// <summary>
	/// Opens the item panel first, because the Btn_Item buttons are inside it.
	/// </summary>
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
		// Item 12 fills the food at once (see BattleItemsComeFromTheBagThenForDiamonds), which
		// shortens the fight to the win.
		UseItem(12);
		Attack(() => StaticPoint.pStageData.bGoal, 400, "the win");
		// Tapped in the frame that "Tap to continue" shows, as the score page is made.
		for (int i = 0; !Play.Shows("pLbTap \"Tap to continue\""); i++)
		{
			// 300 frames is the 10 s in the message at 30 frames a second.
			Assert.True(i < 300, "waited 10s for the story\n" + Host.Show());
			Host.Frame();
		}
		Assert.Contains("pLbStory \"Our army marches into the Green Meadow.\"", Host.Show());
		// A destroyed Unity object converts to false, so 0 means the enemy castle is gone.
		Assert.Equal(0, StaticPoint.pObjData.EnemyCastle ? 1 : 0);

		Play.Click("G_Story");
		// The score is read once the story is dismissed and is then used to wait for the total
		// label to show that exact value.
		string strScore = StaticPoint.pStageData.NewScore.Score.ToString();
		Play.Until(() => Play.Shows("pBgBlack [click]") && Play.Shows("pLbTotalScore \"" + strScore + "\""), 10, "the score");
		string strShow = Host.Show();
		Assert.Contains("pLbResult0 \"Done\"", strShow);
		Assert.Contains("pLbScore0 \"100\"", strShow);
		// Integer division: a score of 537 gives "EXP 53/100".
		Assert.Contains("LbExp \"EXP " + StaticPoint.pStageData.NewScore.Score / 10 + "/100\"", strShow);
		// Only the start of the icon name is checked, so any item icon passes.
		Assert.Contains("Item0\n      pIcon <item_icon_", strShow);
		Assert.Contains("Item3/pIconBg <ui_atlas_soldier_speace>", strShow);
		Play.Click("pBgBlack");
		Assert.Contains("pLbPScore \"" + strScore + "\"", Host.Show());
		// The second tap comes 1.3 s after the first, once the personal score page has been shown.
		Scenes.Wait(1.3f);
		Play.Click("pBgBlack");
		Play.Until(() => Play.Shows("P_GetSoldier(Clone)"), 5, "the new soldier");
		Assert.Contains("pLbName \"Archer\"", Host.Show());
		Assert.Contains("pSIcon <soldier_icon_002>", Host.Show());
		Play.Click("Btn_Yes");
		Scenes.Wait(0.1f);
		Assert.DoesNotContain("P_GetSoldier", Host.Show());
		// The new soldier's id, 2, matches soldier_icon_002 and is now a key in PlayerData.Telent.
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
		// A challenge must be opened on the fixture server before the map offers it.
		GameFixture.Server.OpenStage(PlayerData.iGUID, 1, (int)eStageDifficulty.Challage);
		Fight(1, eStageDifficulty.Challage);
		// The challenge starts with the stage's m_C_iFood as its food cap.
		Assert.Equal(StaticPoint.pStageData.m_C_iFood, StaticPoint.pFoodCtrl.MaxFood);
		Play.Click("Btn_Pause");
		float fPaused = Time.time;
		Scenes.Wait(1);
		// While paused, game time does not move at all, so the value is compared exactly.
		Assert.Equal(fPaused, Time.time);
		Assert.Contains("pLbTitle \"Settings\"", Host.Show());
		Play.Click("Btn_ResumeGame");
		Scenes.Wait(1);
		Assert.True(Time.time > fPaused);
		Assert.DoesNotContain("P_FightSetting", Host.Show());
		// Escape opens the settings panel, and a second Escape closes it and unpauses.
		Host.PressKey(KeyCode.Escape);
		Scenes.Wait(0.1f);
		Assert.Contains("P_FightSetting(Clone)", Host.Show());
		Host.PressKey(KeyCode.Escape);
		Scenes.Wait(0.1f);
		Assert.DoesNotContain("P_FightSetting", Host.Show());
		Assert.False(MainData.bIsGamePause);

		Assert.Contains("pLbDefendTime \"01:", Host.Show());
		// The limit is the stage's time plus 3 s of slack for the lose screen to appear.
		Play.Until(() => Play.Shows("G_Lose(Clone) [click]"), StaticPoint.pStageData.m_C_iTime + 3, "the time running out");
		Assert.Contains("Btn_RestartGame [click]", Host.Show());
		Assert.Contains("Btn_ReturnMap [click]", Host.Show());
		Play.Click("Btn_RestartGame");
		Scenes.Wait(0.1f);
		Assert.DoesNotContain("G_Lose", Host.Show());
		// Restarting goes straight into the fight with a reset timer; the double offer is not
		// shown again.
		Assert.DoesNotContain("P_Double", Host.Show());
		Assert.Contains("pLbGoal \"Destroy the enemy castle!\"", Host.Show());
		Assert.Contains("pLbDefendTime \"01:33\"", Host.Show());

		Play.Click("Btn_Pause");
		Play.Click("Btn_EndGame");
		Play.Until(() => Play.Shows("G_Lose(Clone) [click]"), 2, "the lose screen");
		// Giving up from the settings shows the lose screen without a restart button, and tapping
		// it returns to the map.
		Assert.DoesNotContain("Btn_RestartGame", Host.Show());
		Play.Click("G_Lose");
		Play.Until(() => Play.Shows("scene S_MainScene"), 5, "the menu");

		Fight(1, eStageDifficulty.Challage);
		Play.Click("Btn_Pause");
		Play.Click("Btn_QuickExit");
		Play.Until(() => Play.Shows("scene S_MainScene"), 5, "the menu");
	}

	[Fact]
	public void BattleItemsComeFromTheBagThenForDiamonds()
	{
		Guest();
		Fight(1, eStageDifficulty.Easy);
		Play.Click("pItemConrtol");
		// The returning guest has 100 diamonds and one of each item 11 to 17.
		Assert.Contains("pLbDiamond \"100\"", Host.Show());
		for (int i = 11; i <= 17; i++)
			Assert.Contains("Btn_Item" + i + " [click]\n        pLbNum \"x1\"", Host.Show());
		Play.Click("Btn_Item12");
		// Item 12 pauses the game while the food fills, and play resumes once food reaches
		// MaxFood.
		Assert.True(MainData.bIsGamePause);
		Play.Until(() => StaticPoint.pFoodCtrl.iFood == StaticPoint.pFoodCtrl.MaxFood, 5, "full food");
		Assert.False(MainData.bIsGamePause);
		Assert.Equal(0, PlayerData.ItemBag[12]);

		Play.Click("pItemConrtol");
		// With the bag empty, the number becomes a price: using item 12 again takes 10 diamonds,
		// 100 to 90.
		Assert.Contains("Btn_Item12 [click]\n        pLbNum \"x10\"", Host.Show());
		Play.Click("Btn_Item12");
		Play.Until(() => PlayerData.iDiamon == 90, 5, "the diamonds paid");
		Play.Click("pItemConrtol");
		Play.Click("Btn_Item14");
		Play.Until(() => Play.Shows("pItemBuff/S_ItemBuff(Clone)/pIcon <item_icon_014>"), 5, "the attack buff");
		// Item 14 adds a buff icon under pItemBuff and sets the attack buff to 20.
		Assert.Equal(20, StaticPoint.pSysMain.ItemBuff[eWarItemType.ITEM_AtkUp]);
	}

	[Fact]
	public void TheDoubleOfferUsesItsItemOrIsLeft()
	{
		Guest();
		Enter(1, eStageDifficulty.Easy);
		Assert.Contains("Lb_Src \"Use Double Reward for this battle?\"", Host.Show());
		Assert.Contains("pLbNum \"x5\"", Host.Show());
		// The offer keeps the game paused until it is answered; the bag holds one double item, 22.
		Assert.True(MainData.bIsGamePause);
		Assert.Equal(1, PlayerData.ItemBag[22]);
		Play.Click("Btn_UseDouble");
		Assert.False(MainData.bIsGamePause);
		Assert.Contains("pLbGoal \"Destroy the enemy castle!\"", Host.Show());
		Play.Until(() => PlayerData.ItemBag[22] == 0, 5, "the item used");
		// Using the double item from the bag costs no diamonds.
		Assert.Equal(100, PlayerData.iDiamon);

		Play.Click("Btn_Pause");
		Play.Click("Btn_QuickExit");
		Play.Until(() => Play.Shows("scene S_MainScene"), 5, "the menu");
		Fight(1, eStageDifficulty.Easy);
		// With none left, the offer still shows, and closing it spends neither items nor diamonds.
		Assert.Equal(0, PlayerData.ItemBag[22]);
		Assert.Equal(100, PlayerData.iDiamon);
	}

	[Fact]
	public void EachStageModeSetsItsGoalAndRules()
	{
		Guest();
		// Indexed by stage number; entries for the stages not visited here are empty.
		string[] listGoal = { "", "", "", "Defeat the target!", "", "Hold out until the time is up!", "Escort the wagon to the goal!", "Occupy the stronghold!", "Defeat the enemy hero!", "Save up enough food!" };
		foreach (int iStage in new int[] { 3, 6, 7, 8, 9 })
		{
			GameFixture.Server.OpenStage(PlayerData.iGUID, iStage, 0);
			Fight(iStage, eStageDifficulty.Easy);
			Assert.Contains("pLbGoal \"" + listGoal[iStage] + "\"", Host.Show());
			if (iStage == 6)
			{
				Play.Until(() => StaticPoint.pObjData.Escort, 5, "the wagon");
				// The wagon's escort point stands at m_iModValue - 2 on x.
				Assert.Equal(StaticPoint.pStageData.m_iModValue - 2, StaticPoint.pObjData.EscortPoint.transform.localPosition.x);
			}
			if (iStage == 7)
				Assert.Equal(StaticPoint.pStageData.m_fCastleDis / 2 - 1, MainData.fM_MoveDis);
			if (iStage == 9)
				Assert.Equal(StaticPoint.pStageData.m_iModValue, StaticPoint.pFoodCtrl.MaxFood);
			if (iStage == 3)
			{
				Play.Until(() => Play.Shows("G_MonsterTalk(Clone)"), 60, "the target");
				// The target comes with a talk bubble, and one monster on screen carries
				// Mod_Target.
				Assert.NotNull(StaticPoint.pObjData.m_M_OnScreen.Find(go => go && go.GetComponent<Mod_Target>()));
			}
			// Each stage is left through pause and quick exit before the next is opened.
			Play.Click("Btn_Pause");
			Play.Click("Btn_QuickExit");
			Play.Until(() => Play.Shows("scene S_MainScene"), 5, "the menu");
		}

		// Holding out to the end of the time wins, with the soldiers kept behind the barricade.
		GameFixture.Server.OpenStage(PlayerData.iGUID, 5, 0);
		Fight(5, eStageDifficulty.Easy);
		Assert.Contains("pLbGoal \"" + listGoal[5] + "\"", Host.Show());
		Assert.Contains("pLbDefendTime \"1:10\"", Host.Show());
		// One soldier is queued, but Btn_Attack is never tapped.
		Queue(1);
		Play.Until(() => Play.Shows("pLbTap \"Tap to continue\""), 80, "the time to run out");
		Assert.True(StaticPoint.pStageData.bGoal);
		// 0.5 on x is the limit the soldiers must not pass.
		Assert.True(StaticPoint.pObjData.m_S_OnScreen.TrueForAll(go => go.transform.localPosition.x <= 0.5f));
		Play.Click("G_Story");
		Play.Until(() => Play.Shows("pBgBlack [click]"), 15, "the score");
		Play.Click("pBgBlack");
		// 1.5 s between the two taps on the score pages, then back to the map.
		Scenes.Wait(1.5f);
		Play.Click("pBgBlack");

		// Iron: the stage's own soldiers and all the food at once, which never grows.
		GameFixture.Server.OpenStage(PlayerData.iGUID, 1, (int)eStageDifficulty.Iron);
		Fight(1, eStageDifficulty.Iron);
		// The fourth slot shows a soldier the guest does not own, soldier_icon_011.
		Assert.Contains("BtnSoldier3 [click]\n      SoldierIcon <soldier_icon_011>", Host.Show());
		Assert.Equal(StaticPoint.pStageData.m_I_iFood, StaticPoint.pFoodCtrl.iFood);
		Play.Click("BtnSoldier0");
		Play.Click("Btn_Attack");
		int iFood = StaticPoint.pFoodCtrl.iFood;
		// One first-slot soldier costs 15 food here.
		Assert.Equal(StaticPoint.pStageData.m_I_iFood - 15, iFood);
		Scenes.Wait(5);
		// 5 s later the food has not grown.
		Assert.Equal(iFood, StaticPoint.pFoodCtrl.iFood);
	}

	[Fact]
	public void AKnockedBackUnitNeitherCoolsDownNorAttacksUntilItIsBack()
	{
		Guest();
		Fight(1, eStageDifficulty.Easy);
		Dictionary<ActorInfo, float> dictCD = new Dictionary<ActorInfo, float>();
		int iBack = 0;
		Play.Until(() =>
		{
			foreach (List<GameObject> listSide in new[] { StaticPoint.pObjData.m_S_OnScreen, StaticPoint.pObjData.m_M_OnScreen })
			{
				foreach (GameObject go in listSide)
				{
					ActorInfo pInfo = go.GetComponent<ActorInfo>();
					// Heroes are skipped; the check covers soldiers and monsters on both sides.
					if (!pInfo || go.tag == "Hero")
						continue;
					if (!pInfo.GetIsRepel())
						iBack += dictCD.Remove(pInfo) ? 1 : 0;
					else if (!dictCD.ContainsKey(pInfo))
					{
						// Only a knockback during the cooldown can show the cooldown going on.
						if (pInfo.GetAtkCD() > 0)
							dictCD[pInfo] = pInfo.GetAtkCD();
					}
					else
						Assert.Equal(dictCD[pInfo], pInfo.GetAtkCD());
				}
			}
			if (StaticPoint.pUI_Manerger.GetListMax() == 0)
				Queue(5);
			Host.Click("Btn_Attack");
			// Soldiers keep being sent so that fights, and knockbacks, keep happening until three
			// units have come back.
			return iBack >= 3;
		}, 300, "three knockbacks during a cooldown");
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void MonstersComeInWavesAndTheGuardedCastleShootsThemDown()
	{
		Guest(false);
		Fight(1, eStageDifficulty.Easy);
		System.Func<int> Monsters = () => StaticPoint.pObjData.m_M_OnScreen.Count - 1;
		// The first monster must appear within the first wave's time plus half a second.
		Play.Until(() => Monsters() == 1, StaticPoint.pStageData.StageWave[1].m_fTime + 0.5f, "the first wave");
		GameObject pFirst = StaticPoint.pObjData.m_M_OnScreen[1];
		// The wait starts when the first wave is on screen, so the second wave's m_fTime is taken
		// as counted from the first: with 10, there is still one monster 9 s after it, and a
		// second within 2 s more.
		Scenes.Wait(StaticPoint.pStageData.StageWave[2].m_fTime - 1);
		Assert.Equal(1, Monsters());
		Play.Until(() => Monsters() == 2, 2, "the second wave");

		// No soldiers are sent, so only the castle can destroy the first monster; a destroyed
		// object tests false.
		Play.Until(() => !pFirst, 60, "the castle's shots");
		Assert.DoesNotContain(pFirst, StaticPoint.pObjData.m_M_OnScreen);
		Assert.Equal(0, Soldiers());
	}

	[Fact]
	public void AMonsterShotDownByTheHelpersSkillStillDies()
	{
		Play.ReturningGuest();
		// The helper is picked with "Btn_Send#2" on the way into the battle, which sets
		// MainData.iFriHeroID.
		Play.ToBattle(1, eStageDifficulty.Easy, "Btn_Send#2");
		Assert.Equal(300005, MainData.iFriHeroID);
		Play.Until(() => Play.Shows("Btn_CloseDouble [click]"), 10, "the double offer");
		Play.Click("Btn_CloseDouble");
		Play.Until(() => Play.Shows("Btn_FriHero [click]"), 25, "the helper");
		Play.Click("Btn_FriHero");
		// The skill goes off on the helper's next swing at a monster in its reach.
		ActorInfo pHero = StaticPoint.pUI_Manerger.Btn_FriHero.ObjHero.GetComponent<ActorInfo>();
		// Waits until the helper's target is an ordinary monster (MAI_Normal) within its attack
		// range, so the skill cast next lands on it.
		Play.Until(() => pHero.GetAtkTarget() && pHero.GetAtkTarget().GetComponent<MAI_Normal>() && Vector3.Distance(pHero.transform.position, pHero.GetAtkTarget().transform.position) <= pHero.GetAtkRange(), 30, "a monster in the helper's reach");
		Play.Click("Btn_FriHero");
		GameObject pDowned = null;
		// The monster hit by the skill carries the NoFly buff; the assignment inside the condition
		// keeps it for the next wait.
		Play.Until(() => (pDowned = StaticPoint.pObjData.m_M_OnScreen.Find(go => go.GetComponent<Sys_Buff>() && go.GetComponent<Sys_Buff>().GetHaveBuff(eBuffType.NoFly))) != null, 5, "the skill");
		// The downed monster must still die, leave the monster list, and raise no exception.
		Play.Until(() => !pDowned, 10, "the shot-down monster's death");
		Assert.DoesNotContain(pDowned, StaticPoint.pObjData.m_M_OnScreen);
		Assert.Equal(0, Host.ExceptionCount);
	}
}
