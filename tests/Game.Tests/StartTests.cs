using UnityEngine;
using Xunit;

[Collection("Game")]
public class StartTests
{
	[Fact]
	public void GuestLoginShowsTheMainPageWithTheMoneyTheServerSent()
	{
		Play.Start(Play.NewInstall());
		Assert.Contains("Btn_Guest [click]", Host.Show());
		Play.ReturningGuest();
		Play.Until(() => Play.Shows("Obj_LbMoneyValue \"" + PlayerData.iMoney + "\""), 3, "the money");
		Assert.True(PlayerData.iMoney > 0);
	}
}
