/*
 * Stores the activity data sent by the server. Awake publishes the instance as
 * StaticPoint.pActivity. AskMapData clears the exp and money tables and sends two requests (codes
 * 5 and 6) with the current language. AddActivity fills the tables from each reply packet,
 * choosing by type: 1 updates a stage entry, 2 sets exp and 3 sets money.
 */
using System.Collections.Generic;
using UnityEngine;

public class C_Activity_Stage
{
	public string m_szName = "";
	public string m_szNote = "";
	public int m_iIcon;
	public int m_iStage = 0;
	public int m_iCount = 0;
	public int m_iTimesUP = 0;
}

public class Data_Activity : MonoBehaviour
{
	public Dictionary<int, C_Activity_Stage> Activity_Stage = new Dictionary<int, C_Activity_Stage>();
	public Dictionary<int, int> Activity_Exp = new Dictionary<int, int>();
	public Dictionary<int, int> Activity_Money = new Dictionary<int, int>();

	void Awake()
	{
		StaticPoint.pActivity = this;
	}

	public void AskMapData()
	{
		Activity_Exp.Clear();
		Activity_Money.Clear();

		if(cServer.m_ccClientNetwork.Send_Data(PlayerData.iGUID, 5, (int)Setting.m_Language) == false)
		{
			StaticPoint.pTip.TipStrID((int)eLangTip.FailServer);
			StaticPoint.pLoading.LeavePage();
		}

		if(cServer.m_ccClientNetwork.Send_Data(PlayerData.iGUID, 6, (int)Setting.m_Language) == false)
		{
			StaticPoint.pTip.TipStrID((int)eLangTip.FailServer);
			StaticPoint.pLoading.LeavePage();
		}
	}

	public void AddActivity(C_Pkt_LStoCL_DataActivity pPkt)
	{
		if(pPkt.m_iType == 1)
		{
			// Only updates an entry whose ID is already in Activity_Stage; the indexer throws for
			// an unknown ID. AskMapData does not clear this table.
			Activity_Stage[pPkt.m_iActivityID].m_szName = pPkt.m_szName;
			Activity_Stage[pPkt.m_iActivityID].m_szNote = pPkt.m_szNote;
			Activity_Stage[pPkt.m_iActivityID].m_iIcon = pPkt.m_iIcon;
			Activity_Stage[pPkt.m_iActivityID].m_iStage = pPkt.m_iStage;
			Activity_Stage[pPkt.m_iActivityID].m_iCount = pPkt.m_iCount;
			Activity_Stage[pPkt.m_iActivityID].m_iTimesUP = pPkt.m_iTimesUP;
		}
		else if(pPkt.m_iType == 2)
		{
			// Types 2 and 3 carry their value in the m_iStage field.
			Activity_Exp[pPkt.m_iActivityID] = pPkt.m_iStage;
		}
		else if(pPkt.m_iType == 3)
		{
			Activity_Money[pPkt.m_iActivityID] = pPkt.m_iStage;
		}
	}
}
