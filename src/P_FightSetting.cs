/*
 * Settings overlay shown during battle. OpenPage pauses the game, makes the panel visible and
 * refreshes the sound buttons and labels. Pressing Escape unpauses the game and destroys the
 * panel.
 */
using UnityEngine;

public class P_FightSetting : MonoBehaviour 
{
	public UILabel pLbTitle;
	public UILabel pLbMusic;
	public UILabel pLbSound;
	public UILabel pLbTip;

	public Btn_SetMusic	pBtnSetMusic;
	public Btn_SetSound pBtnSetSound;	
	

	void Update()
	{
		if(Input.GetKeyDown (KeyCode.Escape))
		{			
			StaticPoint.pSysMain.SetPause(false);
			Destroy(gameObject);
            Resources.UnloadUnusedAssets();
		}
	}
	
	public void OpenPage()
	{
		StaticPoint.pSysMain.SetPause(true);		
		gameObject.GetComponent<UIPanel>().alpha = 1;
	
		pBtnSetMusic.Refresh();
		pBtnSetSound.Refresh();

		RefreshInfo();
	}
		
	public void RefreshInfo()
	{
		ToolKit.SetStrByID((int)eLabel.Setting,pLbTitle);
		ToolKit.SetStrByID((int)eLabel.Music,pLbMusic);
		ToolKit.SetStrByID((int)eLabel.Sound,pLbSound);
		// The tip text uses a raw string ID rather than an eLabel value.
		ToolKit.SetStrByID(568,pLbTip);		
	}

}
