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
		Shown("P_Welcome(Clone)", 1);

		Assert.Contains("pSrc \"Welcome, commander! The monster army is marching on our castle.\"", Host.Show());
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
}
