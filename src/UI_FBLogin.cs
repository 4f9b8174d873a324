/*
 * Shows a Facebook login or bind prompt, and starts the matching flow when clicked.
 */
using UnityEngine;

public class UI_FBLogin : MonoBehaviour {
	public UILabel		Lb_Src;
	public void Refresh()
	{
		// Not logged in or no game account shows string 10. An account with a non-empty email
		// hides the button. Anything else shows string 558.
		if(!FB.IsLoggedIn || PlayerData.iGUID <= 0)
		{
			ToolKit.SetStrByID(10,Lb_Src);
		}else if(PlayerData.iGUID >0 && PlayerData.m_FBData.email!= string.Empty){
			this.gameObject.SetActive(false);
		}else{
			ToolKit.SetStrByID(558,Lb_Src);
		}
	}
	void OnClick()
	{
		StaticPoint.pLoading.OpenPage(547);
		this.gameObject.GetComponent<UIButton>().isEnabled =false;
		// Login runs only when both the Facebook session and the account are missing; every other
		// case binds instead.
		if(!FB.IsLoggedIn && PlayerData.iGUID <=0 )
		{
			StaticPoint.pFB.CallFBLogin();
			
		}else {
			StaticPoint.pFB.CallBoundFB();
		}
	}

}
