/*
 * Drives the whole game through its screens with the Play, Host and Scenes helpers, which talk to
 * the shared GameFixture server. Each test reads screen state from the text that Host.Show returns
 * and waits on conditions with Play.Until. The tests cover gifts, invite codes, treasure codes,
 * store purchases, energy refills and stage sharing. Players are made by logging in as a guest on
 * a fresh or returning install, and a Facebook binding is added by restarting with the same prefs.
 * The fake Facebook account is global state, so Dispose clears it.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Gifts, invites, treasure codes, the store, energy and sharing a won stage.
/// </summary>
[Collection("Game")]
public class ShopTests : IDisposable
{
	/// <summary>
	/// The next test starts with no Facebook account, as a program on another device would.
	/// </summary>
	public void Dispose()
	{
		FB.SetAccount(null, null, null);
	}

	[Fact]
	public void OneGiftThenAllAreClaimedAndNoneLeftIsRefused()
	{
		Play.ReturningGuest();
		Open("Obj_BtnLine1_1");
		Play.Until(() => Count("GiftGroup(Clone)") == 2, 5, "the two welcome gifts");
		Assert.Contains("pLbTitle \"Merlin Hero Card\"", Host.Show());
		Play.Click("Obj_BtnGift");
		// One click claims a single gift, which leaves one of the two welcome gifts.
		Play.Until(() => Count("GiftGroup(Clone)") == 1, 5, "one gift left");
		// A claim that cannot go out keeps the gift.
		cServer.m_ccClientNetwork.SetAddress("127.0.0.1", 1);
		Play.Click("Btn_Menu_GetAllGift");
		// The address is set back right after the click, so only that one claim goes to the
		// unreachable port.
		cServer.m_ccClientNetwork.SetAddress("127.0.0.1", GameFixture.Server.Port);
		Assert.True(Play.Shows("Cannot reach the server. Please try again."));
		// The gift is still in the player's data after the failed claim.
		Assert.Single(StaticPoint.pDataMain.Gift);
		// The error tip is closed before the retry can be clicked.
		Play.Click("P_Tip(Clone)");
		Play.Click("Btn_Menu_GetAllGift");
		Play.Until(() => Play.Shows("Lb_NoItem \"No gifts yet.\""), 5, "the empty gift page");
		// After the claim-all, the player holds hero 300003.
		Assert.True(PlayerData.HeroInfo.ContainsKey(300003));

		// A claim with nothing left gets a refusal from the server, not an empty page.
		Play.Click("Btn_Menu_GetAllGift");
		Play.Until(() => Play.Shows("You have reached the limit for this item. <6001>"), 5, "the refusal");
	}

	[Fact]
	public void AnotherPlayersInviteCodeIsTakenOnceAndCountsForItsOwner()
	{
		string strOwner = BoundPlayer();
		// The owner's Facebook details are kept so the owner can sign in again after the second
		// player.
		FBData pOwner = PlayerData.m_FBData;
		Open("Obj_BtnLine1_2");
		Play.Until(() => Count("G_InviteGift(Clone)") == 5, 5, "the five reward tiers");
		Assert.Contains("Lb_Progress \"0 / 100\"", Host.Show());
		string strCode = PlayerData.strInvite;
		Assert.Contains("Lb_MyCode \"" + strCode + "\"", Host.Show());

		// NewAccount replaces the global Facebook account, so from here on the device acts as a
		// different bound player.
		BoundPlayer();
		Open("Obj_BtnLine1_2");
		Play.Until(() => Play.Shows("Lb_Progress"), 5, "the invite page");
		Host.Type("Input_Code", "NOSUCHCODE");
		Play.Click("Btn_SendInvite");
		Play.Until(() => Play.Shows("This invite code is not valid. <12002>"), 5, "the refusal");
		// After a refused code the send button can still be clicked.
		Assert.Contains("Btn_SendInvite [click]", Host.Show());
		Host.Type("Input_Code", strCode);
		Play.Click("Btn_SendInvite");
		Play.Until(() => PlayerData.iDiamon == 120, 5, "the reward");
		Open("Obj_BtnLine1_2");
		Play.Until(() => Play.Shows("LbIsUse \"You have already used an invite code.\"") && !Play.Shows("Btn_SendInvite"), 5, "the used code");

		// The owner's account and prefs come back, and the owner's page now counts the one use of
		// the code.
		FB.SetAccount(pOwner.id, pOwner.name, pOwner.email);
		Bind(strOwner, pOwner.id);
		Open("Obj_BtnLine1_2");
		Play.Until(() => Play.Shows("Lb_Progress \"1 / 100\""), 5, "one invite");
	}

	[Fact]
	public void AGuestCannotUseAnInviteCode()
	{
		Play.ReturningGuest();
		Open("Obj_BtnLine1_2");
		Play.Until(() => Play.Shows("Lb_Progress"), 5, "the invite page");
		Host.Type("Input_Code", "ABCDEFGHJKLMNPQR");
		Play.Click("Btn_SendInvite");
		Play.Until(() => Play.Shows("Log in with Facebook to use invite codes. <12001>"), 5, "the refusal");
		Assert.Contains("Btn_SendInvite [click]", Host.Show());
	}

	[Fact]
	public void ATreasureCodeRedeemsOnceAndWrongOrEmptyCodesGiveNothing()
	{
		Play.ReturningGuest();
		Open("Obj_BtnLine1_3");
		Assert.Contains("Lb_Src \"Enter a serial code to get a reward.\"", Host.Show());
		// With an empty input nothing is sent: no Notice appears and the button stays clickable.
		Play.Click("Btn_SendCode");
		Scenes.Wait(0.5f);
		Assert.Contains("Btn_SendCode [click]", Host.Show());
		Assert.DoesNotContain("Notice", Host.Show());

		Host.Type("Input_Code", GameFixture.Server.TreasureCodes[0]);
		Play.Click("Btn_SendCode");
		// The button is disabled while the request is in flight.
		Assert.Contains("Btn_SendCode [disabled]", Host.Show());
		Play.Until(() => Play.Shows("Code redeemed! Check your gifts."), 5, "the first code");
		Assert.Equal(200, PlayerData.iDiamon);
		// The used code is still in the input, so this click sends it again.
		Play.Click("Btn_SendCode");
		// Notices pile up on screen, so Count over the whole display tells each new refusal apart.
		Play.Until(() => Count("This serial code is not valid.") == 1, 5, "the used code");
		Host.Type("Input_Code", "NOSUCHCODE");
		Play.Click("Btn_SendCode");
		Play.Until(() => Count("This serial code is not valid.") == 2, 5, "the wrong code");
		Host.Type("Input_Code", GameFixture.Server.TreasureCodes[1]);
		Play.Click("Btn_SendCode");
		Play.Until(() => Count("Code redeemed! Check your gifts.") == 2, 5, "the second code");
		// The diamond count stays at 200, because the second code's reward shows up as gift
		// entries.
		Assert.Equal(200, PlayerData.iDiamon);

		Play.Click("Btn_Close");
		Open("Obj_BtnLine1_1");
		Play.Until(() => Count("GiftGroup(Clone)") == 6, 5, "its four items as gifts");
	}

	[Fact]
	public void DiamondsComeOnlyFromAPaidPurchaseOfABoundPlayer()
	{
		string strPrefs = Play.ReturningGuest();
		Play.Until(() => Play.Shows("Btn_Menu_Buy [click]"), 5, "the menu");
		Play.Click("Btn_Menu_Buy");
		Play.Until(() => Play.Shows("pLbDiamond \"100\""), 5, "the store");
		string strShow = Host.Show();
		// The layout text is indented, so this matches the first product's button, title and price
		// in that order.
		Assert.Contains("pBtnBuy1 [click]\n      pLbTitle \"550 Diamonds\"\n      pLbPrice \"US$4.99\"", strShow);
		Assert.Contains("pBtnBuy3", strShow);
		// Only three products are listed.
		Assert.DoesNotContain("pBtnBuy4", strShow);
		Play.Click("pBtnBuy1");
		Scenes.Wait(1);
		// The guest's purchase is paid but refused, and the balance stays at 100.
		Unibiller.SetNextPurchasePaid(Receipt("diamond_550"));
		Play.Click("pBtnBuy1");
		Play.Until(() => Play.Shows("Please bind your Facebook account first. <13001>"), 5, "the refusal");
		Assert.Contains("pLbDiamond \"100\"", Host.Show());

		Bind(strPrefs, NewAccount());
		Play.Until(() => Play.Shows("Btn_Menu_Buy [click]"), 5, "the menu");
		Play.Click("Btn_Menu_Buy");
		Unibiller.SetNextPurchasePaid(Receipt("diamond_550"));
		Play.Click("pBtnBuy1");
		// After binding, the paid purchase brings 100 diamonds to 650 (100 + 550).
		Play.Until(() => Play.Shows("pLbDiamond \"650\""), 5, "the diamonds");
	}

	[Fact]
	public void EnergyIsBoughtWithDiamondsOnlyWhenNotFull()
	{
		string strPrefs = Play.ReturningGuest();
		// Energy is full here, so the server refuses the refill.
		CheckBuyEnergy();
		Assert.Contains("pLbSrc \"Refill your energy for 10 diamonds?\"", Host.Show());
		Play.Click("Btn_OK");
		Play.Until(() => Play.Shows("Could not use the item. <7003>"), 5, "the refusal");
		Assert.DoesNotContain("P_CheckBox", Host.Show());

		// Entering a stage spends energy, and the restart loads the lower value from the server.
		EnterStage();
		Play.Start(strPrefs);
		Play.Click("Btn_Guest");
		Play.Until(() => Play.Shows("Obj_LbEngryValue \"95/100\""), 5, "the energy spent");
		CheckBuyEnergy();
		Play.Click("Btn_OK");
		Play.Until(() => Play.Shows("Obj_LbEngryValue \"100/100\""), 5, "the energy bought");
		// The refill costs 10 diamonds: 100 becomes 90.
		Assert.Contains("Obj_LbDmonValue \"90\"", Host.Show());
	}

	[Fact]
	public void TooFewDiamondsBuyNoEnergy()
	{
		Play.ReturningGuest();
		// 9 is one short of the 10-diamond price.
		PlayerData.iDiamon = 9;
		CheckBuyEnergy();
		Play.Click("Btn_OK");
		Assert.Contains("pLbSrc \"Not enough diamonds.\"", Host.Show());
		// With no loading mask shown, the refusal came from the client and no request went out.
		Assert.DoesNotContain("P_Loading", Host.Show());
	}

	[Fact]
	public void AWonStageIsSharedOnceWhenSignedInToFacebook()
	{
		Play.ReturningGuest();
		WinStage();
		// As a guest the share fails and the button can be pressed again.
		Play.Click("pFBShare");
		Assert.Contains("pLbSrc \"Sharing failed. Please try again.\"", Host.Show());
		Assert.Contains("pFBShare [click]", Host.Show());

		BoundPlayer();
		WinStage();
		Play.Click("pFBShare");
		Assert.Contains("pLbSrc \"Shared successfully!\"", Host.Show());
		// A bound player's share succeeds, and the button is disabled so it can be shared only
		// once.
		Assert.Contains("pFBShare [disabled]", Host.Show());
	}

	/// <summary>
	/// A guest who bound a new Facebook account on the login page and signed in with it.
	/// </summary>
	static string BoundPlayer()
	{
		string strPrefs = Play.NewInstall();
		Play.Start(strPrefs);
		Play.Click("Btn_Guest");
		// A nonzero GUID shows that the server created the guest account.
		Play.Until(() => PlayerData.iGUID != 0, 5, "the new account");
		Bind(strPrefs, NewAccount());
		return strPrefs;
	}

	static string NewAccount()
	{
		// The "N" format gives 32 hex digits with no dashes, and the name uses the first four.
		string strID = Guid.NewGuid().ToString("N");
		FB.SetAccount(strID, "Player " + strID.Substring(0, 4), strID + "@example.com");
		return strID;
	}

	/// <summary>
	/// Restarts with the given prefs, presses Facebook and then Guest, and checks that the
	/// signed-in id is the given account.
	/// </summary>
	static void Bind(string strPrefs, string strAccount)
	{
		Play.Start(strPrefs);
		Play.Click("Btn_FaceBook");
		Play.Click("Btn_Guest");
		Play.Until(() => Play.OnMain(), 5, "the main page");
		Assert.Equal(strAccount, PlayerData.m_FBData.id);
	}

	/// <summary>
	/// A button of the Else page.
	/// </summary>
	static void Open(string strButton)
	{
		// Waits until the menu can be clicked, since a page may still be loading.
		Play.Until(() => Play.Shows("Btn_Menu_Else [click]"), 5, "the menu");
		Play.Click("Btn_Menu_Else");
		Play.Click(strButton);
		Scenes.Wait(0.1f);
	}

	static void CheckBuyEnergy()
	{
		Play.Click("Btn_BuyEnergy");
		Scenes.Wait(0.1f);
	}

	/// <summary>
	/// Stage 1 entered from the map; the server takes its energy.
	/// </summary>
	static void EnterStage()
	{
		int iEnergy = PlayerData.iEnergy;
		Play.ToBattle(1, eStageDifficulty.Easy);
		Play.Until(() => PlayerData.iEnergy < iEnergy, 10, "the stage entry");
	}

	/// <summary>
	/// Stage 1 entered and won (the end the castle's fall calls); the story tapped, the score
	/// screen shown.
	/// </summary>
	static void WinStage()
	{
		// Exceptions are counted before entering, so a failed fight start can be detected.
		int iExceptions = Host.ExceptionCount;
		EnterStage();
		// The fight has begun (its loading mask gone), or its start failed: the win needs no fight.
		Play.Until(() => !Play.Shows("P_Loading") || Host.ExceptionCount > iExceptions, 10, "the fight");
		StaticPoint.pSysMain.GameOver(true);
		Play.Until(() => Play.Shows("pLbTap \"Tap to continue\""), 10, "the win");
		Scenes.Wait(0.5f);
		Play.Click("G_Story(Clone)");
		Play.Until(() => Play.Shows("pLbTotalScore"), 10, "the score");
	}

	/// <summary>
	/// A store receipt of a new order.
	/// </summary>
	static string Receipt(string strProduct)
	{
		// A fresh order id makes every receipt a new order, and the purchase token is built from
		// the same id.
		string strOrder = Guid.NewGuid().ToString("N");
		return "{\"orderId\":\"" + strOrder + "\",\"packageName\":\"game\",\"productId\":\"" + strProduct + "\",\"purchaseToken\":\"token-" + strOrder + "\"}";
	}

	static int Count(string strText)
	{
		string strShow = Host.Show();
		int iCount = 0;
		// The search resumes one character past each match, so overlapping matches count: "aa" is
		// found twice in "aaa".
		for (int i = strShow.IndexOf(strText); i >= 0; i = strShow.IndexOf(strText, i + 1))
			iCount++;
		return iCount;
	}
}
