/*
 * Owns everything placed on the battlefield: two castles, an optional defense tower and escort,
 * and two lists of live objects, one per side. Spawn code registers units through the Add/Del
 * methods, and targeting, healing and area-attack queries scan those lists. The player's side
 * advances toward larger x and the enemy side toward smaller x, which is why the "front" is the
 * largest or smallest x. Call InitData, then StartNew, then StartEnemyAttack. The wave coroutine
 * then spawns monsters until MainData.bIsGameRun turns false.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class ObjData : MonoBehaviour
{
	/// <summary>
	/// Player-side objects, holding MyCastle at index 0 after CreateCastle, plus soldiers and the
	/// escort. Castles are kept in the same list, so area attacks and target searches also reach
	/// them.
	/// </summary>
	public List<GameObject>		m_S_OnScreen = new List<GameObject>();
	
	/// <summary>
	/// Enemy-side objects, with EnemyCastle added by CreateCastle followed by each spawned monster.
	/// </summary>
	public List<GameObject>		m_M_OnScreen = new List<GameObject>();
	
	
	
	/// <summary>
	/// The four leaders are the front-most ground (G) and flying (F) object of each side. They are
	/// filled by Find_M_Leader and Find_S_Leader and nulled only by ClearAll.
	/// </summary>
	private GameObject  		M_G_Leader;


	private GameObject   		M_F_Leader;


	private GameObject  		S_G_Leader;

	
	private GameObject   		S_F_Leader;

	public GameObject			MyCastle;
	
	public GameObject 			EnemyCastle;
	

	public GameObject 			DefTower;
	
	public GameObject 			Escort;
	
	public GameObject 			EscortPoint;

	/// <summary>
	/// This is the StageWave key of the next wave to spawn. StartNew sets it to 1, so
	/// StartEnemyAttack must run after StartNew.
	/// </summary>
	private int					iNextWave;
	
	private UILabel 			TestUse;

	
	/// <summary>
	/// Other components reach this instance through StaticPoint.pObjData, including IE_CreateEscort
	/// below.
	/// </summary>
	void Awake()
	{
		StaticPoint.pObjData = this;
	}
	
	public void InitData()
	{
		// Coroutines are stopped first, so a pending wave or escort spawn cannot add objects after
		// the lists are emptied.
		StopAllCoroutines();
		ClearAll();
	}
	
	public void StartNew()
	{
		CreateCastle();
		iNextWave = 1;
		if(StaticPoint.pStageData.m_iMod == (int)eStageMod.Escort)			//護衛
			StartCoroutine(IE_CreateEscort());
	}
	
	public void StartEnemyAttack()
	{
		StartCoroutine(EnemyAttack());
	}
	
	public void ClearAll()
	{
		M_G_Leader    = null;
		M_F_Leader    = null;
		S_G_Leader    = null;
		S_F_Leader    = null;
		
		// The castles are in the on-screen lists as well. Destroying an already-destroyed object
		// in the loops below is harmless in Unity.
		if(MyCastle)  		Destroy(MyCastle);
		if(EnemyCastle)		Destroy(EnemyCastle);
		if(DefTower)  		Destroy(DefTower);
		if(Escort)      	Destroy(Escort);
		if(EscortPoint) 	Destroy(EscortPoint);
		
		
		if(m_S_OnScreen.Count > 0)
		{
			foreach(GameObject S in m_S_OnScreen)
				Destroy(S);
		}
		
		if(m_M_OnScreen.Count > 0)
		{
			foreach(GameObject S in m_M_OnScreen)
				Destroy(S);
		}
		
		m_S_OnScreen.Clear();
		m_M_OnScreen.Clear();
		// Unloading runs after every reference is dropped, so the destroyed prefabs' assets can be
		// freed.
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}
	
	
	
	
	/// <summary>
	/// When both leaders exist, the one with the larger local x is returned. For example, ground at
	/// 1.2 and flying at 0.9 gives the ground leader. With neither leader set, the result falls
	/// back to MyCastle.
	/// </summary>
	public GameObject GetSLeader()
	{
		if(S_G_Leader && !S_F_Leader)
			return S_G_Leader;
		if(!S_G_Leader && S_F_Leader)
			return S_F_Leader;
		if(S_G_Leader && S_F_Leader)
		{
			if(S_G_Leader.transform.localPosition.x > S_F_Leader.transform.localPosition.x)
				return S_G_Leader;
			else
				return S_F_Leader;
		}
		return MyCastle;
	}
	
	//King找目標
	public GameObject SoldierTarget(GameObject pGObj, bool bAtkG, bool AtkF)
	{
		// When exactly one of the flags is set, the matching enemy leader is returned directly,
		// and it may be null if Find_M_Leader has not found one. When both or neither flag is set,
		// the nearest monster is searched for instead.
		if(bAtkG && !AtkF)
			return M_G_Leader;
		if(!bAtkG && AtkF)
			return M_F_Leader;
		
		
		GameObject TempGObj = null;
		foreach(GameObject item in m_M_OnScreen)
		{
			// Monsters behind the searcher (smaller world x) are skipped. Null is returned if none
			// are level with it or ahead of it.
			if(pGObj.transform.position.x > item.transform.position.x)
				continue;
			
			if(!TempGObj)
			{
				TempGObj = item;
				continue;
			}
			
			float TempDis 	 = Vector3.Distance(pGObj.transform.position, TempGObj.transform.position);
			float CompareDis = Vector3.Distance(pGObj.transform.position, item.transform.position);
			// The castle counts as 0.5 closer, so it wins near-ties. For example, a monster at
			// distance 3.2 loses to the castle at 3.6, because 3.6 - 0.5 = 3.1.
			if(TempGObj.tag == "EnemyCastle")
				TempDis -=0.5f;
				
			if(item.tag == "EnemyCastle")
			{
				CompareDis -=0.5f;
			}
			
			if(TempDis > CompareDis)
				TempGObj = item;
		}
		
		return TempGObj;
	}
	
	//敵方Leader找目標
	public GameObject EnemyTarget(GameObject pGObj, int iGUID, bool bAtkG, bool bAtkF)
	{
		// This mirrors SoldierTarget for the enemy side. Soldiers with a larger world x than the
		// searcher are skipped, and MyCastle gets the same 0.5 distance bonus. The iGUID argument
		// is not read.
		if(bAtkG && !bAtkF)
			return S_G_Leader;
		if(!bAtkG && bAtkF)
			return S_F_Leader;
		
		
		GameObject TempGObj = null;
		foreach(GameObject item in m_S_OnScreen)
		{
			if(pGObj.transform.position.x < item.transform.position.x)
				continue;
			
			if(!TempGObj)
			{
				TempGObj = item;
				continue;
			}
			
			float TempDis 	 = Vector3.Distance(pGObj.transform.position, TempGObj.transform.position);
			float CompareDis = Vector3.Distance(pGObj.transform.position, item.transform.position);
			if(TempGObj.tag == "MyCastle")
				TempDis -=0.5f;
			if(item.tag == "MyCastle")
			{
				CompareDis -=0.5f;
			}
			
			if(TempDis > CompareDis)
				TempGObj = item;
		}
		return TempGObj;
	}
	
	//防禦塔找目標
	public int GetMRangeCount(float fStartX, float fEndX)
	{
		// Counts monsters whose local x lies in [fStartX, fEndX], inclusive at both ends. As a
		// side effect, the first one found is given to the tower as pM_Target when it has none.
		// DefTower must exist, which happens only in Occupied mode.
		int iCount = 0;
		foreach(GameObject item in m_M_OnScreen)
		{
			if(item.transform.localPosition.x < fStartX)
				continue;
			
			if(item.transform.localPosition.x > fEndX)
				continue;
			
			if(DefTower.GetComponent<MAI_DefTower>().pM_Target == null)
				DefTower.GetComponent<MAI_DefTower>().pM_Target = item;
			iCount++;
		}
		return iCount;
	}
	
	/// <summary>
	/// Works the same way for soldiers, filling the tower's pS_Target.
	/// </summary>
	public int GetSRangeCount(float fStartX, float fEndX)
	{
		int iCount = 0;
		foreach(GameObject item in m_S_OnScreen)
		{
			if(item.transform.localPosition.x < fStartX)
				continue;
			
			if(item.transform.localPosition.x > fEndX)
				continue;
			
			if(DefTower.GetComponent<MAI_DefTower>().pS_Target == null)
				DefTower.GetComponent<MAI_DefTower>().pS_Target = item;
			iCount++;
		}
		return iCount;
	}
	

	/// <summary>
	/// Picks a wounded soldier inside the heal window. The castle, objects without ActorInfo and
	/// units at full HP are skipped.
	/// </summary>
	public GameObject GetHealSoldier(float fMyPosX, float fRange)
	{
		GameObject pGObj = null;
		// The window is centred on fMyPosX. For example, fMyPosX 1 and fRange 4 gives a local x
		// range of [-1, 3].
		float fMinPosX = fMyPosX - (fRange / 2f);
		float fMaxPosX = fMyPosX + (fRange / 2f);
		foreach(GameObject item in m_S_OnScreen)
		{
			if(item.tag == "MyCastle")
				continue;

			ActorInfo pConAct = item.GetComponent<ActorInfo>();
			if(pConAct == null)
				continue;
			
			if(item.transform.localPosition.x < fMinPosX)
				continue;
			
			if(item.transform.localPosition.x > fMaxPosX)
				continue;
			
			if(pConAct.GetHP() >= pConAct.GetMAXHP())
				continue;

			// Among the candidates, the one with the smallest local x is kept. That is the soldier
			// furthest back on the player's side.
			if(pGObj)
			{
				if(pGObj.transform.localPosition.x > item.transform.localPosition.x)
				{
					pGObj = item;
					continue;
				}
			}
			
			if(!pGObj)
				pGObj = item;
		}
		return pGObj;
	}
	
	/// <summary>
	/// This mirrors GetHealSoldier for monsters, skipping EnemyCastle.
	/// </summary>
	public GameObject GetHealMonster(float fMyPosX, float fRange)
	{
		GameObject pGObj = null;
		float fMinPosX = fMyPosX - (fRange / 2f);
		float fMaxPosX = fMyPosX + (fRange / 2f);
		foreach(GameObject item in m_M_OnScreen)
		{
			if(item.tag == "EnemyCastle")
				continue;

			ActorInfo pConAct = item.GetComponent<ActorInfo>();
			if(pConAct == null)
				continue;
			
			if(item.transform.localPosition.x < fMinPosX)
				continue;
			
			if(item.transform.localPosition.x > fMaxPosX)
				continue;
			
			if(pConAct.GetHP() >= pConAct.GetMAXHP())
				continue;

			// Here the largest local x wins, which is the monster furthest back on the enemy side.
			if(pGObj)
			{
				if(pGObj.transform.localPosition.x < item.transform.localPosition.x)
				{
					pGObj = item;
					continue;
				}
			}
			
			if(!pGObj)
				pGObj = item;
		}
		return pGObj;
	}
	
	/// <summary>
	/// Damages every monster whose world x lies in [fStartX, fEndX]. These bounds use world
	/// position, while the range-count and heal queries use local position.
	/// </summary>
	public void AtkMRange(int iAtkerID, string StrAtker, int iSkillID, float fStartX, float fEndX, float fAtkValue)
	{
		bool bHit;
		foreach(GameObject item in m_M_OnScreen)
		{
			bHit = false;
			if(item.transform.position.x < fStartX)
				continue;
			
			if(item.transform.position.x > fEndX)
				continue;
			
			// The castle always takes the hit with the skill's hit effect. Any other unit is hit
			// only if the skill can strike its layer, flying or ground, as reported by DBFData.
			switch(item.tag)
			{
			case "EnemyCastle":
				item.GetComponent<MAI_Castle>().HitMe(fAtkValue, DBFData.m_DBFSkill.GetHitSfx(iSkillID));
				break;
			default:
				if(item.GetComponent<ActorInfo>().GetIsFly() && DBFData.m_DBFSkill.GetAtkFly(iSkillID))
					bHit = true;
				if(!item.GetComponent<ActorInfo>().GetIsFly() && DBFData.m_DBFSkill.GetAtkGround(iSkillID))
					bHit = true;
				if(bHit)
					item.GetComponent<ActorInfo>().HitMe(fAtkValue, iSkillID, iAtkerID, StrAtker);
				break;
			}
		}
	}
	
	/// <summary>
	/// This mirrors AtkMRange for the player side, where MyCastle uses AI_Castle instead of
	/// MAI_Castle.
	/// </summary>
	public void AtkSRange(int iAtkerID, string StrAtker, int iSkillID, float fStartX, float fEndX, float fAtkValue)
	{
		bool bHit;
		foreach(GameObject item in m_S_OnScreen)
		{
			bHit = false;
			if(item.transform.position.x < fStartX)
				continue;
			
			if(item.transform.position.x > fEndX)
				continue;
			
			switch(item.tag)
			{
			case "MyCastle":
				item.GetComponent<AI_Castle>().HitMe(fAtkValue, DBFData.m_DBFSkill.GetHitSfx(iSkillID));
				break;
			default:
				if(item.GetComponent<ActorInfo>().GetIsFly() && DBFData.m_DBFSkill.GetAtkFly(iSkillID))
					bHit = true;
				if(!item.GetComponent<ActorInfo>().GetIsFly() && DBFData.m_DBFSkill.GetAtkGround(iSkillID))
					bHit = true;
				if(bHit)
					item.GetComponent<ActorInfo>().HitMe(fAtkValue, iSkillID, iAtkerID, StrAtker);
				break;
			}
		}
	}
	
	
	//找對象
	public void AddMonserObj(GameObject ObjItem)
	{
		// Destroyed or null objects are ignored, so they never enter the list that the targeting
		// queries scan.
		if(!ObjItem)
			return;
		m_M_OnScreen.Add(ObjItem);
	}
	
	public void DelMonserObj(GameObject ObjItem)
	{
		if(!ObjItem)
			return;
		m_M_OnScreen.Remove(ObjItem);
	}
	
	/// <summary>
	/// Only entries that carry an ActorInfo talk, so the castle is passed over.
	/// </summary>
	public void MonserAllTalk(string pStr, float fTime)
	{
		for(int idx = 0; idx < m_M_OnScreen.Count; idx++)
		{
			if(m_M_OnScreen[idx].GetComponent<ActorInfo>())
				m_M_OnScreen[idx].GetComponent<ActorInfo>().Talk(pStr, fTime);
		}
	}
	
	
	//士兵的
	public void AddSoldierObj(GameObject ObjItem)
	{
		if(!ObjItem)
			return;
		m_S_OnScreen.Add(ObjItem);
	}
	
	public void DelSoldierObj(GameObject ObjItem)
	{
		if(!ObjItem)
			return;
		m_S_OnScreen.Remove(ObjItem);
	}
	
	public void SoldierAllTalk(string pStr, float fTime)
	{
		for(int idx = 0; idx < m_S_OnScreen.Count; idx++)
		{
			if(m_S_OnScreen[idx].GetComponent<ActorInfo>())
				m_S_OnScreen[idx].GetComponent<ActorInfo>().Talk(pStr, fTime);
		}
	}

	public GameObject GetMyCastle(){
		return MyCastle;
	}
	
	public GameObject GetEnemyCastle(){
		return EnemyCastle;
	}
	
	/// <summary>
	/// Leaders are only ever replaced by objects further ahead, and the existing ones are never
	/// cleared here. A destroyed leader tests false, though, and is replaced by the next object
	/// scanned.
	/// </summary>
	public void Find_S_Leader()
	{
		foreach(GameObject item in m_S_OnScreen)
		{
			if(item.tag == "MyCastle")
			{
				// The castle can become both the ground and the flying leader, with a 0.5 head
				// start. For example, a castle at -2.2 beats a soldier leader at -1.8, because
				// -1.7 > -1.8.
				if(!S_F_Leader)
					S_F_Leader = item;
				if((item.transform.localPosition.x+0.5f) > S_F_Leader.transform.localPosition.x)
					S_F_Leader = item;
				if(!S_G_Leader)
					S_G_Leader = item;
				if((item.transform.localPosition.x+0.5f) > S_G_Leader.transform.localPosition.x)
					S_G_Leader = item;
			}
			
			else if(item.GetComponent<ActorInfo>().GetIsFly())
			{
				if(!S_F_Leader)
					S_F_Leader = item;
				else if(item.transform.localPosition.x > S_F_Leader.transform.localPosition.x)
					S_F_Leader = item;
			}
			else
			{
				if(!S_G_Leader)
					S_G_Leader = item;
				if(item.transform.localPosition.x > S_G_Leader.transform.localPosition.x)
					S_G_Leader = item;
			}
		}
	}
	
	/// <summary>
	/// This mirrors Find_S_Leader toward smaller x. Null entries are skipped, and the enemy castle
	/// is treated as 0.5 further forward, meaning lower x.
	/// </summary>
	public void Find_M_Leader()
	{
		foreach(GameObject item in m_M_OnScreen)
		{
			if(item == null){
			}
			else if(item.tag == "EnemyCastle")
			{
				if(!M_F_Leader)
					M_F_Leader = item;
				if((item.transform.localPosition.x-0.5f) < M_F_Leader.transform.localPosition.x)
					M_F_Leader = item;
				if(!M_G_Leader)
					M_G_Leader = item;
				if((item.transform.localPosition.x -0.5f) < M_G_Leader.transform.localPosition.x )
					M_G_Leader = item;
			}
			else if(item.GetComponent<ActorInfo>().GetIsFly())
			{
				if(!M_F_Leader)
					M_F_Leader = item;
				if(item.transform.localPosition.x < M_F_Leader.transform.localPosition.x)
					M_F_Leader = item;
			}
			else
			{
				if(!M_G_Leader)
					M_G_Leader = item;
				if(item.transform.localPosition.x < M_G_Leader.transform.localPosition.x)
					M_G_Leader = item;
			}
		}
	}
	
	
	
	/// <summary>
	/// Castle positions are local to this object, so they move with it.
	/// </summary>
	private void CreateCastle()
	{
		//建立我方王城
		Vector3 vCastlePosition = new Vector3(-2.2f, -0.1f, 0.3f);
		MyCastle = Instantiate(Resources.Load("Scene/Prefab_Castle/MyCas_001"),
		                                           transform.position, transform.rotation) as GameObject;
		MyCastle.transform.parent		= gameObject.transform;
		MyCastle.tag 					= "MyCastle";
		MyCastle.transform.localPosition= vCastlePosition;
		// In Challenge difficulty, when the stage sets m_C_bHp, the player's castle gets 1 HP.
		// Otherwise ValueTool supplies the value.
		if(MainData.pDifficulty == eStageDifficulty.Challage && StaticPoint.pStageData.m_C_bHp == true)
			MyCastle.GetComponent<AI_Castle>().fHP = 1f;
		else
			MyCastle.GetComponent<AI_Castle>().fHP = ValueTool.GetCastleHP();
		
		m_S_OnScreen.Add(MyCastle);


		// The enemy castle sits m_fCastleDis beyond the player's castle. For example, m_fCastleDis
		// 10 places it at local x 7.8.
		vCastlePosition  = new Vector3(StaticPoint.pStageData.m_fCastleDis - 2.2f, -0.1f, 0.3f);
		EnemyCastle 	= Instantiate(Resources.Load("Scene/Prefab_Castle/ECas_001"),
		                                           transform.position, transform.rotation) as GameObject;
		EnemyCastle.transform.parent		= gameObject.transform;
		EnemyCastle.tag 					= "EnemyCastle";
		EnemyCastle.transform.localPosition = vCastlePosition;
		EnemyCastle.GetComponent<tk2dSprite>().SetSprite(DBFData.m_DBFStage.GetCastleName(MainData.iNowStageID));
		EnemyCastle.GetComponent<MAI_Castle>().fHP = StaticPoint.pStageData.m_iCastleHP;
		m_M_OnScreen.Add(EnemyCastle);


		//特殊副本
		if(StaticPoint.pStageData.m_iMod == (int)eStageMod.Occupied){
			// With m_fCastleDis 10, the Occupied tower lands at x 3.9. The tower is not added to
			// either on-screen list, so attacks and target searches never return it.
			vCastlePosition  				= new Vector3(StaticPoint.pStageData.m_fCastleDis/2 - 1.1f, -0.1f, 0.3f);
			DefTower 						= Instantiate(Resources.Load("Scene/Prefab_Castle/Occupied_001"),
			                                        transform.position, transform.rotation) as GameObject;
			DefTower.transform.parent		= gameObject.transform;
			DefTower.transform.localPosition= vCastlePosition;
		}
	}
	
	/// <summary>
	/// The escort appears 3.5 s after StartNew, starting at the player's castle. It is registered
	/// as a soldier so that enemies target it.
	/// </summary>
	IEnumerator IE_CreateEscort()
	{
		yield return new WaitForSeconds(3.5f);
		Escort = StaticPoint.pObjCreater.CreateEscort(MyCastle.transform.localPosition);
		EscortPoint = StaticPoint.pObjCreater.CreateEscortPoint();
		StaticPoint.pObjData.AddSoldierObj(Escort);
	}
	
	/// <summary>
	/// Each pass waits the current wave's delay, then starts its spawn coroutine, so waves can
	/// overlap when one outlasts the next delay.
	/// </summary>
	IEnumerator EnemyAttack()
	{
		while(MainData.bIsGameRun)
		{
			yield return new WaitForSeconds(StaticPoint.pStageData.StageWave[iNextWave].m_fTime);
			
			StartCoroutine(SetEnemy(iNextWave));

			iNextWave ++;
			// Past the last wave, the loop resumes at m_iWave. For example, with Count 5 and
			// m_iWave 3, the order is 1, 2, 3, 4, 5, 3, 4, 5 and so on.
			if(iNextWave > StaticPoint.pStageData.StageWave.Count)
				iNextWave = StaticPoint.pStageData.m_iWave;
			
			//客制化警報
			if(StaticPoint.pStageData.m_iMod == (int)eStageMod.HeroTarget || StaticPoint.pStageData.m_iMod == (int)eStageMod.KillTarget)
			{
				// The wave that was just selected is checked here, so the warning comes before its
				// delay starts. One warning is created per matching entry.
				for(int i = 0; i < StaticPoint.pStageData.StageWave[iNextWave].m_MonsterID.Count; i++)
				{
					if(StaticPoint.pStageData.StageWave[iNextWave].m_MonsterID[i] == StaticPoint.pStageData.m_iModValue)
					{
						StaticPoint.pEndShow.CreateWarning();
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Spawns one monster every 1.2 s. An ID with no actor data spawns nothing but still takes its
	/// 1.2 s slot.
	/// </summary>
	IEnumerator SetEnemy(int iNowUseWaveID)
	{
		foreach(int iMonsterID in StaticPoint.pStageData.StageWave[iNowUseWaveID].m_MonsterID)
		{
			// An ID of 0 ends the wave's list early, and so does the game stopping.
			if(iMonsterID == 0 || !MainData.bIsGameRun)
				break;
			
			if(StaticPoint.pActor.GetActor(iMonsterID) != null)
			{
				GameObject item = StaticPoint.pObjCreater.CreateMonster(iMonsterID);
				MAI_Normal tempAICom = item.GetComponent<MAI_Normal>();
				if (tempAICom != null)
					tempAICom.InitData(iMonsterID, StaticPoint.pStageData.StageWave[iNowUseWaveID].m_iLv);
				
				if(StaticPoint.pStageData.m_iMod == (int)eStageMod.KillTarget || StaticPoint.pStageData.m_iMod == (int)eStageMod.HeroTarget)
				{
					if(StaticPoint.pStageData.m_iModValue == iMonsterID)
					{
						StaticPoint.pHelfControl.StartMonsterShow(iMonsterID, DBFData.m_DBFStage.GetShowTalkID(MainData.iNowStageID));			//剪頭髮的首領出場
						item.AddComponent<Mod_Target>().InitData();
					}
				}
				
				// The monster is registered only after setup, so it joins targeting already
				// carrying its Mod_Target marker.
				AddMonserObj(item);
			}
			yield return new WaitForSeconds(1.2f);
		}
	}	
}
