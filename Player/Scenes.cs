// The host's part of the game: the two scenes built from the game's own classes, and the prefab
// compositions and editor settings that the engine stand-in cannot tell from a name.
using System;
using UnityEngine;

public static partial class Scenes
{
	static string m_szServer;
	static int m_iPort;

	/// <summary>
	/// Registers both scenes and every prefab composition; the server address goes into Version.
	/// </summary>
	public static void Register(string szServer, int iPort)
	{
		m_szServer = szServer;
		m_iPort = iPort;
		Host.RegisterScene("S_MainScene", BuildMenu);
		Host.RegisterScene("S_Fight", BuildFight);
		RegisterPrefabs();
	}

	/// <summary>
	/// A fresh start of the program: everything gone, the menu scene loaded as at launch.
	/// </summary>
	public static void Start()
	{
		Host.Reset();
		MainData.bFirstEnter = true;
		PlayerData.m_FBData = new FBData();
		// A new process has a new connection: replies still on their way to the last one are lost.
		cServer.m_ccClientNetwork.SetAddress(cServer.m_ccClientNetwork.IP(), cServer.m_ccClientNetwork.Port());
		Host.LoadScene("S_MainScene");
	}

	/// <summary>
	/// Runs frames for that much game time; each frame takes at least a few real milliseconds so
	/// that the server's replies, which come over a real socket, arrive between frames.
	/// </summary>
	public static void Wait(float fSeconds)
	{
		System.Diagnostics.Stopwatch pClock = System.Diagnostics.Stopwatch.StartNew();
		int iFrames = (int)Math.Ceiling(fSeconds / Host.FrameTime - 1e-4);
		for (int i = 0; i < iFrames && !Host.QuitRequested; i++)
		{
			while (pClock.Elapsed.TotalMilliseconds < i * FrameMilliseconds)
				System.Threading.Thread.Sleep(1);
			Host.Frame();
		}
	}

	const double FrameMilliseconds = 3;

	static void BuildMenu()
	{
		BuildKept();
		Host.Build("cServer", null, typeof(cServer));
		Host.Build("Version", null, SetVersion, typeof(Version));
		Host.Build("DBFData", null, typeof(DBFData));
		Host.Build("Data_Main", null, typeof(Data_Main));
		Host.Build("Data_Activity", null, typeof(Data_Activity));
		GameObject pRoot = Host.Build("UI Root", null, SetUIRoot, typeof(UITool), typeof(Camera));
		Host.Build("P_Logo", pRoot, go => Child(go, "S_Logo", typeof(UISprite)).GetComponent<UISprite>().spriteName = "ui_logo", typeof(P_Logo));
		Host.Build("P_MainMenu", pRoot, typeof(P_MainMenu));
		Host.Build("P_ArmySet", pRoot, SetArmySet, typeof(P_ArmySet));
		Host.Build("P_PlayerInfo", pRoot, SetPlayerInfo, typeof(P_PlayerInfo));
		Host.Build("P_Loading", pRoot, typeof(P_Loading));
		Host.Build("UIControl", null, typeof(UIControl));
	}

	static void BuildFight()
	{
		BuildKept();
		Host.Build("Main Camera", null, go => go.tag = "MainCamera", typeof(Camera));
		GameObject pBattle = Host.Build("Battle", null, typeof(ObjData));
		Host.Build("MainSystem", pBattle, SetMainSystem, typeof(MainSystem));
		Host.Build("Data_Stage", null, typeof(Data_Stage));
		Host.Build("Data_Actor", null, typeof(Data_Actor));
		Host.Build("ObjCreater", null, typeof(ObjCreater));
		Host.Build("Sys_FoodControl", null, typeof(Sys_FoodControl));
		Host.Build("Sys_SoldierCreater", null, typeof(Sys_SoldierCreater));
		GameObject pRoot = Host.Build("UI Root", null, typeof(UITool), typeof(Camera));
		Host.Build("UI_Manerger", pRoot, SetManerger, typeof(UI_Manerger));
		Host.Build("G_BtnSoldier", pRoot, typeof(G_BtnSoldier));
		Host.Build("G_BtnWarList", pRoot, typeof(G_BtnWarList));
		Host.Build("P_EndShow", pRoot, typeof(P_EndShow));
		Host.Build("P_HelfConrtol", pRoot, typeof(P_HelfConrtol));
		Host.Build("P_Item", pRoot, SetItem, typeof(P_Item));
		Host.Build("P_Fight", pRoot, typeof(P_Fight));
		Host.Build("PB_TotalFood", pRoot, typeof(PB_TotalFood));
		Host.Build("ScrollScene", pRoot, typeof(UI_ScrollScene));
		Host.Build("Btn_Pause", pRoot, typeof(UI_BtnPause));
		Host.Build("P_Loading", pRoot, typeof(P_Loading));
	}

	/// <summary>
	/// Setting, Teach, Sys_FB and the analytics plug-in stand in both scenes and are kept across
	/// loads; the copy a scene brings again removes itself.
	/// </summary>
	static void BuildKept()
	{
		Host.Build("Setting", null, typeof(Setting));
		Host.Build("Teach", null, typeof(Teach));
		Host.Build("Sys_FB", null, typeof(Sys_FB));
		Host.Build("GoogleAnalytics", null, typeof(GoogleAnalytics));
	}

	static void SetVersion(GameObject go)
	{
		Version pVersion = go.GetComponent<Version>();
		pVersion.m_ServerList[0] = m_szServer;
		pVersion.iPort = m_iPort;
		pVersion.Ver_Scene = new int[1] { 1 };
		pVersion.Ver_Story = 1;
		pVersion.Ver_Music = 1;
		pVersion.Ver_MenuSound = 1;
		pVersion.Ver_BattleSound = 1;
		pVersion.Ver_Sfx = 1;
	}

	/// <summary>
	/// NGUI's root: one unit a pixel inside it, the whole screen height two world units; the menu
	/// pages' slides and carousels count in those world units.
	/// </summary>
	static void SetUIRoot(GameObject go)
	{
		go.transform.localScale = Vector3.one * (2f / Screen.height);
		go.GetComponent<Camera>().orthographicSize = 1;
	}

	static void SetMainSystem(GameObject go)
	{
		go.GetComponent<MainSystem>().S_TSBg = Child(go, "S_TSBg", typeof(tk2dTiledSprite)).GetComponent<tk2dTiledSprite>();
	}

	/// <summary>
	/// A child object carrying the given components (their fields are filled like the rest).
	/// </summary>
	static GameObject Child(GameObject pParent, string strName, params Type[] listType)
	{
		return Host.Build(strName, pParent, listType);
	}

	// The prefab compositions and editor settings of each part of the game, one file a part.
	static partial void RegisterMenu();
	static partial void RegisterMap();
	static partial void RegisterBattle();
	static partial void RegisterHero();
	static partial void RegisterShop();
	static partial void RegisterTeach();

	static void RegisterPrefabs()
	{
		RegisterMenu();
		RegisterMap();
		RegisterBattle();
		RegisterHero();
		RegisterShop();
		RegisterTeach();
		Host.RegisterPrefab("Ui/Prefab/Main/P_Login", SetLogin, typeof(P_Login));
		Host.RegisterPrefab("Ui/Prefab/Btn_MainMenu", typeof(UI_BtnMainMenu), typeof(UIDragObject), typeof(UIPlaySound));
		Host.RegisterPrefab("Story/G_Story", typeof(G_OpenStory));
		Host.RegisterPrefab("SoundMenu", typeof(Sound_Menu));
		Host.RegisterPrefab("SoundBattle", typeof(Sound_Battle));
	}

	static void SetLogin(GameObject go)
	{
		P_Login pLogin = go.GetComponent<P_Login>();
		pLogin.Btn_FaceBook = Child(go, "Btn_FaceBook", typeof(UIButton), typeof(UI_FBLogin));
		pLogin.pGuestLogin = Child(go, "Btn_Guest", typeof(UIImageButton), typeof(UI_BtnGuestLogin)).GetComponent<UIImageButton>();
		Child(go, "Btn_Language", typeof(UI_BtnLanguage));
	}
}
