/*
 * Shows a soldier's talent page: name, next-form preview, stat labels, movement icons, and the
 * upgrade button's text, price and target. Refresh reads the player's talent level. It redirects
 * to the upgraded soldier (ID+100) once that soldier is unlocked. It sets the button's iTelent and
 * iType for the upgrade handler. Soldiers the player lacks go through InitData instead. Start sets
 * the static captions.
 */
using UnityEngine;

public class G_SoldierSkill : MonoBehaviour {

	public UILabel pLbSName;
	public UISprite pSIcon;
	
	public GameObject ObjArrow;
	
	public UILabel pLbNextName;
	public UISprite pSNextIcon;
	public UISprite pSNextBg;
	
	public UISprite pSLand;
	public UISprite pSAir;
	public UISprite pSFly;
	
	public UILabel pLbLv;
	public UILabel pLbFood;
	public UILabel pLbCost;
	public UILabel pLbHP;
	public UILabel pLbAtk;
	public UILabel pLbAtkSpeed;
	public UILabel pLbRange;
	public UILabel pLbMoveSpeed;
	public UILabel pLbAERange;
	
	public UILabel pLbLvValue;
	public UILabel pLbFoodValue;
	public UILabel pLbCostValue;
	public UILabel pLbHPValue;
	public UILabel pLbAtkValue;
	public UILabel pLbAtkSpeedValue;
	public UILabel pLbRangeValue;
	public UILabel pLbMoveSpeedValue;
	public UILabel pLbAERangeValue;
	
	public UILabel pLbNowGold;
	public UILabel pLbNeedGold;
	public UILabel pLbSrc;
	
	public GameObject pBtnLvUp;
	// Use this for initialization
	void Start () {
	
		ToolKit.SetStrByID(18,pLbLv);
		ToolKit.SetStrByID(26,pLbFood);
		ToolKit.SetStrByID(25,pLbCost);
		ToolKit.SetStrByID(23,pLbHP);
		ToolKit.SetStrByID(24,pLbAtk);
		ToolKit.SetStrByID(30,pLbAtkSpeed);
		ToolKit.SetStrByID(29,pLbRange);
		ToolKit.SetStrByID(261,pLbMoveSpeed);
		ToolKit.SetStrByID(262,pLbAERange);
	}
	
	/// <summary>
	/// Shown for a soldier the player doesn't have: level "--", stats at level 1, the unlock hint,
	/// and a diamond price. The button is enabled with type 0.
	/// </summary>
	void InitData(int iIndex)
	{
		pLbLvValue.text = string.Format("--");
		RefreshBaseData(iIndex, 1);
		
		// A stage of -1 clears the hint. Otherwise the difficulty picks format 283 when it is 1,
		// or 282 otherwise, and the stage number is written into that format.
		if(DBFData.m_DBFTelent.GetStage(iIndex) == -1)
		{
			pLbNowGold.text = "";
		}
		else if(DBFData.m_DBFTelent.GetDiff(iIndex) == 1)
		{
			ToolKit.SetStrByID(283,pLbNowGold);
			pLbNowGold.text = string.Format(pLbNowGold.text, DBFData.m_DBFTelent.GetStage(iIndex));
		}
		else
		{
			ToolKit.SetStrByID(282,pLbNowGold);
			pLbNowGold.text = string.Format(pLbNowGold.text, DBFData.m_DBFTelent.GetStage(iIndex));
		}
		
		pBtnLvUp.GetComponentInChildren<UI_BtnTelentUpgrade>().SetDiamon(true);
		pBtnLvUp.GetComponentInChildren<UILabel>().text = string.Format("x {0}",DBFData.m_DBFTelent.GetDiamond(iIndex));
		
		pLbNeedGold.text = string.Empty;
		
		pBtnLvUp.GetComponent<UIButton>().isEnabled = true;
		
		RefreshIcon(iIndex,1);
		RefreshSprite(iIndex);
		pBtnLvUp.GetComponent<UI_BtnTelentUpgrade>().iTelent = iIndex;
		pBtnLvUp.GetComponent<UI_BtnTelentUpgrade>().iType = 0;
	}
	
	public void Refresh(int iIndex)
	{
		// Diamond mode is turned off first; only InitData and the level-10 branch of RefreshGold
		// turn it back on.
		pBtnLvUp.GetComponentInChildren<UI_BtnTelentUpgrade>().SetDiamon(false);
		
		if(!PlayerData.Telent.ContainsKey(iIndex))
		{
			InitData(iIndex);
			return;
		}		
		
		int iLevel = PlayerData.Telent[iIndex];
		
		// Once the base soldier is at level 10 and the upgraded soldier exists in the talent list,
		// the page shows the upgraded soldier with its own level.
		if(iLevel >= 10 && PlayerData.Telent.ContainsKey(iIndex + 100))
		{
			iIndex = iIndex + 100;
			iLevel = PlayerData.Telent[iIndex];
		}
		
		RefreshIcon(iIndex,iLevel);
		pLbLvValue.text = string.Format("{0}",iLevel);
		RefreshBaseData(iIndex, iLevel);
		RefreshGold(iIndex, iLevel);	
		RefreshSprite(iIndex);
		
		pBtnLvUp.GetComponent<UI_BtnTelentUpgrade>().iTelent = iIndex;
		// A base soldier at exactly level 10 without its upgrade targets ID+100 with type 0. So
		// soldier 5 at level 10 sets iTelent to 105. Everything else uses type 1 on the shown ID.
		if(iIndex < 100 &&iLevel == 10)
		{
			pBtnLvUp.GetComponent<UI_BtnTelentUpgrade>().iType = 0;
			pBtnLvUp.GetComponent<UI_BtnTelentUpgrade>().iTelent = iIndex + 100;
		}else{
			pBtnLvUp.GetComponent<UI_BtnTelentUpgrade>().iType = 1;
		}
	}
	
	/// <summary>
	/// Fills the stat values for a soldier at a given level. Speed, range and area values use the
	/// same bands as the hero panel.
	/// </summary>
	void RefreshBaseData(int iIndex, int iLevel)
	{
		pLbFoodValue.text = string.Format("{0}",DBFData.m_DBFSoldier.GetFood(iIndex));
		pLbCostValue.text = string.Format("{0}",DBFData.m_DBFSoldier.GetCost(iIndex));
		pLbHPValue.text = string.Format("{0}",ValueTool.SoldierHp(iIndex, iLevel));
		pLbAtkValue.text = string.Format("{0}",ValueTool.SoldierAtk(iIndex, iLevel));
		pLbMoveSpeedValue.text = string.Format("{0}",DBFData.m_DBFSoldier.GetMoveSpeed(iIndex));
		
		if(DBFData.m_DBFSoldier.GetAtkSpeed(iIndex) <= 1.2)
		{
			ToolKit.SetStrByID(263,pLbAtkSpeedValue);
		}else if(DBFData.m_DBFSoldier.GetAtkSpeed(iIndex) >= 2.0f)
		{
			ToolKit.SetStrByID(265,pLbAtkSpeedValue);
		}else{
			ToolKit.SetStrByID(264,pLbAtkSpeedValue);
		}

		if(DBFData.m_DBFSoldier.GetAtkRange(iIndex) < 2.0f)
		{
			ToolKit.SetStrByID(266,pLbRangeValue);
		}else{
			ToolKit.SetStrByID(267,pLbRangeValue);
		}
		
		if(DBFData.m_DBFSoldier.GetAERange(iIndex) <= 1)
		{
			ToolKit.SetStrByID(269,pLbAERangeValue);
		}else{
			ToolKit.SetStrByID(268,pLbAERangeValue);
		}
		
		ToolKit.SetStrByID(DBFData.m_DBFTelent.GetSrcID(iIndex),pLbSrc);
	}
	
		
	void RefreshIcon(int iIndex, int iLevel)
	{
		pSIcon.spriteName = DBFData.m_DBFSoldier.GetIcon(iIndex);
		ToolKit.SetStrByID(DBFData.m_DBFSoldier.GetNameID(iIndex),pLbSName);
		
		// The next-form preview appears only when the soldier table has an entry at ID+100. It
		// stays grayed until the current level reaches 10.
		if(!DBFData.m_DBFSoldier.IsNull(iIndex + 100))
		{
			ObjArrow.SetActive(true);
			pSNextIcon.gameObject.SetActive(true);
			pSNextBg.gameObject.SetActive(true);
			pLbNextName.gameObject.SetActive(true);
			
			pSNextIcon.spriteName = DBFData.m_DBFSoldier.GetIcon(iIndex+ 100);
			ToolKit.SetStrByID(DBFData.m_DBFSoldier.GetNameID(iIndex + 100),pLbNextName);
			
			if(iLevel < 10)
			{
				ObjArrow.GetComponent<UISprite>().color = Color.gray;
				pSNextIcon.color = Color.gray;
				pSNextBg.color = Color.gray;
			}else{
				ObjArrow.GetComponent<UISprite>().color = Color.white;
				pSNextIcon.color = Color.white;
				pSNextBg.color = Color.white;
			}
		}else{
			ObjArrow.SetActive(false);
			pSNextIcon.gameObject.SetActive(false);
			pSNextBg.gameObject.SetActive(false);
			pLbNextName.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// At level 10 the button switches to the diamond cost of unlocking ID+100 and is enabled only
	/// if the player has enough diamonds. With no next form it shows label 45 and is disabled.
	/// Below level 10 it shows the player's money against this level's gold cost and is enabled
	/// when the money covers the cost.
	/// </summary>
	void RefreshGold(int iIndex, int iLevel)
	{
		if(iLevel == 10)
		{
			ToolKit.SetStrByID(281,pLbNowGold);
			if(!DBFData.m_DBFSoldier.IsNull(iIndex + 100))
			{
				int iNext = iIndex + 100;
				if(DBFData.m_DBFTelent.GetStage(iNext) == -1)
				{
					pLbNeedGold.text = string.Empty;
				}
				else if(DBFData.m_DBFTelent.GetDiff(iNext) == 1)
				{
					ToolKit.SetStrByID(283,pLbNeedGold);
					pLbNeedGold.text = string.Format(pLbNeedGold.text, DBFData.m_DBFTelent.GetStage(iNext));
				}
				else
				{
					ToolKit.SetStrByID(282,pLbNeedGold);
					pLbNeedGold.text = string.Format(pLbNeedGold.text, DBFData.m_DBFTelent.GetStage(iNext));
				}
				
				pBtnLvUp.GetComponentInChildren<UI_BtnTelentUpgrade>().SetDiamon(true);
				pBtnLvUp.GetComponentInChildren<UILabel>().text = string.Format("x {0}",DBFData.m_DBFTelent.GetDiamond(iNext));
				
				// The button is disabled only when diamonds are below the cost; an exact match is
				// allowed.
				if(PlayerData.iDiamon < DBFData.m_DBFTelent.GetDiamond(iNext))
				{
					pBtnLvUp.GetComponent<UIButton>().isEnabled = false;
				}else{
					pBtnLvUp.GetComponent<UIButton>().isEnabled = true;
				}
				
			}else{
				ToolKit.SetStrByID(45,pBtnLvUp.GetComponentInChildren<UILabel>());
				pLbNeedGold.text = string.Empty;
				pBtnLvUp.GetComponent<UIButton>().isEnabled = false;
			}
		}else{
			ToolKit.SetStrByID(270,pLbNowGold);
			pLbNowGold.text = string.Format(pLbNowGold.text, PlayerData.iMoney);
			
			ToolKit.SetStrByID(271,pLbNeedGold);
			pLbNeedGold.text = string.Format(pLbNeedGold.text, DBFData.m_DBFTelent.GetLvGold(iIndex, iLevel));
			
			ToolKit.SetStrByID(45,pBtnLvUp.GetComponentInChildren<UILabel>());
			
			if(PlayerData.iMoney >= DBFData.m_DBFTelent.GetLvGold(iIndex, iLevel))
			{
				pBtnLvUp.GetComponent<UIButton>().isEnabled = true;
			}else{
				pBtnLvUp.GetComponent<UIButton>().isEnabled = false;
			}
		}
	}
	
	/// <summary>
	/// Each movement icon is white when the soldier has that capability and gray otherwise.
	/// </summary>
	void RefreshSprite(int iIndex)
	{
		if(DBFData.m_DBFSoldier.GetAtkGround(iIndex))
		{
			pSLand.color = Color.white;
		}else{
			pSLand.color = Color.gray;
		}
		
		if(DBFData.m_DBFSoldier.GetAtkFly(iIndex))
		{
			pSAir.color = Color.white;
		}else{
			pSAir.color = Color.gray;
		}
		
		if(DBFData.m_DBFSoldier.GetIsFly(iIndex))
		{
			pSFly.color = Color.white;
		}else{
			pSFly.color = Color.gray;
		}
	}
}
