/*
 * Fills one friend entry from a C_FriendList record: name, stage, hero icon and a send button
 * whose meaning depends on the current page. RefreshFBData stores the record and starts loading
 * the profile picture from the Facebook Graph API. RefreshBtn reads the stored record, so it must
 * run after RefreshFBData.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class G_Friend : MonoBehaviour {
	 string 				FBID;
	 C_FriendList			m_Data;

	 public GameObject		LoveIcon;
	 public GameObject		Btn_Send;
	 public UISprite		S_HeroHead;
	 public UISprite		S_HeroBg;
	 public UILabel			Lb_Name;
	 public UILabel			Lb_Stage;
	 public UITexture		TextureFB;

	public void RefreshFBData(string sFBUserID,C_FriendList pFriend)
	{
		FBID = sFBUserID;
		m_Data = pFriend;
		    
		StartCoroutine(LoadPicture());
		// An empty name shows string 1 instead.
		if(m_Data.sName ==string.Empty){
			ToolKit.SetStrByID(1,Lb_Name);
		}else{
			Lb_Name.text =m_Data.sName;
		} 
		
		// A negative stage shows "--"; otherwise the stage has two digits, so 7 shows "07".
		if(m_Data.iStage<0){
			Lb_Stage.text =  string.Format("--");
		}else{
			Lb_Stage.text = string.Format("{0:00}",m_Data.iStage);
		}			
	}
	 public void RefreshBtn(){
		
		S_HeroBg.spriteName = ToolKit.GetHeroIconBgName(m_Data.iHero,m_Data.iHeroQuelity);
		S_HeroHead.spriteName = DBFData.m_DBFHero.GetIcon(m_Data.iHero);
        // On the social page the button uses fFight; elsewhere it uses fSend and shows the love
        // icon. A positive value disables the button without changing its caption; otherwise the
        // caption becomes 148 or 95 and the button is enabled.
        if (UIControl.pUIControl.iNowType == (int)UI_Name.Social)
		{
			LoveIcon.SetActive(false);
			Btn_Send.GetComponent<Btn_Friend>().SetBtn(m_Data.iGUID,m_Data.iHero,m_Data.fFight);
			if(m_Data.fFight >0){
				Btn_Send.GetComponent<UIButton>().isEnabled=false;
			}else{
				Btn_Send.GetComponent<Btn_Friend>().RefreshStr(148);
				Btn_Send.GetComponent<UIButton>().isEnabled=true;
			}
		}else{
			LoveIcon.SetActive(true);
			Btn_Send.GetComponent<Btn_Friend>().SetBtn(m_Data.iGUID,m_Data.iHero,m_Data.fSend);
			if(m_Data.fSend >0){
				Btn_Send.GetComponent<UIButton>().isEnabled=false;
			}else{
				Btn_Send.GetComponent<Btn_Friend>().RefreshStr(95);
				Btn_Send.GetComponent<UIButton>().isEnabled=true;
			}
		}
	}
	 IEnumerator LoadPicture() {
		  // Nothing is loaded unless logged in. The texture is filled after the download finishes,
		  // and the fixed 94×94 size overrides the pixel-perfect size.
		  if (FB.IsLoggedIn) {
				WWW url =new WWW("http://graph.facebook.com/"+FBID+"/picture?g&width=100&height=100");
			    Texture2D textFb2 = new Texture2D(100,100, TextureFormat.DXT5, false);
			yield return url;
			   url.LoadImageIntoTexture(textFb2);
               TextureFB.mainTexture = textFb2;
		      TextureFB.MakePixelPerfect();
				TextureFB.height=94; 
				TextureFB.width=94;
			}
		}
}
