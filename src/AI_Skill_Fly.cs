/*
 * Moves a projectile effect for a skill. The public fields iMasterID, pTarget and vEndPos are read
 * by the coroutines, so they must be set before SetAnimeName. SetAnimeName reads the fly mode,
 * activates the object, swaps in the registered library and starts the matching coroutine; modes
 * other than 1 to 3 start none. Modes 2 and 3 move on fixed updates until they pass vEndPos.x.
 * They then apply any area hit, wait for an optional "sfx2" clip and destroy the object. Update
 * destroys it whenever the battle stops.
 */
using System.Collections;
using UnityEngine;

public class AI_Skill_Fly : MonoBehaviour 
{
	/// <summary>
	/// Used as the attacker ID in AtkRange and HitMe.
	/// </summary>
	public int iMasterID;			//施放者GUID
	public GameObject pTarget;		//飛行軌跡目標
	public Vector3 vEndPos;			//結束座標
	
	private tk2dSpriteAnimator MyAni;
	private float fAtkValue;
	private int iMySkillID;			//技能ID
	/// <summary>
	/// Selects UpdateFlyMod01, 02 or 03 in SetAnimeName.
	/// </summary>
	private int iFlyMod;			//飛行軌跡模式
	
	void Start() 
	{
	}

    void Update() 
	{
		//如果本場戰鬥結束,刪除本物件,並釋放記憶體
		if(MainData.bIsGameRun == false)
		{
			Destroy(gameObject);
			Resources.UnloadUnusedAssets();
		}
    }

	//設置動畫,並決定飛動模式
	public void SetAnimeName(int iSkillID, float fAtk)
	{
		iMySkillID = iSkillID;
		iFlyMod = DBFData.m_DBFSkill.GetFlyMod(iMySkillID);
		fAtkValue = fAtk;
		
		gameObject.SetActive(true);
		
		//--------------------
		
		MyAni = GetComponent<tk2dSpriteAnimator>();
			
		if(StaticPoint.pSysMain.Sfx.ContainsKey(DBFData.m_DBFSkill.GetFlySfx(iMySkillID)))
			MyAni.Library = StaticPoint.pSysMain.Sfx[DBFData.m_DBFSkill.GetFlySfx(iMySkillID)];
		
		//飛行軌跡模式
		if(iFlyMod == 1)
			StartCoroutine("UpdateFlyMod01");
		else if(iFlyMod == 2)
			StartCoroutine("UpdateFlyMod02");
		else if(iFlyMod == 3)
			StartCoroutine("UpdateFlyMod03");
	}
	
	//飛行到最前方
	IEnumerator UpdateFlyMod01()
	{
		bool bEnd = false;						//是否完成攻擊
		Vector3 StartPos = gameObject.transform.localPosition;
		// Distance from the starting x to the end x, passed with the start position to
		// ToolKit.Shoot_Fly.
		float fDis = vEndPos.x - transform.localPosition.x;
		
		float fPastTime = 0f;
		
		while(bEnd == false)
		{
			ToolKit.Shoot_Fly(gameObject, StartPos, fDis, 0.5f, fPastTime, 25f);
			// The value passed to Shoot_Fly is the length of the previous fixed step, not the
			// total elapsed time, and the first call gets 0.
			fPastTime = Time.time;
			
			yield return new WaitForFixedUpdate();
			
			fPastTime = Time.time - fPastTime;
		}
		
		Destroy(gameObject);
		Resources.UnloadUnusedAssets();
	}
	
	//火球飛到最前方
	IEnumerator UpdateFlyMod02()
	{
		bool bEnd = false;						//是否完成攻擊
		
		// fDis aims at 0.3 short of the end x. For fDis 2.3, atan(-1) is -45°, so the sprite turns
		// to 315° and each local 0.09 step moves down and forward.
		float fDis = vEndPos.x - 0.3f - transform.localPosition.x;
		bool bToRight = vEndPos.x > transform.localPosition.x;
		
		transform.Rotate(new Vector3(0f,0f , 360f + Mathf.Atan(-2.3f / fDis) * Mathf.Rad2Deg ) );
		
		while(bEnd == false)
		{
			//往前飛行
			if(vEndPos.x > transform.localPosition.x)
				transform.Translate(0.09f, 0f, 0f);
			else
				transform.Translate(-0.09f, 0f, 0f);
			
			// Also ends the flight once it drops below y -1.4, even if it is short of vEndPos.x.
			if(transform.localPosition.y < -1.4f)
				bEnd = true;
			else if(bToRight ? transform.localPosition.x >= vEndPos.x : transform.localPosition.x <= vEndPos.x)
				bEnd = true;
			
			yield return new WaitForFixedUpdate();
		}
		
		float fSkillAtkRange = DBFData.m_DBFSkill.GetAERange(iMySkillID);	//技能影響範圍
		
		//有影響範圍
		if(fSkillAtkRange > 0)
		{
			StaticPoint.pSysMain.AtkRange(gameObject, iMasterID, iMySkillID, fSkillAtkRange, fAtkValue);	//對範圍內單位造成即時傷害
			
			if(MyAni.GetClipByName("sfx2") != null)
				MyAni.Play("sfx2");
				
			// Only a shot that applied an area hit shrinks to 0.2 scale. Without an "sfx2" clip,
			// IsPlaying returns false and the object is destroyed at once.
			transform.localScale = new Vector3(0.2f,0.2f,1f);
		}

		while(MyAni.IsPlaying("sfx2") == true)
			yield return new WaitForEndOfFrame();
		
		Destroy(gameObject);
		Resources.UnloadUnusedAssets();
	}
	
	//飛行到目標
	IEnumerator UpdateFlyMod03()
	{
		bool bEnd = false;						//是否完成攻擊
		
		// A negative fDisX means the end point lies to the right. For a start at (0,0) and an end
		// at (2,1), atan(-1/-2) is about 26.6°, pointing up-right. The other branch flips on x and
		// y to face left. A zero fDisX takes the first branch.
		float fDisX = transform.localPosition.x - vEndPos.x;
		float fDisY = transform.localPosition.y - vEndPos.y;
		
		if(fDisX <= 0)
			transform.Rotate(new Vector3(0f,0f , Mathf.Atan(fDisY / fDisX) * Mathf.Rad2Deg) );
		else if(fDisX >= 0)
			transform.Rotate(new Vector3(180f,180f , Mathf.Atan(fDisY / fDisX) * Mathf.Rad2Deg) );
		
		while(bEnd == false)
		{
			//往前飛行
			transform.Translate(0.05f, 0f, 0f);
			
			if(fDisX <= 0)
			{
				if(transform.localPosition.x > vEndPos.x)
					bEnd = true;
			}
			
			if(fDisX >= 0)
			{
				if(transform.localPosition.x < vEndPos.x)
					bEnd = true;
			}
			
			// The direct hit happens once, on the step that passes vEndPos.x. An ActorInfo is
			// preferred, and castles are tried by tag.
			if(bEnd && pTarget != null)
			{
				ActorInfo pActorInfo = pTarget.GetComponent<ActorInfo>();
				
				if(pActorInfo)
					pActorInfo.HitMe(fAtkValue, iMySkillID, iMasterID, gameObject.tag);
				else if(pTarget.tag == "EnemyCastle")
					pTarget.GetComponent<MAI_Castle>().HitMe(fAtkValue , DBFData.m_DBFSkill.GetHitSfx(iMySkillID));
				else if(pTarget.tag == "MyCastle")
					pTarget.GetComponent<AI_Castle>().HitMe(fAtkValue , DBFData.m_DBFSkill.GetHitSfx(iMySkillID));
			}
			
			yield return new WaitForFixedUpdate();
		}
		
		float fSkillAtkRange = DBFData.m_DBFSkill.GetAERange(iMySkillID);	//技能影響範圍
		
		//有影響範圍
		if(fSkillAtkRange > 0)
		{
			StaticPoint.pSysMain.AtkRange(gameObject, iMasterID, iMySkillID, fSkillAtkRange, fAtkValue);	//對範圍內單位造成即時傷害
			
			if(MyAni.GetClipByName("sfx2") != null)
				MyAni.Play("sfx2");
				
			transform.localScale = new Vector3(0.2f,0.2f,1f);
		}

		while(MyAni.IsPlaying("sfx2") == true)
			yield return new WaitForEndOfFrame();
		
		Destroy(gameObject);
		Resources.UnloadUnusedAssets();
	}
}
