/*
 * Registers itself in StaticPoint and spawns talk popups: hero popups at the bottom-left anchor
 * and monster popups at the bottom-right.
 */
using UnityEngine;

public class P_HelfConrtol : MonoBehaviour 
{
	public GameObject AnchorBL;			// 左下
	public GameObject AnchorBR;			// 右下

	public G_HelfTalk pMyHero;
	public G_HelfTalk pFriHero;
	public G_HelfTalk pMonster;
	
	
	void Awake()
	{
		StaticPoint.pHelfControl = this;
	}
	
	public void StartHeroShow(int iHero)
	{
		// A popup is made only while the matching field is empty or destroyed. An ID matching
		// neither stored hero ID is ignored.
		if(iHero == MainData.iFriHeroID && !pFriHero)
		{
			pFriHero = CreateHeroShow(iHero);
			pFriHero.StartShow(iHero,0);
		}
		else if(iHero == MainData.iMyHeroID && !pMyHero)
		{
			pMyHero = CreateHeroShow(iHero);
			pMyHero.StartShow(iHero,0);
		}
	}
	
	G_HelfTalk CreateHeroShow(int iHero)
	{
		GameObject pObjGuide = StaticPoint.pUITool.CreateUI(AnchorBL,"Ui/Prefab/G_HeroTalk");
		pObjGuide.transform.localPosition = new Vector3(30,170,0);
		return pObjGuide.GetComponent<G_HelfTalk>();
	}

	
	public void StartMonsterShow(int iObjID,int iTalkID)
	{
		GameObject pObjGuide = StaticPoint.pUITool.CreateUI(AnchorBR,"Ui/Prefab/G_MonsterTalk");
		pObjGuide.transform.localPosition = new Vector3(390,375,0);

		// IDs above 200000 are reduced by 200000 before use; for example, 200015 becomes 15, while
		// 200000 itself is kept.
		if(iObjID > 200000)
		{
			iObjID -= 200000;
		}

		// Each call creates a new popup and overwrites pMonster, so only the latest popup is
		// referenced.
		pMonster = pObjGuide.GetComponent<G_HelfTalk>();		
		pMonster.StartShow(iObjID,iTalkID);
	}
}
