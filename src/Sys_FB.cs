using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Facebook layer, used in both scenes: login and account binding, the friend list with each
/// friend's stage (the app score), and the stage rank request.
/// </summary>
public class Sys_FB : MonoBehaviour
{
	/// <summary>
	/// Facebook friends by FB user id; P_Social fills in their game data.
	/// </summary>
	public Dictionary<string, C_FriendList> FriendList = new Dictionary<string, C_FriendList>();

	private bool bBind = false;		//登入後綁定帳號

	void Awake()
	{
		// The menu scene is built again after each battle; the first one stays.
		if(StaticPoint.pFB && StaticPoint.pFB != this)
		{
			Destroy(gameObject);
			return;
		}
		StaticPoint.pFB = this;
		DontDestroyOnLoad(gameObject);
	}

	#region Login
	/// <summary>
	/// Logs in with the Facebook account; the server answers with the player data.
	/// </summary>
	public void CallFBLogin()
	{
		bBind = false;
		AskLogin();
	}

	/// <summary>
	/// Binds the guest account to the Facebook account.
	/// </summary>
	public void CallBoundFB()
	{
		bBind = true;
		AskLogin();
	}

	private void AskLogin()
	{
		if(FB.IsLoggedIn)
			AskMe();
		else
			FB.Login("email,user_friends", LoginCallback);
	}

	private void LoginCallback(FBResult pResult)
	{
		if(pResult.Error != null || !FB.IsLoggedIn)
		{
			LoginFail();
			return;
		}
		AskMe();
	}

	private void AskMe()
	{
		FB.API("/me", HttpMethod.GET, MeCallback);
	}

	private void MeCallback(FBResult pResult)
	{
		if(pResult.Error != null)
		{
			LoginFail();
			return;
		}

		// The friends and their stages, for the map and the friend page.
		UpdateFriend();
		LibUnity.JsonData pMe = LibUnity.Json.ToJsonData(pResult.Text);
		PlayerData.m_FBData.id = (string)pMe.Get("id");
		PlayerData.m_FBData.name = (string)pMe.Get("name");
		PlayerData.m_FBData.email = (string)pMe.Get("email");

		bool bSend;
		if(bBind)
			bSend = cServer.m_ccClientNetwork.Send_FacebookBind(PlayerData.iGUID, PlayerData.m_FBData.email, FB.UserId);
		else
			bSend = cServer.m_ccClientNetwork.Send_LoginFBID(PlayerData.m_FBData.email, FB.UserId);

		if(!bSend)
		{
			LoginFail();
			return;
		}

		// A bind gets no answer the pages wait for; the login page now shows the bound account.
		if(bBind)
		{
			if(StaticPoint.pLoading)
				StaticPoint.pLoading.LeavePage();
			if(StaticPoint.pLogin)
				StaticPoint.pLogin.RefreshInfo();
		}
		if(StaticPoint.pPlayerInfo)
			StaticPoint.pPlayerInfo.StartLoadPic();
	}

	/// <summary>
	/// Closes the loading page and gives the login buttons back.
	/// </summary>
	private void LoginFail()
	{
		StaticPoint.pTip.TipStrID((int)eLangTip.FailServer);
		if(StaticPoint.pLoading)
			StaticPoint.pLoading.LeavePage();
		if(StaticPoint.pLogin)
			StaticPoint.pLogin.ResetPage();
	}
	#endregion

	#region Friend
	/// <summary>
	/// Reads the Facebook friends, then their saved stage.
	/// </summary>
	public void UpdateFriend()
	{
		if(!FB.IsLoggedIn)
			return;
		FB.API("/me/friends", HttpMethod.GET, FriendCallback);
	}

	private void FriendCallback(FBResult pResult)
	{
		if(pResult.Error != null)
		{
			Debug.Log("FB friends: " + pResult.Error);
			return;
		}

		LitJson.JsonData pData = LitJson.JsonMapper.ToObject(pResult.Text)["data"];
		for(int i=0;i<pData.Count;i++)
		{
			string strID = (string)pData[i]["id"];
			if(!FriendList.ContainsKey(strID))
				FriendList.Add(strID, new C_FriendList());
			FriendList[strID].sName = (string)pData[i]["name"];
		}

		FB.API("/app/scores", HttpMethod.GET, ScoreCallback);
	}

	/// <summary>
	/// A friend's app score is the stage the friend has reached.
	/// </summary>
	private void ScoreCallback(FBResult pResult)
	{
		if(pResult.Error != null)
		{
			Debug.Log("FB scores: " + pResult.Error);
			return;
		}

		LitJson.JsonData pData = LitJson.JsonMapper.ToObject(pResult.Text)["data"];
		for(int i=0;i<pData.Count;i++)
		{
			string strID = (string)pData[i]["user"]["id"];
			if(FriendList.ContainsKey(strID))
				FriendList[strID].iStage = (int)pData[i]["score"];
		}
	}

	/// <summary>
	/// Saves the stage just cleared for the first time as the player's app score.
	/// </summary>
	public void SaveStageToFB(int iStage)
	{
		if(!FB.IsLoggedIn)
			return;

		Dictionary<string, string> pForm = new Dictionary<string, string>();
		pForm["score"] = iStage.ToString();
		FB.API("/me/scores", HttpMethod.POST, SaveCallback, pForm);
	}

	private void SaveCallback(FBResult pResult)
	{
		if(pResult.Error != null)
			Debug.Log("FB save stage: " + pResult.Error);
	}

	/// <summary>
	/// Asks the server for the friends' scores on the chosen stage and difficulty.
	/// </summary>
	public void AskRank()
	{
		if(!cServer.m_ccClientNetwork.Send_FacebookRank(PlayerData.iGUID, MainData.iNowStageID, (int)MainData.pDifficulty, new List<string>(FriendList.Keys)))
			Debug.Log("Ask Rank: send failed");
	}
	#endregion
}
