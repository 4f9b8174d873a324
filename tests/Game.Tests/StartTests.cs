/*
 * Checks that a guest login shows the money the server sent. It also shows that a hero given to
 * one guest account does not appear for another guest account on the same device.
 */
using UnityEngine;
using Xunit;

[Collection("Game")]
public class StartTests
{
	[Fact]
	public void GuestLoginShowsTheMainPageWithTheMoneyTheServerSent()
	{
		// A fresh install offers the guest button first.
		Play.Start(Play.NewInstall());
		Assert.Contains("Btn_Guest [click]", Host.Show());
		string strPrefs = Play.ReturningGuest();
		Play.Until(() => Play.Shows("Obj_LbMoneyValue \"" + PlayerData.iMoney + "\""), 3, "the money");
		Assert.True(PlayerData.iMoney > 0);

		// Another account on this device has none of the first one's heroes.
		GameFixture.Server.GiveHero(PlayerData.iGUID, 300012);
		Play.Start(strPrefs);
		Play.Click("Btn_Guest");
		Play.Until(() => PlayerData.HeroInfo.ContainsKey(300012), 5, "the given hero");
		Play.ReturningGuest();
		Assert.False(PlayerData.HeroInfo.ContainsKey(300012));
	}
}
