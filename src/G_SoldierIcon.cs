/*
 * Draws a soldier slot: icon, background, one triangle per cost point, and the food price.
 * RefreshNormal swaps in the upgraded soldier when the player has it. RefreshIron reads the
 * soldier from the stage's slot list. Every path ends in RefreshInfo, which clears the triangles
 * first. SetEnable and SetMyAlpha only restyle what is already drawn.
 */
using UnityEngine;

public class G_SoldierIcon : MonoBehaviour {
	public int iIndex;
	public GameObject SoldierIcon;	//士兵图标
	public GameObject SoldierBg;		//士兵背景
	public GameObject SoldierMoney;	//士兵价格

	public GameObject ObjFood;
	
	public GameObject ObjLock;
	
	public GameObject[] Triangle = new GameObject[GameDefine.MAX_TRIANGLE];
	
	public void RefreshNormal(int iSoldierID)
	{
		// At talent level 10 or more, with an entry for ID+100, the upgraded soldier is shown; for
		// example soldier 5 becomes 105.
		if(PlayerData.Telent.ContainsKey(iSoldierID) && PlayerData.Telent[iSoldierID] >= 10 && PlayerData.Telent.ContainsKey(iSoldierID + 100))
		{
			iSoldierID = iSoldierID + 100;
		}
		
		RefreshInfo(iSoldierID);
	}
	
	public void RefreshIron()
	{
		// A slot ID of 0 or below disables the button, and RefreshInfo then draws the empty-slot
		// look.
		int iSoldierID = StaticPoint.pStageData.m_I_iSoldier[iIndex];
		if(iSoldierID <= 0)
		{
			this.gameObject.GetComponent<UIButton>().isEnabled = false;
		}
		
		RefreshInfo(iSoldierID);
	}
	
	void RefreshInfo(int iSoldierID)
	{
		// Triangles are cleared first so a cheaper soldier does not keep a previous soldier's
		// extra triangles lit.
		DisTriangleAll();
		
		if(iSoldierID > 0)
		{
			SoldierBg.GetComponent<UISprite>().spriteName = "i_soldier_01";
			SoldierIcon.SetActive(true);
			SoldierIcon.GetComponent<UISprite>().spriteName = DBFData.m_DBFSoldier.GetIcon(iSoldierID);
			// Activates one triangle per cost point, so the cost must not exceed the Triangle
			// array length.
			for(int i=0;i<DBFData.m_DBFSoldier.GetCost(iSoldierID);i++)
			{
				Triangle[i].SetActive(true);
			}
			
			if(ObjFood)
			{
				ObjFood.SetActive(true);
			}
			if(SoldierMoney != null)
			{
				SoldierMoney.SetActive(true);
				SoldierMoney.GetComponent<UILabel>().text = string.Format("{0}",DBFData.m_DBFSoldier.GetFood(iSoldierID));
			}
		}else{
			SoldierBg.GetComponent<UISprite>().spriteName = "ui_atlas_soldier_speace";
			SoldierIcon.SetActive(false);
			
			if(ObjFood)
			{
				ObjFood.SetActive(false);
			}
			if(SoldierMoney != null)
			{
				SoldierMoney.SetActive(false);
			}
			
		}
	}
	
		
	void DisTriangleAll()
	{
		for(int i=0;i<GameDefine.MAX_TRIANGLE;i++)
		{
			Triangle[i].SetActive(false);
		}
	}
	
	public void SetMyAlpha(float fAlpha)
	{
		SoldierIcon.GetComponent<UISprite>().alpha = fAlpha;
		SoldierBg.GetComponent<UISprite>().alpha = fAlpha;
	}
	
	/// <summary>
	/// Disabling grays the background and triangles but leaves the soldier icon's color as it is.
	/// </summary>
	public void SetEnable(bool bIsEnable)
	{
		Color pColor = Color.white;
		if(!bIsEnable)
		{
			pColor = Color.gray;
		}
		
		this.gameObject.GetComponent<UIButton>().isEnabled = bIsEnable;
		SoldierBg.GetComponent<UISprite>().color = pColor;
		for(int i=0;i<GameDefine.MAX_TRIANGLE;i++)
		{
			Triangle[i].GetComponent<UISprite>().color = pColor;
		}
	}
}
