using System;
using System.IO;
using System.Linq;
using GameServerStandIn;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One server stand-in in this process and the Player's scenes registered against it; the game
/// has one engine and static state, so the tests that play run one after another.
/// </summary>
public class GameFixture : IDisposable
{
	public static GameServer Server;

	public GameFixture()
	{
		if (Server == null)
		{
			Server = new GameServer();
			Scenes.Register("127.0.0.1", Server.Start(0));
		}
	}

	public void Dispose()
	{
		if (Directory.Exists(Play.Folder))
			Directory.Delete(Play.Folder, true);
	}
}

[CollectionDefinition("Game")]
public class GameCollection : ICollectionFixture<GameFixture>
{
}

/// <summary>
/// What a person at the Player does: start, click, type, wait, look.
/// </summary>
public static class Play
{
	/// <summary>
	/// Starts the program as at launch with the saved settings of that file (a new file is a new
	/// install).
	/// </summary>
	public static void Start(string strPrefs)
	{
		Host.PrefsFile = strPrefs;
		Scenes.Start();
		Scenes.Wait(0.5f);
	}

	/// <summary>
	/// Starts the Player program with these settings after the server's address, with no commands.
	/// </summary>
	public static void Player(params string[] listSetting)
	{
		TextReader pInput = Console.In;
		Console.SetIn(new StringReader(string.Empty));
		try
		{
			string[] listArg = new string[] { "--server", "127.0.0.1:" + GameFixture.Server.Port };
			Assert.Equal(0, Program.Main(listArg.Concat(listSetting).ToArray()));
		}
		finally
		{
			Console.SetIn(pInput);
		}
	}

	/// <summary>
	/// Where this run's saved settings go; removed at the end.
	/// </summary>
	public static readonly string Folder = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);

	public static string NewInstall()
	{
		Directory.CreateDirectory(Folder);
		return Path.Combine(Folder, Guid.NewGuid().ToString("N") + ".txt");
	}

	public static void Click(string strName)
	{
		Assert.True(Host.Click(strName), "cannot click " + strName + "\n" + Host.Show());
		Host.Frame();
	}

	/// <summary>
	/// Runs the game until the condition holds, for at most that much game time.
	/// </summary>
	public static void Until(Func<bool> pCondition, float fSeconds, string strWhat)
	{
		for (float fWaited = 0; !pCondition(); fWaited += 0.1f)
		{
			Assert.True(fWaited < fSeconds, "waited " + fSeconds + "s for " + strWhat + "\n" + Host.Show());
			Scenes.Wait(0.1f);
		}
	}

	public static bool Shows(string strText)
	{
		return Host.Show().Contains(strText);
	}

	/// <summary>
	/// The main page has started (its menu shown).
	/// </summary>
	public static bool OnMain()
	{
		return UIControl.pUIControl.pNowBase is P_Main;
	}

	/// <summary>
	/// From the menu into that stage's battle at that difficulty: the map, the stage, its difficulty
	/// tab, the fight button and the helper's button ("fight without a helper" unless named).
	/// </summary>
	public static void ToBattle(int iStage, eStageDifficulty eDifficulty, string strHelper = "G_ToBattle")
	{
		string strStage = "Stage" + iStage.ToString("00");
		Until(() => Shows("Btn_Menu_Maps [click]"), 5, "the menu");
		Click("Btn_Menu_Maps");
		Until(() => Shows(strStage + " [click]"), 5, "the map");
		Click(strStage);
		if (eDifficulty != eStageDifficulty.Easy)
			Click("Btn_Mod" + (int)eDifficulty);
		Click("Btn_ToBattle");
		Until(() => Shows("G_ToBattle(Clone) [click]"), 5, "the helpers");
		Click(strHelper);
		Until(() => Shows("scene S_Fight"), 5, "the battle");
	}

	/// <summary>
	/// A player whose account exists and who skipped the tutorial, on the main page.
	/// </summary>
	public static string ReturningGuest()
	{
		string strPrefs = NewInstall();
		Start(strPrefs);
		Click("Btn_Guest");
		Until(() => PlayerData.iGUID != 0, 5, "the new account");
		Start(strPrefs);
		Click("Btn_Guest");
		Until(OnMain, 5, "the main page");
		return strPrefs;
	}
}
