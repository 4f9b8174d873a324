/*
 * Fills a three-slot friend leaderboard and the player's own row, then loads profile pictures from
 * the Facebook Graph picture endpoint in coroutines. Awake resets every slot to dashes with hidden
 * icons. Refresh shows the stored high score for the current stage and difficulty, while
 * OpeninStage shows the score just earned; both go through UpdateRank, which reads
 * MainData.FriendScore in order.
 */
using UnityEngine;
using System.Collections;

public class G_StageRank : MonoBehaviour {
	
	public UILabel pLbPRank;
	public UILabel pLbPScore;
	public UITexture pTexPIcon;

	public UILabel[] pLbScore = new UILabel[3];
	public UITexture[] pTexIcon = new UITexture[3];
	
	void Awake()
	{
		for(int i=0;i<3;i++)
		{
			pTexIcon[i].gameObject.SetActive(false);
			pLbScore[i].text = "----";
		}
		pLbPRank.text = "--";
		pLbPScore.text = "----";
	}
	
	public void Refresh()
	{		
		UpdateRank();
		StartCoroutine(LoadMyFBPic());
		// The picture load and rank update still run for an unknown stage; only the score label
		// keeps its dashes.
		if(!StaticPoint.pDataMain.Stage.ContainsKey(MainData.iNowStageID))
			return;
		pLbPScore.text = string.Format("{0}",StaticPoint.pDataMain.Stage[MainData.iNowStageID].m_HighScore[(int)MainData.pDifficulty]);
	}
	
	public void OpeninStage()
	{
		UpdateRank();
		StartCoroutine(LoadMyFBPic());
		pLbPScore.text = string.Format("{0}",StaticPoint.pStageData.NewScore.Score);	
	}	
	
	private void UpdateRank()
	{
		for(int i=0;i<3;i++)
		{
			// A slot is filled only when the list reaches it, the entry exists and its score is
			// positive; otherwise it reverts to dashes with its icon hidden.
			if(MainData.FriendScore.Count > i && MainData.FriendScore[i] != null && MainData.FriendScore[i].iScore>0)
			{
				pLbScore[i].text = MainData.FriendScore[i].iScore.ToString();
				StartCoroutine(LoadFBPic(i));
			}
			else
			{
				pTexIcon[i].gameObject.SetActive(false);
				pLbScore[i].text = "----";			
			}
		}
	}
	
	private IEnumerator LoadFBPic(int iIndex)
	{   
		if(!FB.IsLoggedIn)
			yield break;
		
		WWW www = new WWW("http://graph.facebook.com/"+MainData.FriendScore[iIndex].FBID+"/picture?g&width=50&height=50");
        Texture2D textFb2 = new Texture2D(50, 50, TextureFormat.ARGB32, false);
		
        yield return www;
		
		www.LoadImageIntoTexture(textFb2);
		
		// The icon is activated only after the download finishes.
		pTexIcon[iIndex].gameObject.SetActive(true);
		pTexIcon[iIndex].mainTexture = textFb2;
        pTexIcon[iIndex].MakePixelPerfect();
		pTexIcon[iIndex].depth = 13;
	}
	
	
	private IEnumerator LoadMyFBPic()
	{   
		if(!FB.IsLoggedIn)
			yield break;
		
		WWW www = new WWW("http://graph.facebook.com/"+FB.UserId+"/picture?g&width=50&height=50");
        Texture2D textFb2 = new Texture2D(50, 50, TextureFormat.ARGB32, false);
		
        yield return www;
		
		www.LoadImageIntoTexture(textFb2);
		
		pTexPIcon.gameObject.SetActive(true);
		pTexPIcon.mainTexture = textFb2;
        pTexPIcon.MakePixelPerfect();
		pTexPIcon.depth = 13;
	}
}
