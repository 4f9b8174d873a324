/*
 * Player profile panel. It is shown and hidden by setting the UIPanel alpha rather than by
 * deactivating the object, so it stays registered and ready. OpenPage sends a CsOpenFun request
 * with the current language and then fills every label from PlayerData. StartLoadPic loads the
 * Facebook profile picture into TextureFB, and CheckData sends the same request without showing
 * the panel.
 */
using UnityEngine;
using System.Collections;

public class P_PlayerInfo : MonoBehaviour , UI_Base
{
	public UITexture TextureFB;
	
	public GameObject Obj_SPlayIcon;
	public GameObject Obj_LbName;
	public GameObject Obj_LbMoneyValue;
	public GameObject Obj_LbEngryValue;
	public UISlider pPbEngry;
	public GameObject Obj_LbDmonValue;
	public GameObject Obj_LbFriPtValue;

	/* == 接口 == */
	void Awake()
    {
        StaticPoint.pPlayerInfo = this;
    }

	// Use this for initialization
	void Start () 
	{		
        // Starts invisible; OpenPage sets alpha to 1 and LeavePage sets it back to 0.
        GetComponent<UIPanel>().alpha = 0;
	}
	
	/* == 開關 == */
	public void OpenPage(int iType)
	{
		//詢問獎勵次數
		if(!cServer.m_ccClientNetwork.Send_Data(PlayerData.iGUID, (int)GameSystemConfig.Protocol.CsOpenFun , (int)Setting.m_Language))
		{						
			// A failed send only shows a tip; the panel still opens with local values.
			StaticPoint.pTip.TipStrID( (int)eLangTip.FailServer );
		}
		
        GetComponent<UIPanel>().alpha = 1;
		RefreshValue();
	}
	
	public void LeavePage()
	{
        GetComponent<UIPanel>().alpha = 0;
	}
	
	public void RefreshValue()
	{
		// Guests get the GUID appended with no separator ("Guest" and 1234 give "Guest1234");
		// other players get "Name <1234>".
		if(PlayerData.m_FBData.name == "Guest")
		{
			Obj_LbName.GetComponent<UILabel>().text = string.Format("{0}{1}" , PlayerData.m_FBData.name , PlayerData.iGUID);
		}
		else
		{
			Obj_LbName.GetComponent<UILabel>().text = string.Format("{0} <{1}>" , PlayerData.m_FBData.name , PlayerData.iGUID);
		}		
		
		Obj_LbMoneyValue.GetComponent<UILabel>().text = string.Format("{0}", PlayerData.iMoney);
		Obj_LbEngryValue.GetComponent<UILabel>().text = string.Format("{0}/{1}" , PlayerData.iEnergy , GameDefine.MAX_Engry );
		// The float cast avoids integer division: 30 energy out of 60 gives 0.5 rather than 0.
		pPbEngry.value = (float)PlayerData.iEnergy / GameDefine.MAX_Engry;			
		Obj_LbDmonValue.GetComponent<UILabel>().text = string.Format("{0}" , PlayerData.iDiamon);
		Obj_LbFriPtValue.GetComponent<UILabel>().text = string.Format("{0}" , PlayerData.iFriendPoint);
	}
	
	
	/* == 圖片 == */
	public void StartLoadPic()
	{
		StartCoroutine(LoadPicture());
	}
	
	private IEnumerator LoadPicture()
    {  
        // Start a download of the given URL
        if(FB.IsLoggedIn)
        {	
			// Requests a 100x100 profile picture for the logged-in Facebook user.
			WWW url = new WWW("http://graph.facebook.com/" + FB.UserId + "/picture?g&width=100&height=100");			
	
			// The texture is created before the download and filled only after the yield returns.
			Texture2D textFb2 = new Texture2D( 100 , 100 , TextureFormat.DXT1, false);			
   		
       		// Suspends the coroutine until the download finishes.
       		yield return url;            
       	
       		// assign the downloaded image to the main texture of the object			
			url.LoadImageIntoTexture(textFb2);
			TextureFB.mainTexture = textFb2;
			
			// MakePixelPerfect sets the size from the texture, and the next two lines override it,
			// so the picture is always displayed at 94x94.
			TextureFB.MakePixelPerfect();
			TextureFB.height = 94;
			TextureFB.width = 94;
			// The picture object is shown only when the user is logged in; otherwise nothing
			// changes.
			TextureFB.gameObject.SetActive(true);
        }		
    }
    /* == 檢查 == */
    public void CheckData()
    {
        //詢問獎勵次數
        if (!cServer.m_ccClientNetwork.Send_Data(PlayerData.iGUID, (int)GameSystemConfig.Protocol.CsOpenFun, (int)Setting.m_Language))
        {
            StaticPoint.pTip.TipStrID((int)eLangTip.FailServer);
        }
    }
}
