/*
 * Shows the stage objective. ShowGoal picks a text ID from the stage mode, then a coroutine waits
 * out any pause, plays the goal animation once and destroys the object when it finishes.
 */
using UnityEngine;
using System.Collections;

public class P_Goal : MonoBehaviour 
{
	public UnityEngine.Animation Ani_Goal;

	public UILabel pLbGoal;
	public UILabel pLbTitle;
	void Start ()
	{
		ToolKit.SetStrByID((int)eLabel.Target,pLbTitle);	
	}
	
	public void ShowGoal()
	{
		switch(StaticPoint.pStageData.m_iMod)
		{
		case (int)eStageMod.KillTarget:
			ToolKit.SetStrByID(287,pLbGoal);
			break;
		case (int)eStageMod.TimeDefend:
			ToolKit.SetStrByID(291,pLbGoal);
			break;
		case (int)eStageMod.Escort:
			ToolKit.SetStrByID(288,pLbGoal);
			break;
		case (int)eStageMod.Occupied:
			ToolKit.SetStrByID(292,pLbGoal);
			break;
		case (int)eStageMod.HeroTarget:
			ToolKit.SetStrByID(290,pLbGoal);
			break;
		case (int)eStageMod.SaveMoney:
			ToolKit.SetStrByID(289,pLbGoal);
			break;
		// Modes without a case, including unknown values, fall back to text 286.
		default:
			ToolKit.SetStrByID(286,pLbGoal);
			break;
		}		
		// Because it is started by name, StopCoroutine("StartShow") can stop it.
		StartCoroutine("StartShow");
	}

	IEnumerator StartShow()
	{
		// Checked each frame, so the animation only begins once MainData.bIsGamePause is false.
		while(MainData.bIsGamePause)
		{
			yield return new WaitForEndOfFrame();
		}

		Ani_Goal.Play();		
		
		while(Ani_Goal.isPlaying)
		{
			yield return new WaitForEndOfFrame();	
		}
		Destroy(gameObject);	
        Resources.UnloadUnusedAssets();
	}
}
