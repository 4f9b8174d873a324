using System;
using System.Collections;
using UnityEngine;
using LibUnity;

/// <summary>
/// Inspector-set download and server version settings. m_ServerList starts with one slot and no
/// address filled in.
/// </summary>
public class Version : MonoBehaviour {
    public int iPort;
    public int iTotalDownload;
    public int Ver_Story;
    public int Ver_Map;
    public int Ver_Music;
    public int Ver_MenuSound;
    public int Ver_BattleSound;
    public int Ver_Sfx;
    public int[] Ver_Scene;
    public string[] m_ServerList = new string[1];

    private static bool bStart = false;

    /// <summary>
    /// Start-up: the menu scene holds this object and is built again after each battle, so the
    /// connection is set up once per run; the asset versions, the plug-ins and the menu sounds on
    /// every build.
    /// </summary>
    void Awake()
    {
        StaticPoint.iStoryVer = Ver_Story;
        StaticPoint.iMapVer = Ver_Map;
        StaticPoint.iSceneVer = Ver_Scene;
        StaticPoint.iMusicVer = Ver_Music;
        StaticPoint.iMenuSoundVer = Ver_MenuSound;
        StaticPoint.iBattleSoundVer = Ver_BattleSound;
        StaticPoint.iSfxVer = Ver_Sfx;

        if (!bStart)
        {
            bStart = true;
            Output.m_pfMsg = Debug.Log;
            Output.m_pfErr = Debug.Log;
            cServer.InitServer(m_ServerList[0], iPort);
        }
        FB.Init(OnFBInit);
        Unibiller.Initialise();

        StartCoroutine(LoadMenuSound());
    }

    /// <summary>
    /// A Facebook session may already be open: the login page shows bind or login by it.
    /// </summary>
    private static void OnFBInit()
    {
        if (StaticPoint.pLogin)
            StaticPoint.pLogin.RefreshInfo();
    }

    /// <summary>
    /// The menu sound bundle holds Sound_Menu, which registers its clips when made.
    /// </summary>
    private IEnumerator LoadMenuSound()
    {
        WWW Bundle = WWW.LoadFromCacheOrDownload(StaticPoint.PathURL + "SoundMenu.assetbundle", StaticPoint.iMenuSoundVer);
        yield return Bundle;
        Instantiate(Bundle.assetBundle.mainAsset);
        Bundle.assetBundle.Unload(false);
    }
}
