/*
 * Runs a horizontal carousel of 19 talent icons under GroupSkill: 11 soldier talents, then 8
 * castle talents, spaced 110 units apart. While bIsUpdate is set, Update hides icons outside a
 * world-x window and scales and fades the rest by their distance from the centre. 0.25 s after
 * release, UpdateCenter snaps to the nearest icon, and RefreshInfo has the talent page build that
 * icon's detail.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_ScrollSkillList : MonoBehaviour {
	public GameObject GroupSkill;
	public bool bIsUpdate;
	int iTotal;
	int iNowIndex;
	/// <summary>
	/// Keys are eSkillList values cast from 1 to 19. Add throws on a duplicate key, so
	/// AddTelentIcon needs DelTelentIcon in between repeat calls.
	/// </summary>
	Dictionary<eSkillList,GameObject> Obj_SkillIcon =new Dictionary<eSkillList, GameObject>();

	/// <summary>
	/// These limits compare world positions, not local ones.
	/// </summary>
	float MAX_Left=-1.23f;
	float MAX_Center = -0.1f;
	float MAX_Right=1.13f;

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		if(!bIsUpdate)
			return;

		foreach (KeyValuePair<eSkillList,GameObject> Temp in Obj_SkillIcon ) 
		{
			if(Temp.Value.transform.position.x< MAX_Left || Temp.Value.transform.position.x >MAX_Right)
			{
				Temp.Value.SetActive(false);
			}else{
				Temp.Value.SetActive(true);
				// Scale is 1 at the centre and drops with distance divided by 1.5; an icon at x
				// 0.65 is 0.75 away, giving 0.5. The same value sets the alpha.
				float fScale = (1-Mathf.Abs(Temp.Value.transform.position.x-MAX_Center)/1.5f);

				Temp.Value.transform.localScale = new Vector3(fScale,fScale,1);
				if(Temp.Value.GetComponent<G_SoldierIcon>())
					Temp.Value.GetComponent<G_SoldierIcon>().SetMyAlpha(fScale);
				else if(Temp.Value.GetComponent<G_CastleSkillIcon>())
					Temp.Value.GetComponent<G_CastleSkillIcon>().SetMyAlpha(fScale);
			}
		}

	}
	void OnPress(bool pressed) {
		if(!pressed)
			StartCoroutine(WaitForUpdate()); 
	}
	public bool AddTelentIcon()
	{
		iTotal=0;
		for(int iTalent = 1; iTalent <=11; iTalent++)
		{
			eSkillList id=(eSkillList)iTalent;
			Obj_SkillIcon.Add(id,StaticPoint.pUITool.CreateUI(GroupSkill,"Ui/Prefab/Btn_Soldier"));
			// Icon n sits at local x 110 × (n - 1), so icon 1 is at 0 and icon 19 at 1980.
			Obj_SkillIcon[id].transform.localPosition = new Vector3((110)*(iTalent-1),0,0);
			Obj_SkillIcon[id].transform.localScale = new Vector3(0.3f,0.3f,1);
			// With the collider off, presses reach the carousel instead of the icon button.
			Obj_SkillIcon[id].collider.enabled =false;
			Obj_SkillIcon[id].GetComponent<G_SoldierIcon>().RefreshNormal(iTalent);
			Obj_SkillIcon[id].GetComponent<UIButton>().disabledColor =Color.white;
			Obj_SkillIcon[id].GetComponent<G_SoldierIcon>().SoldierMoney.SetActive(false);
			Obj_SkillIcon[id].GetComponent<G_SoldierIcon>().ObjFood.SetActive(false);
			Obj_SkillIcon[id].GetComponent<G_SoldierIcon>().ObjLock.SetActive(false);
			Debug.Log("Telent:"+PlayerData.GetS_Telent(iTalent));
			// The lock shows when the soldier talent level is 0 or below.
			if(PlayerData.GetS_Telent(iTalent)<=0){
				Obj_SkillIcon[id].GetComponent<G_SoldierIcon>().ObjLock.SetActive(true);
			}else{
				Obj_SkillIcon[id].GetComponent<G_SoldierIcon>().ObjLock.SetActive(false);
			}
			iTotal++;
		}


		for(int iTalent = 12; iTalent <=19; iTalent++)
		{
			eSkillList id=(eSkillList)iTalent;
			Obj_SkillIcon.Add(id,StaticPoint.pUITool.CreateUI(GroupSkill,"Ui/Prefab/CastleIcon"));
			// Castle icons continue the same spacing; their icon numbers run from 1 to 8.
			Obj_SkillIcon[id].transform.localPosition = new Vector3((110)*(iTalent-1),0,0);
			Obj_SkillIcon[id].transform.localScale = new Vector3(0.3f,0.3f,1);
			Obj_SkillIcon[id].GetComponent<G_CastleSkillIcon>().SetIcon(iTalent-12+1);
			Debug.Log("Telent:"+PlayerData.GetC_Telent(iTalent));
			iTotal++;
		}

		// Snaps to the current position once all icons exist, and shows that icon's detail.
		UpdateCenter();

		return true;
	}
	public void DelTelentIcon()
	{
		iTotal=0;
		foreach (KeyValuePair<eSkillList,GameObject> Temp in Obj_SkillIcon ) {
			Object.Destroy(Temp.Value);
		}
		Obj_SkillIcon.Clear();
		// Unloading after Destroy frees the assets the removed icons used.
		Resources.UnloadUnusedAssets();
	}

	IEnumerator WaitForUpdate()
	{
		yield return new WaitForSeconds(0.25f);
		UpdateCenter();
	}
	void UpdateCenter()
	{
		// For example, a group x of -340 gives -3.09, rounded to -3, so index 3 and a target x of
		// -330. A positive x clamps to index 0, and anything past the last icon clamps to iTotal -
		// 1.
		int iGap = Mathf.RoundToInt(GroupSkill.transform.localPosition.x/110);
		iNowIndex = Mathf.Abs(iGap);

		if(iGap > 0)
		{
			iNowIndex =0;
		}
		else if(iNowIndex > iTotal-1)
		{
			iNowIndex =iTotal-1;
		}

		SpringPosition.Begin(GroupSkill, new Vector3((iNowIndex)*-110,0,0), 10f);

		RefreshInfo();
	}
	public void RefreshAll()
	{
		RefreshInfo();
		RefreshScroll();
	}

	void RefreshInfo()
	{
		// Indices 0–10 build soldier detail (type 1) and 11–18 castle detail (type 2); both pass
		// index + 1, so the talent ids run from 1 to 19.
		if(iNowIndex >= 0 && iNowIndex < 11)
		{
			UIControl.pTelent.CreateSkill(1,iNowIndex+1);	
		}else if(iNowIndex >= 11 && iNowIndex < 19)
		{
			UIControl.pTelent.CreateSkill(2,iNowIndex+1);
		}
	}

	void RefreshScroll()
	{
		// Only the soldier icons are updated. Their entries must exist, because the dictionary
		// indexer throws on a missing key.
		for(int iTelent = 1; iTelent <= 11; iTelent++)
		{
			eSkillList id=(eSkillList)iTelent;
			Obj_SkillIcon[id].GetComponent<G_SoldierIcon>().RefreshNormal(iTelent);
			Obj_SkillIcon[id].GetComponent<G_SoldierIcon>().SoldierMoney.SetActive(false);
			Obj_SkillIcon[id].GetComponent<G_SoldierIcon>().ObjFood.SetActive(false);
			Debug.Log("Telent:"+PlayerData.GetS_Telent(iTelent));
			if(PlayerData.GetS_Telent(iTelent)<=0){
				Obj_SkillIcon[id].GetComponent<G_SoldierIcon>().ObjLock.SetActive(true);
			}else{
				Obj_SkillIcon[id].GetComponent<G_SoldierIcon>().ObjLock.SetActive(false);
			}
		}
	}
}
