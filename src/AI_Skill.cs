/*
 * Turns one cast of a unit's attack skill into effects. SpellSkill signs the effect value and asks
 * the object creator for a fire effect, a flying effect or both. Each one is aimed at the point
 * CheckTargetPos gives for the target.
 */
using UnityEngine;

public class AI_Skill : MonoBehaviour 
{
	//特效的物件
	private GameObject ObjFireSkill;
	private GameObject ObjFlySkill;
	
	//施放技能
	/*
	施放者GUID
	攻擊範圍
	目標
	技能ID
	*/
	public void SpellSkill(int iGUID, float fMyAtkRange, GameObject pTarget, int iSkillID, float fAtk)
	{
		bool bHelpfulness = false;
		// The value is attack times the skill's percentage. For example, attack 50 and 1.5 give
		// 75, which stays positive for helpful skills (raising HP through HitMe) and becomes -75
		// otherwise.
		float fSkillValue = fAtk * DBFData.m_DBFSkill.GetsAtkPer(iSkillID);
		
		if(DBFData.m_DBFSkill.GetTarget(iSkillID) == true)
			bHelpfulness = true;
		else
			fSkillValue *= -1;
		
		//基本是會噴火
		if(DBFData.m_DBFSkill.GetFireSfx(iSkillID) != "null")
			StaticPoint.pObjCreater.CreateFireSfx(iGUID, gameObject, iSkillID, fSkillValue, bHelpfulness, CheckTargetPos(pTarget, fMyAtkRange));
		
		// The literal text "null" in the skill table means there is no effect. A flying effect
		// also needs a fly mode other than 0.
		if(DBFData.m_DBFSkill.GetFlySfx(iSkillID) != "null" && DBFData.m_DBFSkill.GetFlyMod(iSkillID) != 0)
				StaticPoint.pObjCreater.CreateFlySfx(iGUID, gameObject, iSkillID, fSkillValue, pTarget, CheckTargetPos(pTarget, fMyAtkRange));
	}
	
	//確認出招的位置
	private Vector3 CheckTargetPos(GameObject pTarget, float fAtkRange)
	{
		// With no target, it aims fAtkRange ahead on x. Castle targets are lowered by 0.8 and
		// units raised by 0.35. MyCastle and MyArmy are offset +0.3 on x, and other tags -0.3.
		if(pTarget == false)
			return new Vector3(gameObject.transform.localPosition.x + fAtkRange, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
		else
		{
			if(pTarget.tag == "MyCastle")
				return new Vector3(pTarget.transform.localPosition.x + 0.3f, pTarget.transform.localPosition.y - 0.8f, pTarget.transform.localPosition.z);
			else if(pTarget.tag == "MyArmy")
				return new Vector3(pTarget.transform.localPosition.x + 0.3f, pTarget.transform.localPosition.y + 0.35f, pTarget.transform.localPosition.z);
			else if(pTarget.tag == "EnemyCastle")
				return new Vector3(pTarget.transform.localPosition.x - 0.3f, pTarget.transform.localPosition.y - 0.8f, pTarget.transform.localPosition.z);
			else
				return new Vector3(pTarget.transform.localPosition.x - 0.3f, pTarget.transform.localPosition.y + 0.35f, pTarget.transform.localPosition.z);
		}
	}
}
