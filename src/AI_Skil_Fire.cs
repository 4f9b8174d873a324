/*
 * Plays a skill's fire effect and applies its area hit. SetAnimeName stores the attack value and
 * skill ID, swaps in the sprite library registered under the skill's fire-effect name if one
 * exists, and starts StartFire. StartFire applies AtkRange once, on frame 3 of "sfx", and destroys
 * the object when the clip stops. Update destroys it earlier if the battle stops.
 */
using UnityEngine;

public class AI_Skil_Fire : MonoBehaviour 
{
	/// <summary>
	/// Passed to AtkRange as the caster's GUID, so it must be set before frame 3 is reached.
	/// </summary>
	public int iMasterID;		//施放者GUID
	
	private float fMyAtk;	//攻擊力
	private int iMySkillID;	//技能ID
	
	void Update() 
	{
		//如果本場戰鬥結束,刪除本物件,並釋放記憶體
		if(MainData.bIsGameRun == false)
		{
			Destroy(gameObject);
			Resources.UnloadUnusedAssets();
		}
	}
	
	public void SetAnimeName(string AnimeName, int iSkillID, float fAtk)
	{
		fMyAtk = fAtk;
		iMySkillID = iSkillID;
		
		if(StaticPoint.pSysMain.Sfx.ContainsKey(DBFData.m_DBFSkill.GetFireSfx(iMySkillID)))
			GetComponent<tk2dSpriteAnimator>().Library = StaticPoint.pSysMain.Sfx[DBFData.m_DBFSkill.GetFireSfx(iMySkillID)];
		
		StartCoroutine(StartFire());
	}
	
	private System.Collections.IEnumerator StartFire()
	{
		GetComponent<tk2dSpriteAnimator>().Play("sfx");
		//等待第3個影格播放
		while(GetComponent<tk2dSpriteAnimator>().CurrentFrame < 3)
			yield return new WaitForEndOfFrame();
		
		//如果此技能有影響範圍
		if(DBFData.m_DBFSkill.GetAERange(iMySkillID) > 1)
		{
			float fSkillAtkRange = DBFData.m_DBFSkill.GetAERange(iMySkillID);	//技能影響範圍
			StaticPoint.pSysMain.AtkRange(gameObject, iMasterID, iMySkillID, fSkillAtkRange, fMyAtk);
		}
		
		while(GetComponent<tk2dSpriteAnimator>().IsPlaying("sfx") == true)
			yield return new WaitForEndOfFrame();
		
		Destroy(gameObject);
		Resources.UnloadUnusedAssets();
	}
}
