/*
 * Bridges one shared ClientNetwork to the game. InitServer assigns a static handler to each of the
 * network's callback fields, then calls Initialize and sets the address, in that order. This
 * component's Update calls Process once per frame, and the object survives scene loads, so polling
 * continues across scenes. The handlers copy packet fields into PlayerData or MainData, or forward
 * the packet to objects reached through StaticPoint; some check those references for null first
 * and others do not, so those targets must exist before their packets arrive.
 */
using UnityEngine;

using LibUnity;

public class cServer : MonoBehaviour
{
	/// <summary>
	/// Static, so there is one network object for the whole app, shared by InitServer, every
	/// handler and any cServer instance; it is created when the class is first used, not in Awake.
	/// </summary>
	public static ClientNetwork m_ccClientNetwork = new ClientNetwork();

    #region UI Create
    void Awake()
    {
		// Keeps this GameObject when a new scene loads, so Update keeps calling Process after
		// scene changes.
		DontDestroyOnLoad(gameObject);
    }
    #endregion

    #region UI Update
    void Update()
    {
        // Runs only while an enabled cServer exists in the scene; without one, Process is not
        // called from here.
        m_ccClientNetwork.Process();
    }
	#endregion

    #region InitServer
    /// <summary>
    /// Can be called again; it reassigns the same handlers and calls Initialize and SetAddress once
    /// more with the new name and port.
    /// </summary>
    public static void InitServer(string pStrServerName, int iPort)
    {
		// Each line is a plain assignment, so it replaces whatever handler was previously stored
		// in that field rather than adding to it.
		m_ccClientNetwork.m_pfResult							= Recv_SStoCL_Result;
		m_ccClientNetwork.m_pfBELoginResult						= Recv_BEtoCL_LoginResult;
		m_ccClientNetwork.m_pfBEAuthority						= Recv_BEtoCL_Authority;
		m_ccClientNetwork.m_pfBEServer							= Recv_BEtoCL_Server;
		m_ccClientNetwork.m_pfCommandResult						= Recv_BEtoCL_CommandResult;
		m_ccClientNetwork.m_pfQueryHandle						= Recv_BEtoCL_QueryHandle;
		m_ccClientNetwork.m_pfQueryResult						= Recv_BEtoCL_QueryResult;
		m_ccClientNetwork.m_pfBotStatus							= Recv_BOtoCL_Status;
		m_ccClientNetwork.m_pfBotCommand						= Recv_BOtoCL_Command;
		m_ccClientNetwork.m_pfDataPlayer						= Recv_LStoCL_DataPlayer;      
		m_ccClientNetwork.m_pfDataPlayerUpdate					= Recv_LStoCL_DataPlayerUpdate;
		m_ccClientNetwork.m_pfDataHeroCards						= Recv_LStoCL_DataHeroCards;
		m_ccClientNetwork.m_pfDataHeroCardsFriend				= Recv_LStoCL_DataHeroCardsFriend;
		m_ccClientNetwork.m_pfDataTelent						= Recv_LStoCL_DataTelent;
		m_ccClientNetwork.m_pfDataItemBag						= Recv_LStoCL_DataItemBag;
		m_ccClientNetwork.m_pfDataStage							= Recv_LStoCL_DataStage;
		m_ccClientNetwork.m_pfDataGift							= Recv_LStoCL_DataGift;
		m_ccClientNetwork.m_pfDataActivity						= Recv_LStoCL_DataActivity;
		m_ccClientNetwork.m_pfDataGUIDMax						= Recv_LStoCL_DataGUIDMax;
		m_ccClientNetwork.m_pfDataInvite						= Recv_LStoCL_DataInvite;
		m_ccClientNetwork.m_pfDBFStage							= Recv_LStoCL_DBFStage;
		m_ccClientNetwork.m_pfDBFStageChallage					= Recv_LStoCL_DBFStageChallage;
		m_ccClientNetwork.m_pfDBFStageIron						= Recv_LStoCL_DBFStageIron;
		m_ccClientNetwork.m_pfDBFWave							= Recv_LStoCL_DBFWave;
		m_ccClientNetwork.m_pfDBFMonster						= Recv_LStoCL_DBFMonster;
		m_ccClientNetwork.m_pfDBFHero							= Recv_LStoCL_DBFHero;
		m_ccClientNetwork.m_pfDBFSoldier						= Recv_LStoCL_DBFSoldier;
		m_ccClientNetwork.m_pfDBFSkill							= Recv_LStoCL_DBFSkill;
		m_ccClientNetwork.m_pfDBFBuff							= Recv_LStoCL_DBFBuff;
		m_ccClientNetwork.m_pfDBFInvite							= Recv_LStoCL_DBFInvite;
		m_ccClientNetwork.m_pfStageResult						= Recv_LStoCL_StageResult;
		m_ccClientNetwork.m_pfItem								= Recv_LStoCL_Item;
		m_ccClientNetwork.m_pfHeroDrawCardResult				= Recv_LStoCL_HeroDrawCardResult;
		m_ccClientNetwork.m_pfFriendTime						= Recv_LStoCL_FriendTime;
		m_ccClientNetwork.m_pfFacebookRankResult				= Recv_LStoCL_FacebookRankResult;
		m_ccClientNetwork.m_pfPurchasesPlay8DiamondResult		= Recv_PStoWB_PurchasesPlay8DiamondResult;
		m_ccClientNetwork.m_pfPurchasesPlay8CheckResult			= Recv_PStoWB_PurchasesPlay8CheckResult;
		m_ccClientNetwork.m_pfPurchasesPlay8DepositResult		= Recv_PStoWB_PurchasesPlay8DepositResult;
		m_ccClientNetwork.m_pfTreasureResult					= Recv_PStoCL_TreasureResult;

        // Initialize runs only after every callback above is assigned, and SetAddress follows it
        // with the name and port passed in.
        m_ccClientNetwork.Initialize();
        m_ccClientNetwork.SetAddress(pStrServerName, iPort);
    }
    #endregion

    #region Network Receive - Server
	private static void Recv_SStoCL_Result(C_Pkt_SStoCL_Result ccPacket)
	{
		// Casting to ENUM_Result makes the log show the enum member name for a defined code; a
		// code with no matching member prints as its number.
		Debug.Log ("receive result = " + (ENUM_Result)ccPacket.m_iResult);
		// pTip is used with no null check, so it must be set before any result packet arrives.
		StaticPoint.pTip.CheckServerTip(ccPacket.m_iResult);
	}		
	#endregion

    #region Network Receive - Balance
	private static void Recv_BEtoCL_LoginResult(C_Pkt_BEtoCL_LoginResult ccPacket)
	{
	}

	private static void Recv_BEtoCL_Authority(C_Pkt_BEtoCL_Authority ccPacket)
	{
	}

	private static void Recv_BEtoCL_Server(C_Pkt_BEtoCL_Server ccPacket)
	{
	}
	
	private static void Recv_BEtoCL_CommandResult(C_Pkt_BEtoCL_CommandResult ccPacket)
	{
	}

	private static void Recv_BEtoCL_QueryHandle(C_Pkt_BEtoCL_QueryHandle ccPacket)
	{
	}

	private static void Recv_BEtoCL_QueryResult(C_Pkt_BEtoCL_QueryResult ccPacket)
	{
	}
	#endregion

    #region Network Receive - Bot
	private static void Recv_BOtoCL_Status(C_Pkt_BOtoCL_Status ccPacket)
	{
	}

	private static void Recv_BOtoCL_Command(C_Pkt_BOtoCL_Command ccPacket)
	{
	}
	#endregion

	#region Network Receive - LoginServer -> Client
	    #region 유저 클라이언트 데이타
		private static void Recv_LStoCL_DataPlayer(C_Pkt_LStoCL_DataPlayer ccPacket)
		{
			// Player data is stored before LoginSuccess runs, so anything LoginSuccess triggers
			// can already read it.
			PlayerData.SetPlayerData(ccPacket);

			// With no login object present, the data is still stored but no login-success call is
			// made.
			if(StaticPoint.pLogin != null)
				StaticPoint.pLogin.LoginSuccess(ccPacket.m_bFirstLogin);
		}

		/// <summary>
		/// Overwrites only these four values; the GUID, login days and first-login flag from the
		/// full player packet stay as they were.
		/// </summary>
		private static void Recv_LStoCL_DataPlayerUpdate(C_Pkt_LStoCL_DataPlayerUpdate ccPacket)
		{
			PlayerData.iMoney		= ccPacket.m_iMoney;
			PlayerData.iEnergy		= ccPacket.m_iEnergy;
			// The packet's m_iDiamond goes into PlayerData.iDiamon, using that field name as it
			// stands.
			PlayerData.iDiamon		= ccPacket.m_iDiamond;
			PlayerData.iFriendPoint	= ccPacket.m_iFriendPoint;

			Debug.Log("Recv_LStoCL_DataPlayerUpdate");
		}

		private static void Recv_LStoCL_DataHeroCards(C_Pkt_LStoCL_DataHeroCards ccPacket)
		{
			// Own hero cards go to PlayerData, while friend hero cards, packet 1004, go to
			// MainData in the next handler.
			PlayerData.UpdateHero(ccPacket);
		}

		private static void Recv_LStoCL_DataHeroCardsFriend(C_Pkt_LStoCL_DataHeroCardsFriend ccPacket)
		{
			MainData.SetFriendHero(ccPacket);
		}

		private static void Recv_LStoCL_DataTelent(C_Pkt_LStoCL_DataTelent ccPacket)
		{
			// Writes m_iLevel at key or index m_iTelent of PlayerData.Telent, replacing any
			// earlier level stored for that id; the id must be valid for that collection.
			PlayerData.Telent[ccPacket.m_iTelent] = ccPacket.m_iLevel;
		}

		private static void Recv_LStoCL_DataItemBag(C_Pkt_LStoCL_DataItemBag ccPacket)
		{
			PlayerData.UpdateItemBag(ccPacket);
		}

		private static void Recv_LStoCL_DataStage(C_Pkt_LStoCL_DataStage ccPacket)
		{
			// When pDataMain is null, the stage packet is dropped, not queued, for example if it
			// arrives before that object exists.
			if(StaticPoint.pDataMain != null)
				StaticPoint.pDataMain.ReceiveStage(ccPacket);
		}

		private static void Recv_LStoCL_DataGift(C_Pkt_LStoCL_DataGift ccPacket)
		{
			if(StaticPoint.pDataMain != null)
				StaticPoint.pDataMain.ReceiveGift(ccPacket);
		}
		
		private static void Recv_LStoCL_DataActivity(C_Pkt_LStoCL_DataActivity ccPacket)
		{
			// Like the stage-definition and actor handlers below, this calls its StaticPoint
			// target without a null check, so pActivity must already be set.
			StaticPoint.pActivity.AddActivity( ccPacket );
		}

		private static void Recv_LStoCL_DataGUIDMax(C_Pkt_LStoCL_DataGUIDMax ccPacket)
		{
		}

		private static void Recv_LStoCL_DataInvite(C_Pkt_LStoCL_DataInvite ccPacket)
		{
			// RefreshInvite receives the player's invite state, while the invite definition packet
			// goes to SaveDBF on the same pInvite object.
			StaticPoint.pInvite.RefreshInvite(ccPacket);
		}
	    #endregion

	    #region 스테이지 클라이언트 데이타
		/// <summary>
		/// Stage, challenge and iron stage definitions all go to pStageData, which must already be
		/// set because none of these three handlers checks for null.
		/// </summary>
		private static void Recv_LStoCL_DBFStage(C_Pkt_LStoCL_DBFStage ccPacket)
		{
			StaticPoint.pStageData.AddStage( ccPacket );
		}

		private static void Recv_LStoCL_DBFStageChallage(C_Pkt_LStoCL_DBFStageChallage ccPacket)
		{
			StaticPoint.pStageData.AddStageChallage( ccPacket );
		}

		private static void Recv_LStoCL_DBFStageIron(C_Pkt_LStoCL_DBFStageIron ccPacket)
		{
			StaticPoint.pStageData.AddStageIron( ccPacket );
		}

		private static void Recv_LStoCL_DBFWave(C_Pkt_LStoCL_DBFWave ccPacket)
		{
			// Wave, monster, hero and soldier definitions are each passed with the packet's own id
			// field alongside the whole packet.
			StaticPoint.pStageData.AddWave(ccPacket.m_iWaveID , ccPacket);
		}

		private static void Recv_LStoCL_DBFMonster(C_Pkt_LStoCL_DBFMonster ccPacket)
		{
			StaticPoint.pActor.AddMonster(ccPacket.m_iMonsterID , ccPacket);
		}

		private static void Recv_LStoCL_DBFHero(C_Pkt_LStoCL_DBFHero ccPacket)
		{
			StaticPoint.pActor.AddHero(ccPacket.m_iHeroID , ccPacket);
		}

		private static void Recv_LStoCL_DBFSoldier(C_Pkt_LStoCL_DBFSoldier ccPacket)
		{
			StaticPoint.pActor.AddSoldier(ccPacket.m_iSoldierID , ccPacket);
		}

		private static void Recv_LStoCL_DBFSkill(C_Pkt_LStoCL_DBFSkill ccPacket)
		{
		}

		private static void Recv_LStoCL_DBFBuff(C_Pkt_LStoCL_DBFBuff ccPacket)
		{
		}

		private static void Recv_LStoCL_DBFInvite(C_Pkt_LStoCL_DBFInvite ccPacket)
		{
			StaticPoint.pInvite.SaveDBF(ccPacket);
		}

		private static void Recv_LStoCL_StageResult(C_Pkt_LStoCL_StageResult ccPacket)
		{
			// Unlike the definition handlers above, this one checks pStageData and silently drops
			// the result if it is unset.
			if(StaticPoint.pStageData != null)
				StaticPoint.pStageData.ReceiveResult(ccPacket);
		}
	    #endregion

	    #region 소모성 아이템 클라이언트 데이타
		private static void Recv_LStoCL_Item(C_Pkt_LStoCL_Item ccPacket)
		{
			// The item effect is applied only when pItem is set; otherwise the packet is
			// discarded.
			if(StaticPoint.pItem != null)
				StaticPoint.pItem.SetItemActive(ccPacket);
		}
	    #endregion

	    #region 뽑기 클라이언트 데이타
		private static void Recv_LStoCL_HeroDrawCardResult(C_Pkt_LStoCL_HeroDrawCardResult ccPacket)
		{
			// The draw result is dropped when no pDrawCard object exists.
			if(StaticPoint.pDrawCard != null)
				StaticPoint.pDrawCard.ReceiveResult( ccPacket );
		}
	    #endregion

	    #region 페이스북 클라이언트 데이타
		private static void Recv_LStoCL_FriendTime(C_Pkt_LStoCL_FriendTime ccPacket)
		{
			// Each friend packet adds one friend through pSocial; with no social object, the
			// friend is not recorded here.
			if(StaticPoint.pSocial != null)
				StaticPoint.pSocial.AddFriend(ccPacket);
		}

		private static void Recv_LStoCL_FacebookRankResult(C_Pkt_LStoCL_FacebookRankResult ccPacket)
		{
			// Scores are always saved to MainData first, so when pStageInfo is set, RefreshRank
			// runs after the new scores are already stored.
			MainData.SetFriendScore(ccPacket);
			if(StaticPoint.pStageInfo != null)
				StaticPoint.pStageInfo.RefreshRank();
		}
	    #endregion
	#endregion
    
	#region Network Receive - PurchasesServer -> Client
		private static void Recv_PStoWB_PurchasesPlay8DiamondResult(C_Pkt_PStoWB_PurchasesPlay8DiamondResult ccPacket)
		{
		}
	
		private static void Recv_PStoWB_PurchasesPlay8CheckResult(C_Pkt_PStoWB_PurchasesPlay8CheckResult ccPacket)
		{
		}

		private static void Recv_PStoWB_PurchasesPlay8DepositResult(C_Pkt_PStoWB_PurchasesPlay8DepositResult ccPacket)
		{
		}

		private static void Recv_PStoCL_TreasureResult(C_Pkt_PStoCL_TreasureResult ccPacket)
		{
		}
	#endregion
}
