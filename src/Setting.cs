using UnityEngine;
using System.Collections;

/// <summary>
/// Player settings kept across both scenes: language, tutorial step, music and sound sources, and
/// the saved account choices read back from PlayerPrefs at start.
/// </summary>
public class Setting : MonoBehaviour
{
	public static LanguageType	m_Language = LanguageType.en_us;

	private static int			m_iTeach = 0;
	/// <summary>
	/// Tutorial step (eTeach ordinal), saved on every change.
	/// </summary>
	public static int iTeach
	{
		get { return m_iTeach; }
		set
		{
			m_iTeach = value;
			PlayerPrefs.SetInt("Teach", m_iTeach);
			PlayerPrefs.Save();
		}
	}

	public AudioSource			pAudioMusic;		//背景音樂
	public AudioSource			pAudioSound;		//音效

	//字型
	public Font					pFontEng;
	public Material				pMaterialEng;
	public Font					pFontCht;
	public Material				pMaterialCht;

	void Awake()
	{
		// The menu scene is built again after each battle; the first Setting stays.
		if(StaticPoint.pSet && StaticPoint.pSet != this)
		{
			Destroy(gameObject);
			return;
		}
		StaticPoint.pSet = this;
		DontDestroyOnLoad(gameObject);

		if(!pAudioMusic)
			pAudioMusic = gameObject.AddComponent<AudioSource>();
		if(!pAudioSound)
			pAudioSound = gameObject.AddComponent<AudioSource>();

		ToolKit.m_FontEng		= pFontEng;
		ToolKit.m_MaterialEng	= pMaterialEng;
		ToolKit.m_FontCht		= pFontCht;
		ToolKit.m_MaterialCht	= pMaterialCht;

		LoadSaveData();
	}

	/// <summary>
	/// Reads back what the pages saved: language, sound flags, tutorial step, account and team.
	/// </summary>
	private void LoadSaveData()
	{
		m_Language = (LanguageType)PlayerPrefs.GetInt("LanguageType", (int)LanguageType.en_us);
		// 1 is on, 0 is muted (Btn_SetMusic, Btn_SetSound).
		pAudioMusic.mute = PlayerPrefs.GetFloat("MusicBGM", 1) == 0;
		pAudioSound.mute = PlayerPrefs.GetFloat("Sound", 1) == 0;

		m_iTeach = PlayerPrefs.GetInt("Teach", 0);
		PlayerData.iGUID = PlayerPrefs.GetInt("MyGUID", 0);
		MainData.iMyHeroID = PlayerPrefs.GetInt("MyHeroID", 0);
		MainData.iMyDefHeroID = PlayerPrefs.GetInt("MyDefHeroID", 0);
		for(int i=0;i<GameDefine.MAX_SOLDIERTOWAR;i++)
		{
			MainData.iSoliderID[i] = PlayerPrefs.GetInt(string.Format("MyWarSoldier{0:00}", i), GetFirstSoldier(i));
		}
	}

	/// <summary>
	/// A new team holds the first soldier kind in its first slot, so the first battle has a soldier.
	/// </summary>
	private static int GetFirstSoldier(int iIndex)
	{
		if(iIndex == 0)
			return GameDefine.SOLDIER_START;
		return 0;
	}

	/// <summary>
	/// Forgets the account: GUID, items, talents, heroes, team and tutorial step. Language and sound
	/// stay.
	/// </summary>
	public static void ClearSaveData()
	{
		PlayerData.ClearData();
		PlayerData.iGUID = 0;
		MainData.iMyHeroID = 0;
		MainData.iMyDefHeroID = 0;
		PlayerPrefs.SetInt("MyGUID", PlayerData.iGUID);
		PlayerPrefs.SetInt("MyHeroID", MainData.iMyHeroID);
		PlayerPrefs.SetInt("MyDefHeroID", MainData.iMyDefHeroID);
		for(int i=0;i<GameDefine.MAX_SOLDIERTOWAR;i++)
		{
			MainData.iSoliderID[i] = GetFirstSoldier(i);
			PlayerPrefs.SetInt(string.Format("MyWarSoldier{0:00}", i), MainData.iSoliderID[i]);
		}

		iTeach = (int)eTeach.P_OpenAnime;
		if(StaticPoint.pTeach)
			StaticPoint.pTeach.bShowStep = false;
	}

	/// <summary>
	/// Called as the first won stage-1 battle closes: the tutorial goes on in the menu. The next
	/// step is shown there, not here.
	/// </summary>
	public static void NextTeach()
	{
		if(iTeach < (int)eTeach.P_Novice_02_01)
			iTeach = (int)eTeach.P_Novice_02_01;
		if(StaticPoint.pTeach)
			StaticPoint.pTeach.bShowStep = false;
	}

	public void PlayBGM(string strClip)
	{
		StartCoroutine(LoadBGM(strClip));
	}

	/// <summary>
	/// Music comes from the Music bundle, downloaded once and kept.
	/// </summary>
	IEnumerator LoadBGM(string strClip)
	{
		if(StaticPoint.pMusicBundle == null)
			StaticPoint.pMusicBundle = WWW.LoadFromCacheOrDownload(StaticPoint.PathURL + "Music.assetbundle", StaticPoint.iMusicVer);
		yield return StaticPoint.pMusicBundle;

		pAudioMusic.Stop();
		pAudioMusic.clip = StaticPoint.pMusicBundle.assetBundle.Load(strClip, typeof(AudioClip)) as AudioClip;
		pAudioMusic.loop = true;
		pAudioMusic.Play();
	}

	public void PlaySoundOnce(AudioClip pClip, float fVolume = 1, float fPitch = 1)
	{
		if(!pClip)
			return;
		pAudioSound.pitch = fPitch;
		pAudioSound.PlayOneShot(pClip, fVolume);
	}
}
