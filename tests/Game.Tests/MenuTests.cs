/*
 * Runs the client's login page, main page and menus against the shared fixture server. It covers
 * guest and Facebook login, language, gifts, balances, page navigation, settings and a server that
 * stops replying. Opens clicks a button and waits until UIControl's current page has the expected
 * type name. UrlOf captures console output around a click. Tests that change the server, the
 * Facebook account or the console restore them in finally blocks, so later tests of the collection
 * see the usual state.
 */
using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class MenuTests
{
	static void Opens(string strButton, string strPage)
	{
		Play.Click(strButton);
		// Waits up to 3 s. pNowBase is null-checked because there may be no current page yet.
		Play.Until(() => UIControl.pUIControl.pNowBase != null && UIControl.pUIControl.pNowBase.GetType().Name == strPage, 3, strPage);
	}

	static string Label(string strName)
	{
		return Host.Find(strName).GetComponent<UILabel>().text;
	}

	/// <summary>
	/// What Application.OpenURL printed while clicking.
	/// </summary>
	static string UrlOf(string strButton)
	{
		// The console writer is swapped only for the click, and finally restores it even if the
		// click throws.
		TextWriter pOut = Console.Out;
		StringWriter pText = new StringWriter();
		Console.SetOut(pText);
		try
		{
			Play.Click(strButton);
		}
		finally
		{
			Console.SetOut(pOut);
		}
		return pText.ToString();
	}

	[Fact]
	public void StartShowsTheLogoThenTheLoginPageFromTheTablesWithTheServerSet()
	{
		Play.Start(Play.NewInstall());
		Assert.True(Play.Shows("S_Logo <ui_logo>"));
		// The logo must be gone within 4 s, after which the login page's labels are read.
		Play.Until(() => !Play.Shows("S_Logo"), 4, "the logo to fade");
		Assert.Equal("Facebook Login", Label("Btn_FaceBook/Lb_Src"));
		Assert.Equal("Ver:1.1.0", Label("pLbVer"));
		// The client's port must equal the fixture server's, so the client talks to the server
		// under test.
		Assert.Equal(GameFixture.Server.Port, cServer.m_ccClientNetwork.Port());
	}

	[Fact]
	public void GuestLoginForgetsAnAccountTheServerLacksAndRetriesWhenTheServerIsDown()
	{
		string strPrefs = Play.NewInstall();
		Host.PrefsFile = strPrefs;
		// A GUID the server has never issued is saved before the start, so the guest login sends
		// it.
		PlayerPrefs.SetInt("MyGUID", 999999);
		Play.Start(strPrefs);
		Play.Click("Btn_Guest");
		Play.Until(() => Play.Shows("This account was not found. Log in again to start a new one. <3000>"), 5, "the stale account tip");
		// The refusal also clears the saved GUID to 0, so the next guest login starts a new
		// account.
		Assert.Equal(0, PlayerPrefs.GetInt("MyGUID"));
		Play.Click("P_Tip");
		Play.Click("Btn_Guest");
		Play.Until(() => Play.Shows("P_OpenAnime"), 5, "a new account's story");
		int iGUID = PlayerData.iGUID;

		int iPort = GameFixture.Server.Port;
		// With the server stopped, the guest login must show the connection tip and leave the
		// guest button clickable.
		GameFixture.Server.Stop();
		try
		{
			Play.Start(strPrefs);
			Play.Click("Btn_Guest");
			Assert.True(Play.Shows("Cannot reach the server. Please try again."));
			Assert.Contains("Btn_Guest [click]", Host.Show());
		}
		finally
		{
			// Restarted on the same port in finally, so the retry below and later tests reach it.
			// The retry returns to the account made above.
			GameFixture.Server.Start(iPort);
		}
		Play.Click("Btn_Guest");
		Play.Until(() => Play.OnMain(), 5, "the main page");
		Assert.Equal(iGUID, PlayerData.iGUID);
	}

	[Fact]
	public void FacebookBindKeepsTheGuestAccountForFacebookLoginOnly()
	{
		string strPrefs = Play.ReturningGuest();
		int iGUID = PlayerData.iGUID;
		try
		{
			// The Facebook id is built from the GUID so it belongs to this guest only. Clicking
			// the Facebook button binds it and hides the button.
			FB.SetAccount("fb-" + iGUID, "Ann Lee", "ann@example.com");
			Play.Start(strPrefs);
			Play.Click("Btn_FaceBook");
			Play.Until(() => Host.Find("Btn_FaceBook") == null, 3, "the bound button to hide");
			Play.Click("Btn_Guest");
			// Once bound, the guest login shows the Facebook name followed by the GUID in angle
			// brackets.
			Play.Until(() => Play.Shows("Obj_LbName \"Ann Lee <" + iGUID + ">\""), 5, "the Facebook name");

			// Another device: Facebook login reaches the same account.
			Play.Start(Play.NewInstall());
			Play.Click("Btn_FaceBook");
			Play.Until(() => Play.OnMain(), 5, "the main page");
			Assert.Equal(iGUID, PlayerData.iGUID);

			// The first device's next start is still signed in to Facebook.
			Play.Start(strPrefs);
			Play.Click("Btn_Guest");
			Play.Until(() => Play.OnMain(), 5, "the main page again");
			Assert.Equal(iGUID, PlayerData.iGUID);

			// Signed out, the guest's saved GUID is refused and forgotten.
			FB.Logout();
			Play.Start(strPrefs);
			Play.Click("Btn_Guest");
			// The wait ends when the client drops its GUID to 0, and the login page stays usable.
			Play.Until(() => PlayerData.iGUID == 0, 5, "the kick");
			Assert.Contains("Btn_Guest [click]", Host.Show());

			// An empty Facebook id must lead to the blocked-account tip ending in <3001>.
			FB.SetAccount(string.Empty, "Nobody", string.Empty);
			Play.Start(Play.NewInstall());
			Play.Click("Btn_FaceBook");
			Play.Until(() => Play.Shows("This account has been blocked. <3001>"), 5, "the blocked tip");
		}
		finally
		{
			FB.SetAccount(null, null, null);
		}
	}

	[Fact]
	public void LanguageSwitchChangesTextsAndFontsAndIsKeptForTheNextStart()
	{
		string strPrefs = Play.NewInstall();
		Play.Start(strPrefs);
		Assert.True(Play.Shows("LbTip \"Tap to switch the language\""));
		// One click switches to Traditional Chinese, changing the texts, the tip and the true-type
		// font.
		Play.Click("Btn_Language");
		Assert.Equal("繁體中文", Label("Btn_Language/Lb_Src"));
		Assert.Equal("Facebook登入", Label("Btn_FaceBook/Lb_Src"));
		Assert.True(Play.Shows("LbTip \"點擊切換語言\""));
		Assert.Equal("pFontCht", Host.Find("Btn_FaceBook/Lb_Src").GetComponent<UILabel>().trueTypeFont.name);

		// Restarting on the same prefs keeps the chosen language. Clicking again returns to
		// English and its font.
		Play.Start(strPrefs);
		Assert.Equal("Facebook登入", Label("Btn_FaceBook/Lb_Src"));
		Play.Click("Btn_Language");
		Assert.Equal("English", Label("Btn_Language/Lb_Src"));
		Assert.Equal("pFontEng", Host.Find("pLbPrivacy").GetComponent<UILabel>().trueTypeFont.name);
	}

	[Fact]
	public void MainPageShowsTheGiftBadgeWhileGiftsWaitAndItsButtonsOpenTalentsHeroUpgradeAndTheArmyLists()
	{
		Play.ReturningGuest();
		// A new returning guest has two gifts waiting, shown as a badge on the main page.
		Play.Until(() => Play.Shows("pLbGiftCount \"2\""), 3, "the gift badge");
		Assert.True(Play.Shows("pLbDefHero \"Guard Hero\""));
		Opens("Btn_Menu_Else", "P_Else");
		Opens("Obj_BtnLine1_1", "P_Gift");
		Play.Until(() => StaticPoint.pDataMain.Gift.Count == 2, 5, "the gift list");
		// Collecting all gifts and going back to the main page must hide the badge.
		Play.Click("Btn_Menu_GetAllGift");
		Opens("Btn_Menu_Main", "P_Main");
		Play.Until(() => !StaticPoint.pMain.Obj_GiftCount.activeSelf, 5, "no gift badge");

		Opens("Btn_Telent", "P_Telent");
		Assert.Equal("Talents", Label("pPageTitle/Lb_Title"));
		Opens("Btn_Menu_Back", "P_Main");
		Opens("Btn_HeroIncrease", "P_HeroInfo");
		Opens("Btn_Menu_Back", "P_Main");
		Opens("Obj_BtnSetHero", "P_ArmyList");
		// The hero button opens the army list in its hero-to-war mode. The soldier button opens
		// the same page, titled for soldiers.
		Assert.Equal((int)Panel_Type.Type_HeroToWar, UIControl.pUIControl.iNowType);
		Opens("Btn_Menu_Back", "P_Main");
		Opens("Obj_BtnSetSoldier2", "P_ArmyList");
		Assert.Equal("Soldiers to War", Label("pPageTitle/Lb_Title"));
	}

	[Fact]
	public void PlayerBarShowsTheServerBalancesAgainWhenAPageOpens()
	{
		Play.ReturningGuest();
		Play.Until(() => Play.Shows("Obj_LbName \"Guest" + PlayerData.iGUID + "\""), 3, "the guest name");
		// Starting balances are 1000 money, energy 100 of 100, 50 friend points and 100 diamonds.
		Assert.True(Play.Shows("Obj_LbMoneyValue \"1000\"") && Play.Shows("Obj_LbEngryValue \"100/100\"") && Play.Shows("Obj_LbFriPtValue \"50\""));
		Assert.True(Play.Shows("Obj_LbDmonValue \"100\""));

		string strCode = GameFixture.Server.TreasureCodes[0];
		// The code's description starts with its diamond count, so a description starting with
		// "25" adds 25 diamonds.
		int iDiamonds = int.Parse(GameFixture.Server.DescribeTreasure(strCode).Split(' ')[0]);
		Opens("Btn_Menu_Else", "P_Else");
		Play.Click("Obj_BtnLine1_3");
		Assert.True(Host.Type("Input_Code", strCode));
		Play.Click("Btn_SendCode");
		// The bar is read again after the main page reopens, and must show 100 plus the code's
		// diamonds.
		Play.Until(() => PlayerData.iDiamon == 100 + iDiamonds, 3, "the diamonds");
		Opens("Btn_Menu_Main", "P_Main");
		Play.Until(() => Play.Shows("Obj_LbDmonValue \"" + (100 + iDiamonds) + "\""), 3, "the bar");
	}

	[Fact]
	public void EveryMenuButtonOpensItsPageAndTitlesLastOnlyOnTheirPage()
	{
		Play.ReturningGuest();
		Opens("Btn_Menu_Social", "P_Social");
		Assert.Equal("Friends", Label("pPageTitle/Lb_Title"));
		Opens("Btn_Menu_Main", "P_Main");
		Opens("Btn_Telent", "P_Telent");
		Opens("Btn_Menu_Buy", "P_Buy");
		// The buy page has no page title, so the previous page's title must not remain.
		Assert.Null(Host.Find("pPageTitle"));
		Opens("Btn_Menu_Draw", "P_DrawCard");
		Opens("Btn_Menu_Else", "P_Else");
		Opens("Obj_BtnLine1_1", "P_Gift");
		// Back from the gift page returns to the else page, not to the main page.
		Opens("Btn_Menu_Back", "P_Else");
		Opens("Obj_BtnLine1_2", "P_Invite");
		Opens("Btn_Menu_Main", "P_Main");
		Opens("Btn_Menu_Maps", "P_Map");
	}

	[Fact]
	public void SettingsAreSavedAndTheElsePageOpensMailFanPageAndQuit()
	{
		string strPrefs = Play.ReturningGuest();
		Opens("Btn_Menu_Else", "P_Else");
		Play.Click("Obj_BtnLine2_1");
		// Short waits let the settings panel open and close before the next check.
		Scenes.Wait(0.1f);
		Play.Click("Btn_SetMusic");
		Play.Click("Btn_SetSound");
		Assert.Equal("Off", Label("Btn_SetSound/pLbSound"));
		Play.Click("Btn_Close");
		Scenes.Wait(0.1f);
		Assert.Null(Host.Find("P_Setting"));

		Play.Start(strPrefs);
		// On the restart, both audio sources start muted, and later the panel shows music Off.
		Assert.True(StaticPoint.pSet.pAudioMusic.mute && StaticPoint.pSet.pAudioSound.mute);
		Play.Click("Btn_Guest");
		Play.Until(() => Play.OnMain(), 5, "the main page");
		Opens("Btn_Menu_Else", "P_Else");
		Play.Click("Obj_BtnLine2_1");
		Scenes.Wait(0.1f);
		Assert.Equal("Off", Label("Btn_SetMusic/pLbMusic"));
		Play.Click("Btn_SetMusic");
		Assert.False(StaticPoint.pSet.pAudioMusic.mute);
		// UrlOf captures what each button prints: a Facebook page and a mailto link.
		Assert.Contains("https://www.facebook.com/", UrlOf("Btn_FBFan"));
		Assert.Contains("mailto:", UrlOf("Obj_BtnLine2_2"));

		Play.Click("Btn_Quit");
		Assert.Equal("Do you want to quit the game?", Label("P_CheckBox/pLbSrc"));
		// No closes the dialog without quitting, and OK sets the host's quit flag.
		Play.Click("Btn_No");
		Assert.Null(Host.Find("P_CheckBox"));
		Assert.False(Host.QuitRequested);
		Play.Click("Btn_Quit");
		Play.Click("Btn_OK");
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void AServerThatStopsAnsweringTimesOutToTheConnectionTipWhichLeadsBackToLogin()
	{
		Play.ReturningGuest();
		// Waits until the main page's own replies are in, so the stall below hits only the next
		// request.
		Play.Until(() => Play.Shows("Btn_Menu_Main [click]") && !Play.Shows("P_Loading"), 3, "the main page's replies");
		ManualResetEventSlim pAnswer = new ManualResetEventSlim(false);
		Func<DateTime> pClock = GameFixture.Server.Clock;
		// Every server read of the clock now blocks until pAnswer is set, so the server stops
		// answering while the client waits.
		GameFixture.Server.Clock = () => { pAnswer.Wait(); return pClock(); };
		try
		{
			Play.Click("Btn_Menu_Main");
			Scenes.Wait(1);
			Assert.True(Play.Shows("P_Loading/pLbSrc \"Connecting...\""));
			// The tip must show within 31 s, and by then the loading panel must be gone.
			Play.Until(() => Play.Shows("Cannot reach the server. Please try again."), 31, "the connection tip");
			Assert.False(Play.Shows("P_Loading"));
			Play.Click("P_Tip");
			Play.Until(() => Play.Shows("Btn_Guest [click]"), 3, "the login page");
			Assert.False(Play.Shows("P_Tip"));
		}
		finally
		{
			// The event is released before the clock is restored, which frees any server call
			// still waiting on it.
			pAnswer.Set();
			GameFixture.Server.Clock = pClock;
		}
		Play.Click("Btn_Guest");
		Play.Until(() => Play.OnMain(), 5, "the main page again");
	}
}
