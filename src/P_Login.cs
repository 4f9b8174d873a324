using UnityEngine;
using System.Collections;

public class P_Login : MonoBehaviour, UI_Base {

	public Animation	Ani_Logo;
	public GameObject	Obj_LCurtain;
	public GameObject	Obj_RCurtain;

	public GameObject	Btn_FaceBook;
	public UIImageButton pGuestLogin;
	public UILabel		pLbPrivacy;
	public Btn_OpenURL	pBtnPrivacy;

	public UILabel		pLbVer;

	private float 		fCurtainLX_Out	= -Screen.width/2 - 50;

	void Awake() {
		StaticPoint.pLogin = this;
	}

	// Use this for initialization
	void Start () {
		UIControl.pUIControl.pNowBase = this;

		C_Packet	pPKT = new C_Packet();
		pLbVer.text = "Ver:" + pPKT.m_szVersion;
		UIControl.pMainMenu.pPageTitle.HideTitle();
		ResetPage();
		Ani_Logo.Stop();
		Ani_Logo.Play( "STitle_down" );
		Obj_LCurtain.transform.localPosition = new Vector3( 2, -315, 0 );
		Obj_RCurtain.transform.localPosition = new Vector3( -2, -315, 0 );

		if( GoogleAnalytics.instance )
			GoogleAnalytics.instance.LogScreen( PlayerData.iGUID , "Open Login"); //GA more
	}

	void OnDestroy() {
		StaticPoint.pLogin = null;
		Resources.UnloadUnusedAssets();
	}

	public void ResetPage() {
		#if UNITY_ANDROID || UNITY_EDITOR
		Btn_FaceBook.SetActive( true );
		pGuestLogin.gameObject.SetActive( true );
		RefreshInfo();

		UIControl.pMainMenu.SetVisable( false );
		pGuestLogin.isEnabled = true;
		Btn_FaceBook.GetComponent<UIButton>().isEnabled = true;
		#endif
	}

	public void LeavePage() {
		#if UNITY_ANDROID || UNITY_EDITOR
		Btn_FaceBook.SetActive( false );
		pGuestLogin.gameObject.SetActive( false );

		#endif
	}

	public void RefreshInfo() {
		Btn_FaceBook.GetComponent<UI_FBLogin>().Refresh();

		ToolKit.SetStrByID( 577, pLbPrivacy );
		if (Setting.m_Language == LanguageType.zh_tw) {
			pBtnPrivacy.strURL = "http://www.publisher.example/public/privacy.html";
		} else {
			pBtnPrivacy.strURL = "http://game.publisher.example/install_en/privacy_policy.html";
		}
	}

	public void LoginSuccess( bool bFirstLogin ) {
		if( bFirstLogin == false && Setting.iTeach == (int)eTeach.P_OpenAnime )
			StaticPoint.pTeach.SkipNovice();

		StartCoroutine( OpenShow() );
	}

	IEnumerator OpenShow() {
		Ani_Logo.Stop();
		Ani_Logo.Play( "STitle_up" );

		while( Ani_Logo.isPlaying ) {
			yield return new WaitForEndOfFrame();
		}

		if( Setting.iTeach < (int)eTeach.EndNovice ) {
			StaticPoint.pTeach.LoginCheck();
		} else {
			UIControl.pUIControl.ChangePage( UI_Name.Main, -1 );
		}

		while( Obj_LCurtain.transform.localPosition.x > fCurtainLX_Out ) {
			Obj_LCurtain.transform.Translate( new Vector3( -0.14f, 0, 0 ) );
			Obj_RCurtain.transform.Translate( new Vector3( -0.14f, 0, 0 ) );
			yield return new WaitForEndOfFrame();
		}

		this.gameObject.GetComponent<UIPanel>().alpha = 0;
	}


}
