using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Heroes, talents and card draws, played on the menu scene against the server stand-in.
/// </summary>
[Collection("Game")]
public class HeroTests
{
	/// <summary>
	/// Clicks a main page button and waits for what its page shows once filled.
	/// </summary>
	static void Open(string strButton, string strFilled)
	{
		Play.Click(strButton);
		Play.Until(() => Play.Shows(strFilled), 5, strButton + "'s page");
	}

	static int Count(string strText)
	{
		return Regex.Matches(Host.Show(), Regex.Escape(strText)).Count;
	}

	static void ClickUntil(string strName, string strShown)
	{
		Play.Click(strName);
		Play.Until(() => Play.Shows(strShown), 5, strShown);
	}

	static void DragUntil(string strName, float fDX, float fDY, string strShown)
	{
		Assert.True(Host.Drag(strName, fDX, fDY));
		Play.Until(() => Play.Shows(strShown), 5, strShown);
	}

	[Fact]
	public void HeroInfoShowsEachOwnedHeroOnceAndADragBrowsesToTheNext()
	{
		Play.ReturningGuest();
		Open("Btn_HeroIncrease", "Lb_NameValue \"Arthur\"");
		Assert.Equal(2, Count("Btn_Hero(Clone)"));
		DragUntil("Scroll_Hero", -120, 0, "Lb_NameValue \"William Tell\"");
		Assert.Contains("LbSkillSrc \"Heals nearby soldiers and raises their attack.\"", Host.Show());
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void IncreaseSpendsTheMaterialsAndShowsTheOutcome()
	{
		Play.ReturningGuest();
		Open("Btn_HeroIncrease", "Lb_NameValue \"Arthur\"");
		Play.Click("pBtnCheck");
		Play.Until(() => Count("Lb_ItemQuantity \"1/1\"") == 5, 5, "the five materials");
		Assert.Contains("pLbChance \"80%\"", Host.Show());
		ClickUntil("Btn_Increase", "P_CheckIncrease(Clone) [click]");
		bool bRaised = PlayerData.HeroInfo[300001].m_iQuality == 2;
		Assert.Equal(bRaised, Play.Shows("Lb_LvValue \"1/10\""));
		Assert.Equal(!bRaised, Play.Shows("The upgrade failed."));
		Play.Click("P_CheckIncrease");
		Assert.Equal(5, Count("Lb_ItemQuantity \"0/1\""));
		Assert.False(Host.Click("Btn_Increase"));
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void TalentsUpgradeWithGoldAndUnlockWithGoldOrDiamonds()
	{
		Play.ReturningGuest();
		Open("Btn_Telent", "pLbSName \"Swordsman\"");
		Assert.Contains("pLbNeedGold \"Cost: 200 gold\"", Host.Show());
		ClickUntil("Btn_LvUp", "pLbLvValue \"2\"");
		Assert.Contains("pLbNowGold \"Your gold: 800\"", Host.Show());
		// Castle talent 9001 (index 11): unlocked for its first level's gold.
		DragUntil("Control", -1210, 0, "pLbSName \"Granary\"");
		ClickUntil("Btn_LvUp", "pLbSkillValue \"84   \"");
		Assert.Contains("pLbNowGold \"Your gold: 600\"", Host.Show());
		// Soldier 11 (index 10): unlocked for diamonds.
		DragUntil("Control", 110, 0, "UILabel \"x 55\"");
		ClickUntil("Btn_LvUp", "pLbDiamon \"45\"");
		Assert.Contains("pLbLvValue \"1\"", Host.Show());
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void TalentsShortOfGoldOrDiamondsAreRefused()
	{
		Play.ReturningGuest();
		Open("Btn_Telent", "pLbSName \"Swordsman\"");
		ClickUntil("Btn_LvUp", "pLbLvValue \"2\"");
		ClickUntil("Btn_LvUp", "pLbLvValue \"3\"");
		// 400 gold left, 700 needed: the button is off.
		Assert.Contains("pLbNeedGold \"Cost: 700 gold\"", Host.Show());
		Assert.False(Host.Click("Btn_LvUp"));
		// Soldier 10 takes 50 of the 100 diamonds, soldier 11 would take 55.
		DragUntil("Control", -990, 0, "UILabel \"x 50\"");
		// Soldier 10, not owned yet, flies: its marker shows it after the swordsman's.
		Assert.Equal(Color.white, Host.Find("pSFly").GetComponent<UISprite>().color);
		ClickUntil("Btn_LvUp", "pLbDiamon \"50\"");
		DragUntil("Control", -110, 0, "UILabel \"x 55\"");
		ClickUntil("Btn_LvUp", "Not enough diamonds");
		Assert.Contains("pLbLvValue \"--\"", Host.Show());
		Assert.Equal(0, Host.ExceptionCount);
	}

	/// <summary>
	/// A draw on the draw page: the card pulled down, the show to its end, and back.
	/// </summary>
	static void Draw(string strButton)
	{
		ClickUntil(strButton, "HeroCardL");
		DragUntil("Obj_BtnPull", 0, -200, "Btn_RefreshDraw [click]");
		Assert.Contains("S_Bg <ui_atlas_main_bg", Host.Show());
		Play.Click("Btn_RefreshDraw");
	}

	[Fact]
	public void DiamondDrawShowsTheHeroOncePulledDownFarEnough()
	{
		Play.ReturningGuest();
		// Every hero is known, so the draw is a repeat: the card shows the level it gained.
		for (int iHero = 300001; iHero <= 300012; iHero++)
			GameFixture.Server.GiveHero(PlayerData.iGUID, iHero);
		ClickUntil("Btn_Menu_Draw", "pLbCostName \"Tickets: 1\"");
		ClickUntil("Btn_DiamondDraw", "HeroCardR");
		Assert.True(Host.Drag("Obj_BtnPull", 0, -100));
		Scenes.Wait(1);
		Assert.DoesNotContain("G_DrawBg", Host.Show());
		DragUntil("Obj_BtnPull", 0, -200, "Btn_RefreshDraw [click]");
		G_HeroCard pCard = Host.Find("HeroCardL").GetComponent<G_HeroCard>();
		C_Hero pHero = PlayerData.HeroInfo[pCard.iGUID];
		Assert.True(pHero.m_iLevel > 1);
		Assert.Equal(pHero.m_iLevel + "/" + pHero.m_iQuality * 5, pCard.Lb_LvValue.text);
		Play.Click("Btn_RefreshDraw");
		Play.Until(() => Play.Shows("pLbCostName \"Diamonds\""), 5, "the diamond price");
		Assert.DoesNotContain("P_DrawShow", Host.Show());
		Draw("Btn_DiamondDraw");
		Play.Until(() => Play.Shows("Obj_LbDmonValue \"70\""), 5, "the diamonds left");
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void FriendDrawWithoutTicketOrPointsIsRefused()
	{
		Play.ReturningGuest();
		ClickUntil("Btn_Menu_Draw", "pLbCostName \"Tickets: 1\"");
		Draw("Btn_FriendDraw");
		Play.Until(() => Play.Shows("pLbNum \"200\""), 5, "the friend point price");
		ClickUntil("Btn_FriendDraw", "Not enough friend points");
		Assert.DoesNotContain("P_DrawShow", Host.Show());
		Assert.Equal(0, Host.ExceptionCount);
	}
}
