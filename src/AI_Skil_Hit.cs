using UnityEngine;

/// <summary>
/// Hit effect that lives only while its "sfx" clip plays.
/// </summary>
public class AI_Skil_Hit : MonoBehaviour 
{
	private tk2dSpriteAnimator MyAni;
	public int iSkillID;
	
	// Use this for initialization
	void Start() 
	{
		MyAni = GetComponent<tk2dSpriteAnimator>();
	}
	
	// Update is called once per frame
	void Update() 
	{
		// Start must have run so that MyAni is set before this check.
		if(MyAni.IsPlaying("sfx") == false)
		{
			Destroy(gameObject);
			Resources.UnloadUnusedAssets();
		}
		
		if(MainData.bIsGameRun == false)
		{
			Destroy(gameObject);
			Resources.UnloadUnusedAssets();
		}
	}
}
