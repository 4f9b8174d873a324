/*
 * Shows the icon and localized name for a soldier ID through Refresh; Start fills three fixed
 * labels with localized strings once.
 */
using UnityEngine;

public class G_GetSoldier : MonoBehaviour {

	public UISprite pSIcon;
	public UILabel pLbName;
	
	public UILabel pLbSrc;
	
	public UILabel pLbYes;
	public UILabel pLbNo;
	// Use this for initialization
	void Start () {
		ToolKit.SetStrByID(336, pLbSrc);
		ToolKit.SetStrByID(337, pLbYes);
		ToolKit.SetStrByID(338, pLbNo);
	}
	
	public void Refresh (int iSID) {
		pSIcon.spriteName = DBFData.m_DBFSoldier.GetIcon(iSID);
		ToolKit.SetStrByID(DBFData.m_DBFSoldier.GetNameID(iSID), pLbName);
	}
}
