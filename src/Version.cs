using System;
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
}
