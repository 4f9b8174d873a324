/*
 * Drives one stage button on the map. On Awake it registers itself in the map's button array by
 * stage id. It shows stars, a background whose type also decides whether it can be clicked, a flag
 * coloured by stage mode, and optionally a friend's Facebook picture. A click stores the stage as
 * current at Normal difficulty, asks for the rank and opens the stage info panel.
 */
using UnityEngine;
using System.Collections;

public class UI_BtnStage : MonoBehaviour
{
	public int			iStageID;
	public GameObject	pG_Star;
	public UISprite		S_StageBg;
	public UISprite		S_Flag;
	public UISprite		S_BgFB;
	public UILabel		Lb_Stage;
	GameObject			ObjMapFB;
	string				FBID;
	public GameObject[]	pStar = new GameObject[3];

	void Awake()
	{
		if(StaticPoint.pMap)
		{
			// The slot is iStageID - 1, so stage ids start at 1 and must be set before Awake.
			StaticPoint.pMap.pBtnStage[iStageID-1] = this.gameObject;
		}
		// The button starts gray and unclickable until the map calls SetBg with a type above 1.
		SetBg(1);
	}

	void Start()
	{
		SetFlagColor();
		Lb_Stage.trueTypeFont = ToolKit.m_FontEng;
		if(S_BgFB)
		{
			S_BgFB.gameObject.transform.localPosition = new Vector3(0,85,0);
		}
	}

	void OnClick()
	{
		MainData.iNowStageID = iStageID;
		MainData.pDifficulty = eStageDifficulty.Normal;
		StaticPoint.pFB.AskRank();
		StaticPoint.pUITool.CreatePanel("Ui/Prefab/P_StageInfo");
	}

	public void UpdateStar(int iStarCount)
	{
		if(!pG_Star)
			return;

		// The star group shifts 13 units left per extra star; 3 stars give x = -26. The first
		// iStarCount stars are shown, the rest hidden, and missing entries are skipped.
		pG_Star.transform.localPosition = new Vector3(-13*(iStarCount-1),48,0);
		for(int a = 0; a < 3; a++)
		{
			if(pStar[a] && a < iStarCount)
			{
				pStar[a].SetActive(true);
			}
			else if(pStar[a])
			{
				pStar[a].SetActive(false);
			}
		}
		pG_Star.GetComponent<UIGrid>().Reposition();
	}

	public void SetBg(int iType)
	{
		// Types above 1 enable the collider and draw white; type 1 or lower blocks clicks and
		// draws gray. Type 2 gives sprite "ui_map_00_002".
		if(iType > 1)
		{
			collider.enabled = true;
			S_StageBg.color = Color.white;
		}
		else
		{
			collider.enabled = false;
			S_StageBg.color = Color.gray;
		}
		if(S_StageBg)
		{
			S_StageBg.spriteName = string.Format("ui_map_00_{0:000}",iType);
		}
	}

	public void SetFlagColor()
	{
		if(!S_Flag)
			return;

		int iMod = DBFData.m_DBFStage.GetMod(iStageID);
		// Modes are grouped to share colours, and any unlisted mode is drawn red.
		if(iMod == (int)eStageMod.HeroTarget || iMod == (int)eStageMod.KillTarget)
		{
			S_Flag.color = new Color(0f,0.68f,1f);
		}
		else if(iMod == (int)eStageMod.Escort)
		{
			S_Flag.color = new Color(0f,0.86f,0.43f);
		}
		else if(iMod == (int)eStageMod.Occupied)
		{
			S_Flag.color = new Color(0.62f,0.47f,1f);
		}
		else if(iMod == (int)eStageMod.TimeDefend || iMod == (int)eStageMod.SaveMoney)
		{
			S_Flag.color = new Color(0f,1f,1f);
		}
		else
		{
			S_Flag.color = new Color(1f,0.29f,0.29f);
		}
	}

	public void HideMapFriend()
	{
		if(ObjMapFB != null)
		{
			ObjMapFB.SetActive(false);
		}
	}

	public void SetFriendMap(string sID)
	{
		if(!S_BgFB)
			return;

		FBID = sID;
		// An empty id hides the friend frame. Otherwise the picture child is created once from the
		// MapFB prefab, reused afterwards, and reloaded on every call.
		if(sID == string.Empty)
		{
			S_BgFB.gameObject.SetActive(false);
		}
		else
		{
			S_BgFB.gameObject.SetActive(true);
			S_BgFB.depth = 19;
			if(ObjMapFB == null)
			{
				ObjMapFB = NGUITools.AddChild(S_BgFB.gameObject, Resources.Load("Ui/Prefab/MapFB") as GameObject);
			}
			else
			{
				ObjMapFB.SetActive(true);
			}
			StartCoroutine(LoadFBPic());
		}
	}

	IEnumerator LoadFBPic()
	{
		if(FB.IsLoggedIn)
		{
			WWW url = new WWW("http://graph.facebook.com/"+FBID+"/picture?g&width=50&height=50");
			Texture2D textFb2 = new Texture2D(50,50, TextureFormat.DXT5, false);
			yield return url;
			url.LoadImageIntoTexture(textFb2);
			ObjMapFB.GetComponent<UITexture>().mainTexture = textFb2;
			ObjMapFB.GetComponent<UITexture>().MakePixelPerfect();
			// Depth 20 draws the picture above the frame, which is set to 19.
			ObjMapFB.GetComponent<UITexture>().depth = 20;
		}
	}
}
