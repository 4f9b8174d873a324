/*
 * Shows the current stage's progress: three star sprites plus challenge and iron sprites.
 * Everything is grayed first, so a stage missing from the saved data stays all gray.
 */
using UnityEngine;

public class G_StageInfoStatu : MonoBehaviour {
	
	public UISprite[] pSStar = new UISprite[3];
	public UISprite pSChallenge;
	public UISprite pSIron;
	
	public void Refresh()
	{
		for(int i=0;i<3;i++)
			pSStar[i].color = Color.gray;
		
		pSChallenge.color = Color.gray;
		pSIron.color = Color.gray;
		
		if(!StaticPoint.pDataMain.Stage.ContainsKey(MainData.iNowStageID))
			return;
		
		// m_iStar sets how many stars light up from the left, e.g. 2 whitens sprites 0 and 1 and
		// leaves 2 gray.
		for(int i=0;i<StaticPoint.pDataMain.Stage[MainData.iNowStageID].m_iStar;i++)
			pSStar[i].color = Color.white;
		
		// High-score slot 1 lights the challenge sprite and slot 2 the iron sprite, each only when
		// above zero.
		if(StaticPoint.pDataMain.Stage[MainData.iNowStageID].m_HighScore[1] > 0)
			pSChallenge.color = Color.white;
		
		if(StaticPoint.pDataMain.Stage[MainData.iNowStageID].m_HighScore[2] > 0)
			pSIron.color = Color.white;
	}
}
