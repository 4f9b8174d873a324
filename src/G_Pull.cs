/*
 * Builds the two hero cards of a pull view under the left and right anchors. It keeps the hero's
 * ID, quality, level and experience, and toggles an optional effect object.
 */
using UnityEngine;

public class G_Pull : MonoBehaviour {
	
	public GameObject ObjMagic;
	
	public GameObject ObjCardR;
	
	public GameObject ObjCardL;
	
	int iHero;
	/// <summary>
	/// Set only by CreateCardL, so RefreshCard needs CreateCardL to run first.
	/// </summary>
	G_HeroCard pCard;
	
	C_Hero pHero = new C_Hero();
	
	public GameObject CreateCardL(int iQuality)
	{
		GameObject pObj = StaticPoint.pUITool.CreateUI(ObjCardL, "Ui/Prefab/HeroCard");
		
		pObj.transform.localPosition = new Vector3(0,0,0);
		
		pObj.name = "HeroCardL";
		pCard = pObj.GetComponent<G_HeroCard>();
		// The left card always shows level 1 with 0 experience at the given quality and takes the
		// hero ID stored by SetHero.
		pCard.RefreshInfo(iHero, iQuality, 1, 0);
		return pObj;
	}
	
	public GameObject CreateCardR(int iQuality, int iLevel, int iExp)
	{
		GameObject pObj = StaticPoint.pUITool.CreateUI(ObjCardR, "Ui/Prefab/HeroCard");
		
		pObj.transform.localPosition = new Vector3(0,0,0);
		
		pObj.name = "HeroCardR";
		
		pObj.GetComponent<G_HeroCard>().RefreshInfo(iHero, iQuality, iLevel,iExp);
		
		return pObj;
	}
	
	/// <summary>
	/// Call this before the create methods, because they read the stored hero ID.
	/// </summary>
	public void SetHero(int iID , int iQuality, int iLevel, int iExp)
	{
		iHero = iID;
		pHero.m_iQuality = iQuality;
		pHero.m_iLevel = iLevel;
		pHero.m_iExp=iExp;
	}
	
	public void RefreshCard()
	{
		pCard.RefreshInfo(iHero, pHero.m_iQuality, pHero.m_iLevel, pHero.m_iExp);
	}
	
	public void ShowMagic()
	{
		if(ObjMagic)
		{
			ObjMagic.SetActive(true);
		}
	}
	
	public void HideMagic()
	{
		if(ObjMagic)
		{
			ObjMagic.SetActive(false);
		}
	}
}
