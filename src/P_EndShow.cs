/*
 * Registers itself in StaticPoint and builds end-of-battle UI from prefabs under the centre
 * anchor. Win and lose panels are created once and reused, while each warning and story call makes
 * a new object. G_Warning stretches a backdrop past the screen, plays its animation and a warning
 * sound, then destroys itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LibUnity;

public class P_EndShow : MonoBehaviour
{

	public GameObject AnchorCenter;

	public GameObject ObjWin;
	public GameObject ObjLose;
	public GameObject ObjStory;
	public bool bShowBtn = true;
	public float fRTime = 0.01f;

	void Awake()
	{
		StaticPoint.pEndShow = this;
	}
	
	public void StartNew()
	{	
		StopAllCoroutines();
		if(ObjWin)
		{
			// Destroying a cached panel makes the next ShowWin or ShowLose build a fresh one,
			// because Unity's destroyed-object check then reads as false.
			Destroy(ObjWin);
		}
		if(ObjLose)
		{
			Destroy(ObjLose);
		}
		Resources.UnloadUnusedAssets();
	}

	public void CreateWarning()
	{
		GameObject pObjBg = StaticPoint.pUITool.CreateUI(AnchorCenter,"Ui/Prefab/G_Warning");
		pObjBg.GetComponent<G_Warning>().ShowWarning();	
	}

	public void CreateStory()
	{
		ObjStory = StaticPoint.pUITool.CreateUI(AnchorCenter,"Ui/Prefab/G_Story");
		ObjStory.transform.localPosition = new Vector3(0,-45,0);
		// The story object starts at alpha 0, so it stays invisible until something raises its
		// alpha.
		ObjStory.GetComponent<UIWidget>().alpha = 0;
	}

	public void ShowLose()
	{
		if(!ObjLose)
		{
			ObjLose = StaticPoint.pUITool.CreateUI(AnchorCenter,"Ui/Prefab/G_Lose");
		}
		
		ObjLose.GetComponent<G_Lose>().ShowLose(bShowBtn);
	}
	
	public void ShowWin()
	{
		if(!ObjWin)
		{
			ObjWin = StaticPoint.pUITool.CreateUI(AnchorCenter,"Ui/Prefab/G_Win");
		}
		
		ObjWin.GetComponent<G_Win>().ShowWin();
	}


}

public class G_Warning : MonoBehaviour
{
	public UISprite pSWarningBg;	
	public Animation pWarning;

	void Start()
	{
		// Adds 120 pixels to each dimension so the backdrop is larger than the screen.
		pSWarningBg.width = Screen.width + 120;
		pSWarningBg.height = Screen.height + 120;	
	}
	
	public void ShowWarning()
	{
		StartCoroutine(IE_Warning());		
	}

	IEnumerator IE_Warning()
	{		
		pWarning.Play();

		StaticPoint.pSet.PlaySoundOnce(StaticPoint.pSound_Battle.Warning,1.0f,1);
		// Polls once per frame until the animation ends, then removes the warning.
		while(pWarning.isPlaying)
		{
			yield return new WaitForEndOfFrame();	
		}

		Destroy(gameObject);		
        Resources.UnloadUnusedAssets();
	}
}
