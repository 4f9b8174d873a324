/*
 * Settings panel: registers itself globally, refreshes the music and sound toggle buttons and the
 * localized labels on Start, and destroys itself on LeavePage.
 */
using UnityEngine;

public class P_Setting : MonoBehaviour 
{
	public UILabel pLbTitle;
	public UILabel pLbMusic;
	public UILabel pLbSound;
	public Btn_SetMusic pBtnSetMusic;
	public Btn_SetSound pBtnSetSound;
	
	/* == 接口 == */
	void Awake()
    {
        StaticPoint.pSetting = this;
    }

	// Use this for initialization
	void Start () 
	{
		pBtnSetMusic.Refresh();
		pBtnSetSound.Refresh();
		// Labels are set after the buttons, from IDs in the label table for the current language.
		RefreshInfo();
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	/* == 開關 == */
	public void LeavePage()
	{
		// Destroying the object means each opening builds a fresh instance, which runs Awake and
		// Start again.
		Destroy(gameObject);
	}
	
	public void RefreshInfo()
	{
		ToolKit.SetStrByID((int)eLabel.Setting,pLbTitle);	
		ToolKit.SetStrByID((int)eLabel.Music,pLbMusic);
		ToolKit.SetStrByID((int)eLabel.Sound,pLbSound);
	}
}
