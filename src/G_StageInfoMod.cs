/*
 * Highlights the current difficulty and enables the second and third difficulty buttons from the
 * current stage's status flags.
 */
using UnityEngine;

public class G_StageInfoMod : MonoBehaviour {

	public UIButton[] pMod = new UIButton[3];
	public UISprite[] pModBg = new UISprite[3];
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void Refresh()
	{
		for(int i=0;i<3;i++)
		{
			// The button whose index equals the current difficulty gets the highlighted
			// background.
			if((int)MainData.pDifficulty == i)
			{
				pModBg[i].spriteName = "ui_atlas_battle_06_1";
			}else{
				pModBg[i].spriteName = "ui_atlas_battle_06";
			}
		}
		
		// If the stage has no record, the buttons keep their earlier enabled state.
		if(!StaticPoint.pDataMain.Stage.ContainsKey(MainData.iNowStageID))
			return;
		
		// A status value of exactly 1 enables that difficulty. The first button is never changed
		// here.
		if(StaticPoint.pDataMain.Stage[MainData.iNowStageID].m_Status[1] == 1)
		{
			pMod[1].isEnabled = true;
		}else{
			pMod[1].isEnabled = false;
		}
	
		if(StaticPoint.pDataMain.Stage[MainData.iNowStageID].m_Status[2] == 1)
		{
			pMod[2].isEnabled = true;
		}else{
			pMod[2].isEnabled = false;
		}
	}
}
