/*
 * Static state carried between menu and battle. It holds the chosen stage and difficulty, the
 * player's and a friend's hero, the soldiers sent to war, the run and pause flags, and friend high
 * scores. Two helpers copy server packets into this state.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainData : MonoBehaviour {
	//Easy Flag
	public static bool bFirstEnter = true;
	public static bool bIsGameRun = false;
	public static bool bIsGamePause = false;
	public static int iLastStageID = 0;
	public static eStageDifficulty pLastDifficulty = eStageDifficulty.Normal;
	public static bool bIsFirstWin = false;	

	//Choose Stage
	public static int iNowStageID = 1;
	public static eStageDifficulty pDifficulty = eStageDifficulty.Normal;
	
	//Choose Friend
	public static int iFriendGUID = 0;
	public static int iFriHeroID = 0;
	/// <summary>
	/// Created once and changed in place by SetFriendHero, so references to it stay current.
	/// </summary>
	public static C_Hero FriendHero = new C_Hero();
	
	//Choose Hero
	public static int iMyHeroID = 0;
	public static C_Hero MyHero = new C_Hero();
	
	//Choose Defense Hero
	public static int iMyDefHeroID = 0;
	
	//Set 6 soldier to war
	public static int[] iSoliderID = new int[GameDefine.MAX_SOLDIERTOWAR];
	
	public static float fS_MoveDis = 0;
	public static float fM_MoveDis = 0;
	public static float f_DefTowerMoveSpeed = 0.002f;
	
	public static List<C_FHighScore> FriendScore = new List<C_FHighScore>();

	public static void SetFriendScore(C_Pkt_LStoCL_FacebookRankResult pPkt){
		// The list is rebuilt on every packet. m_Score is read at the same index as m_FBUserID, so
		// it must be at least as long.
		FriendScore.Clear();
		for(int i=0; i<pPkt.m_FBUserID.Length; i++){
			C_FHighScore pFScore = new C_FHighScore();
			pFScore.FBID = pPkt.m_FBUserID[i];
			pFScore.iScore = pPkt.m_Score[i];
			FriendScore.Add(pFScore);
		}
	}
	
	/// <summary>
	/// Only level, quality and experience go into FriendHero; the hero ID is stored separately in
	/// iFriHeroID.
	/// </summary>
	public static void SetFriendHero(C_Pkt_LStoCL_DataHeroCardsFriend pPkt){
		iFriHeroID = pPkt.m_iHero;
		FriendHero.m_iLevel = pPkt.m_iLevel;
		FriendHero.m_iQuality = pPkt.m_iQuality;
		FriendHero.m_iExp = pPkt.m_iExp;
	}
}

public class C_FHighScore {
	public string FBID;
	public int 	iScore;
}
