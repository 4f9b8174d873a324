using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Battle scene spawner: units from the actor prefabs loaded as the server's actor data arrives,
/// and the effects (hits, skills, buffs, talk icons, ghosts). Everything is placed under ObjData,
/// whose local x is the battle line.
/// </summary>
public class ObjCreater : MonoBehaviour
{
	/// <summary>
	/// Actor prefabs by actor GUID (monster, soldier or hero).
	/// </summary>
	private Dictionary<int, Object> Actor = new Dictionary<int, Object>();

	void Awake()
	{
		StaticPoint.pObjCreater = this;
	}

	public void LoadActor(int iGUID, string strPath)
	{
		Actor[iGUID] = Resources.Load(strPath);
	}

	public void ClearActor()
	{
		Actor.Clear();
	}

	//-----Actor-------------------
	/// <summary>
	/// Null when the actor's prefab was never loaded; the caller inits the AI.
	/// </summary>
	public GameObject CreateSoldier(int iGUID, float fPosX)
	{
		return CreateActor(iGUID, "MyArmy", fPosX);
	}

	public GameObject CreateMonster(int iGUID)
	{
		return CreateActor(iGUID, "EnemyArmy", StaticPoint.pObjData.EnemyCastle.transform.localPosition.x);
	}

	public GameObject CreateHero(int iGUID, float fPosX)
	{
		return CreateActor(iGUID, "Hero", fPosX);
	}

	/// <summary>
	/// The escorted unit is actor 20; nothing else inits its AI.
	/// </summary>
	public GameObject CreateEscort(Vector3 vCastlePos)
	{
		GameObject pObj = CreateActor(GameDefine.iEscort, "MyArmy", vCastlePos.x);
		if(!pObj)
			return null;

		pObj.GetComponent<AI_Escort>().InitData(GameDefine.iEscort);
		StaticPoint.pSet.PlaySoundOnce(StaticPoint.pSound_Battle.Escort);
		return pObj;
	}

	/// <summary>
	/// Goal flag of the escort stage, where AI_Escort stops (m_iModValue - 2).
	/// </summary>
	public GameObject CreateEscortPoint()
	{
		GameObject pObj = Instantiate(Resources.Load("Scene/Prefab_Castle/EscortPoint_001"), transform.position, transform.rotation) as GameObject;
		pObj.transform.parent = StaticPoint.pObjData.transform;
		pObj.transform.localPosition = new Vector3(StaticPoint.pStageData.m_iModValue - 2, -0.1f, 0.3f);
		return pObj;
	}

	/// <summary>
	/// Barricade on the line my soldiers stop at (MainData.fS_MoveDis). It hangs on my castle, so
	/// it goes when the castles are cleared.
	/// </summary>
	public void CreateBarricades()
	{
		GameObject pObj = Instantiate(Resources.Load("Scene/Prefab_Castle/Barricade_001"), transform.position, transform.rotation) as GameObject;
		pObj.transform.parent = StaticPoint.pObjData.transform;
		pObj.transform.localPosition = new Vector3(MainData.fS_MoveDis, -0.1f, 0.3f);
		pObj.transform.parent = StaticPoint.pObjData.MyCastle.transform;
	}

	private GameObject CreateActor(int iGUID, string strTag, float fPosX)
	{
		if(!Actor.ContainsKey(iGUID) || !Actor[iGUID])
			return null;

		GameObject pObj = Instantiate(Actor[iGUID], transform.position, transform.rotation) as GameObject;
		pObj.transform.parent = StaticPoint.pObjData.transform;
		pObj.tag = strTag;
		// Flying units walk on a higher line.
		if(StaticPoint.pActor.GetActor(iGUID).m_bIsFly)
			pObj.transform.localPosition = new Vector3(fPosX, GameDefine.BASE_FLY_Y, 0);
		else
			pObj.transform.localPosition = new Vector3(fPosX, GameDefine.BASE_GROUND_Y, 0);
		return pObj;
	}

	/// <summary>
	/// The dead unit leaves a ghost that floats away, and is removed.
	/// </summary>
	public void CreateGhost(GameObject pDead)
	{
		Object pPrefab = StaticPoint.Obj_ArmyDie;
		if(pDead.tag == "EnemyArmy")
			pPrefab = StaticPoint.Obj_EnemyDie;

		GameObject pGhost = Instantiate(pPrefab, pDead.transform.position, transform.rotation) as GameObject;
		pGhost.transform.parent = StaticPoint.pObjData.transform;
		GetOrAdd<GhostControl>(pGhost);

		Destroy(pDead);
	}

	//-----Sfx-------------------
	/// <summary>
	/// One-shot effect at the target (clip "sfx"); it removes itself. Null for the "null" effect.
	/// Not parented to the target, so it outlives a unit that vanishes.
	/// </summary>
	public GameObject CreateHit(GameObject pTarget, string strSfx)
	{
		if(strSfx == "null")
			return null;

		GameObject pObj = CreateSfx(strSfx);
		pObj.transform.position = pTarget.transform.position;
		pObj.transform.localPosition = pObj.transform.localPosition + new Vector3(0, GetHalfTop(pTarget), -0.5f);
		pObj.GetComponent<tk2dSpriteAnimator>().Play("sfx");
		GetOrAdd<AI_Skil_Hit>(pObj);
		return pObj;
	}

	/// <summary>
	/// Summon flash on a hero coming onto the field.
	/// </summary>
	public void CreateLighting(GameObject pHero)
	{
		CreateHit(pHero, "SpriteAnimation_e_065");
	}

	/// <summary>
	/// Skill effect at vPos. Its tag tells MainSystem.AtkRange which side it touches: "HealS" heals
	/// soldiers, otherwise the caster's side is hit from.
	/// </summary>
	public void CreateFireSfx(int iGUID, GameObject pCaster, int iSkillID, float fValue, bool bHelpful, Vector3 vPos)
	{
		GameObject pObj = CreateSfx(DBFData.m_DBFSkill.GetFireSfx(iSkillID));
		pObj.transform.localPosition = vPos;
		if(bHelpful)
			pObj.tag = "HealS";
		else
			pObj.tag = pCaster.tag;

		AI_Skil_Fire pFire = GetOrAdd<AI_Skil_Fire>(pObj);
		pFire.iMasterID = iGUID;
		pFire.SetAnimeName(DBFData.m_DBFSkill.GetFireSfx(iSkillID), iSkillID, fValue);
	}

	/// <summary>
	/// Projectile from the caster to vEndPos; it keeps the caster's tag, which gives the kill to
	/// the caster's side.
	/// </summary>
	public void CreateFlySfx(int iGUID, GameObject pCaster, int iSkillID, float fValue, GameObject pTarget, Vector3 vEndPos)
	{
		Vector3 vStart = pCaster.transform.localPosition + new Vector3(0, GetHalfTop(pCaster), -0.5f);
		CreateFly(iGUID, pCaster.tag, iSkillID, fValue, pTarget, vStart, vEndPos);
	}

	/// <summary>
	/// Shot of the occupied-stage tower at a unit of either side; the shot takes the other side's
	/// tag, so it hits only its target's side.
	/// </summary>
	public void CreateDefTowerSfx(int iSkillID, float fValue, GameObject pTower, GameObject pTarget, Vector3 vStart)
	{
		string strTag = "EnemyArmy";
		if(pTarget.tag == "EnemyArmy")
			strTag = "MyArmy";
		CreateFly(0, strTag, iSkillID, fValue, pTarget, vStart, pTarget.transform.localPosition);
	}

	private void CreateFly(int iGUID, string strTag, int iSkillID, float fValue, GameObject pTarget, Vector3 vStart, Vector3 vEndPos)
	{
		GameObject pObj = CreateSfx(DBFData.m_DBFSkill.GetFlySfx(iSkillID));
		pObj.transform.localPosition = vStart;
		pObj.tag = strTag;

		AI_Skill_Fly pFly = GetOrAdd<AI_Skill_Fly>(pObj);
		pFly.iMasterID = iGUID;
		pFly.pTarget = pTarget;
		pFly.vEndPos = vEndPos;
		pFly.SetAnimeName(iSkillID, fValue);
		pObj.GetComponent<tk2dSpriteAnimator>().Play("sfx");
	}

	/// <summary>
	/// Ground or hold effect of a buff, carried by the unit at height fPosY; Sys_Buff removes it.
	/// </summary>
	public GameObject CreateStay(GameObject pUnit, string strAni, float fTop, float fPosY)
	{
		GameObject pObj = CreateSfx(strAni);
		pObj.transform.parent = pUnit.transform;
		pObj.transform.localPosition = new Vector3(0, fPosY, -0.5f);
		pObj.GetComponent<tk2dSpriteAnimator>().Play();
		return pObj;
	}

	/// <summary>
	/// Talk icon above the unit; G_Talk removes it after fTime.
	/// </summary>
	public GameObject CreateTalk(GameObject pUnit, string strTalk, float fTop, float fTime)
	{
		GameObject pObj = Instantiate(StaticPoint.Obj_Talk, transform.position, transform.rotation) as GameObject;
		pObj.transform.parent = pUnit.transform;
		pObj.transform.localPosition = new Vector3(0, fTop, -0.5f);
		pObj.GetComponent<G_Talk>().SetIcon(strTalk, fTime);
		return pObj;
	}

	/// <summary>
	/// Effect object using the battle's sprite animation library of that name.
	/// </summary>
	private GameObject CreateSfx(string strAni)
	{
		GameObject pObj = Instantiate(Resources.Load("Sfx/Prefab/PF_Sfx"), transform.position, transform.rotation) as GameObject;
		pObj.transform.parent = StaticPoint.pObjData.transform;
		if(StaticPoint.pSysMain.Sfx.ContainsKey(strAni))
			pObj.GetComponent<tk2dSpriteAnimator>().Library = StaticPoint.pSysMain.Sfx[strAni];
		return pObj;
	}

	/// <summary>
	/// Half the unit's height; castles have no ActorInfo and give 0.
	/// </summary>
	private float GetHalfTop(GameObject pObj)
	{
		ActorInfo pInfo = pObj.GetComponent<ActorInfo>();
		if(!pInfo)
			return 0;
		return pInfo.GetTop() / 2;
	}

	private T GetOrAdd<T>(GameObject pObj) where T : Component
	{
		T pCom = pObj.GetComponent<T>();
		if(pCom == null)
			pCom = pObj.AddComponent<T>();
		return pCom;
	}
}
