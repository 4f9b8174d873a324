/*
 * Sends a talent unlock (iType 0) or upgrade (iType 1) request for iTelent after opening the
 * waiting page.
 */
using UnityEngine;

public class UI_BtnTelentUpgrade : MonoBehaviour
{
	public int					iType;//0.解鎖 1.升級
	public int					iTelent;
	public GameObject			pObjDiamonIcon;
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnClick()
	{
		SendToServer();
	}

	void SendToServer()
	{
		StaticPoint.pLoading.OpenPage((int)eLangTip.WaitAmin);	
		// When a send fails, the failure tip is shown and the waiting page is closed here; after a
		// successful send the page stays open.
		if(iType == 0 )
		{
			// Only an unlock logs an analytics event, named by the talent's English string, and
			// only when a GoogleAnalytics instance exists.
			if (GoogleAnalytics.instance)
			{
				string sEvent=DBFData.m_DBFString.GetEngSting(DBFData.m_DBFTelent.GetNameID(iTelent));
				GoogleAnalytics.instance.LogEvent(PlayerData.iGUID, Event_Category.CategoryDefault, sEvent, Event_Lable.Lable01, iTelent);
			}
			if(!cServer.m_ccClientNetwork.Send_TelentUnlock(PlayerData.iGUID,iTelent))
			{
				StaticPoint.pTip.TipStrID((int)eLangTip.FailServer);
				StaticPoint.pLoading.LeavePage();
			}
		}
		else if(iType == 1)
		{
			if(!cServer.m_ccClientNetwork.Send_TelentUpgrade(PlayerData.iGUID,iTelent))
			{
				StaticPoint.pTip.TipStrID((int)eLangTip.FailServer);
				StaticPoint.pLoading.LeavePage();
			}
		}
	}

	public void SetDiamon(bool bIsShow){
		pObjDiamonIcon.SetActive(bIsShow);
	}

}
