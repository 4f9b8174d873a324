using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Menu scene data from the server: stage records (asked for by Data_Activity.AskMapData) and
/// pending gifts.
/// </summary>
public class Data_Main : MonoBehaviour
{
	/// <summary>
	/// Keyed by stage id (1 to 50); a stage present here is open.
	/// </summary>
	public Dictionary<int, C_Stage>	Stage = new Dictionary<int, C_Stage>();
	public List<C_Gift>				Gift = new List<C_Gift>();
	/// <summary>
	/// Set by the Data_SuccessStage result once every stage record has arrived.
	/// </summary>
	public bool						bIsStageOK = false;

	void Awake()
	{
		StaticPoint.pDataMain = this;
	}

	public void ReceiveStage(C_Pkt_LStoCL_DataStage pPkt)
	{
		// A new batch is on its way until its result arrives.
		bIsStageOK = false;

		C_Stage pStage = new C_Stage();
		pStage.m_iWin = pPkt.m_iWin;
		pStage.m_iLose = pPkt.m_iLose;
		pStage.m_iStar = pPkt.m_iStar;
		pStage.m_HighScore = new List<int>(pPkt.m_HighScore);
		pStage.m_Status = new List<int>(pPkt.m_Status);
		Stage[pPkt.m_iStage] = pStage;
	}

	public void ReceiveGift(C_Pkt_LStoCL_DataGift pPkt)
	{
		C_Gift pGift = new C_Gift();
		pGift.m_iItem = pPkt.m_iItem;
		pGift.m_szTime = pPkt.m_szTime;
		pGift.m_szNote = pPkt.m_szNote;
		Gift.Add(pGift);
	}

	/// <summary>
	/// The list is asked for again from the start; the Data_SuccessGift result refreshes the pages,
	/// which close the loading page.
	/// </summary>
	public void AskGift()
	{
		Gift.Clear();
		StaticPoint.pLoading.OpenPage((int)eLangTip.WaitAmin);
		if(!cServer.m_ccClientNetwork.Send_Data(PlayerData.iGUID, eCL2LS_PacketID.eCL2LS_GiftData, (int)Setting.m_Language))
		{
			StaticPoint.pTip.TipStrID((int)eLangTip.FailServer);
			StaticPoint.pLoading.LeavePage();
		}
	}

	public void ClearGift()
	{
		Gift.Clear();
	}
}
