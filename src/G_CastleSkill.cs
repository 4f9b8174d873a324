/*
 * Shows one castle talent: its title, name, level, its effect at the current level, and the gold
 * needed for the next level. It also prepares the upgrade button. Refresh maps the list index to a
 * talent id. A talent missing from PlayerData.Telent shows "--" with level-0 values and sets the
 * button to unlock (iType 0); an owned talent sets it to upgrade (iType 1). RefreshGold then
 * enables the button only when the player's gold covers the cost.
 */
using UnityEngine;

public class G_CastleSkill : MonoBehaviour 
{
	public G_CastleSkillIcon 	pIcon;
	public UILabel				pLbSName;
	public UILabel				pLbLv;
	public UILabel				pLbSkill;

	public UILabel 		        pLbLvValue;
	public UILabel 		        pLbSkillValue;

	public UILabel				pLbNowGold;
	public UILabel				pLbNeedGold;
	public UILabel 				pLbSrc;
	public GameObject 			pBtnLvUp;
	public GameObject			pSFoodIcon;
	// Use this for initialization
	void Start ()
	{
		// The level caption is set once here; Refresh does not reset it.
		ToolKit.SetStrByID(18,pLbLv);		
	}
	void InitData(int iIndex,int iGUID)
	{
		pLbLvValue.text = string.Format("--");
		RefreshBaseData(iIndex,iGUID,0);
		RefreshGold(iGUID,0);
		pBtnLvUp.GetComponent<UI_BtnTelentUpgrade>().iType=0;
	
	}
	public	void Refresh(int iIndex)
	{
		// Index 11 maps to talent 9000; for example, index 12 gives 9001 and index 19 gives 9008.
		int iGUID = 9000+iIndex-11;
		// The talent id is set before the early return, so the button knows its talent in both the
		// unlock and the upgrade case.
		pBtnLvUp.GetComponent<UI_BtnTelentUpgrade>().iTelent = iGUID;
		if(!PlayerData.Telent.ContainsKey(iGUID))
		{
			InitData(iIndex,iGUID);
			return;
		}
		int iLevel = PlayerData.Telent[iGUID];
		
	
		pLbLvValue.text =string.Format("{0}",iLevel);
		

		
		RefreshBaseData(iIndex,iGUID,iLevel);

        RefreshGold(iGUID, iLevel);

		pBtnLvUp.GetComponent<UI_BtnTelentUpgrade>().iType=1;
	}

	void RefreshBaseData(int iIndex,int iGUID,int iLevel)
	{
		pSFoodIcon.SetActive(false);
		// The icon number is the index minus 11; index 12 gives 1, which SetIcon turns into sprite
		// "i201".
		pIcon.SetIcon(iIndex-12+1);	
		ToolKit.SetStrByID(DBFData.m_DBFTelent.GetTitleID(iGUID),pLbSName);	
        ToolKit.SetStrByID(DBFData.m_DBFTelent.GetNameID(iGUID), pLbSkill);

		// Each index from 12 to 19 has its own formula. Flat bonuses print with trailing spaces.
		// Percentages multiply level by a per-level fraction and then by 100; for example, level 3
		// with a fraction of 0.25 shows 75%. Any other index leaves the previous value text in
		// place.
		if(iIndex==12){
			pSFoodIcon.SetActive(true);
            pLbSkillValue.text = string.Format("{0}   ", (GameDefine.BASE_MAXOWNFOOD + GameDefine.VALUE_MAXOWNFOOD * iLevel));
        }
		else if(iIndex==13)
            pLbSkillValue.text = string.Format("{0}%", ((iLevel*GameDefine.VALUE_TIMEADDFOOD)*100));
		else if(iIndex==14)
            pLbSkillValue.text = string.Format("{0}%", ((iLevel*GameDefine.VALUE_EXTRAMONEY)*100));
		else if(iIndex==15)
            pLbSkillValue.text = string.Format("{0}   ", ((GameDefine.BASE_CASTLEHP+GameDefine.VALUE_CASTLEHP*iLevel)));
		else if(iIndex==16)
            pLbSkillValue.text = string.Format("{0}   ", ((GameDefine.BASE_LISTCOUNT+iLevel)));
		else if(iIndex==17)
            pLbSkillValue.text = string.Format("{0}%", ((iLevel*GameDefine.VALUE_ATTACKCD)*100));
		else if(iIndex==18)
            pLbSkillValue.text = string.Format("{0}%", ((iLevel*GameDefine.VALUE_HEROCD)*100));
		else if(iIndex==19)
            pLbSkillValue.text = string.Format("{0}%", ((iLevel*GameDefine.VALUE_HEROSKILLCOST)*100));

		ToolKit.SetStrByID(DBFData.m_DBFTelent.GetSrcID(iGUID),pLbSrc);
	}

	void RefreshGold(int iGUID,int iLevel)
	{


        // Level 10 is treated as the cap: the label shows string 281, the button is disabled and
        // the cost is hidden.
        if (iLevel == 10)
        {
            ToolKit.SetStrByID(281,pLbNowGold);
            pBtnLvUp.GetComponent<UIButton>().isEnabled = false;
            pLbNeedGold.gameObject.SetActive(false);
        }
        else
        {
            ToolKit.SetStrByID(270, pLbNowGold);
            // String 270 is a format template whose {0} is filled with the player's current gold.
            pLbNowGold.text = string.Format(pLbNowGold.text,PlayerData.iMoney);

            pLbNeedGold.gameObject.SetActive(true);
            ToolKit.SetStrByID(271,pLbNeedGold);			
			pLbNeedGold.text = string.Format(pLbNeedGold.text, DBFData.m_DBFTelent.GetLvGold(iGUID,iLevel));
            ToolKit.SetStrByID(45, pBtnLvUp.GetComponentInChildren<UILabel>());
            // The button is enabled only when gold is at least GetLvGold for the current level. At
            // level 0 this is the unlock cost.
            if (PlayerData.iMoney >= DBFData.m_DBFTelent.GetLvGold(iGUID, iLevel))
            {
                pBtnLvUp.GetComponent<UIButton>().isEnabled = true;
            }
            else
            {
                pBtnLvUp.GetComponent<UIButton>().isEnabled = false;
            }
        }

	}
}
