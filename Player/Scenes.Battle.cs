// The battle's prefabs: the units, the castles, the effects library and the HUD pieces the battle
// scene makes, with what their prefabs held.
using System;
using UnityEngine;

public static partial class Scenes
{
	static partial void RegisterBattle()
	{
		Host.RegisterPrefab("Soldier/Prefab/PF_C*", SetSoldier, typeof(ActorInfo), typeof(Sys_Buff));
		Host.RegisterPrefab("Monster/Prefab/PF_M*", typeof(ActorInfo), typeof(Sys_Buff), typeof(MAI_Normal));
		Host.RegisterPrefab("Hero/Prefab/PF_H*", typeof(ActorInfo), typeof(Sys_Buff), typeof(AI_HeroNormal));
		Host.RegisterPrefab("Scene/Prefab_Castle/MyCas_001", typeof(AI_Castle), typeof(AI_Skill));
		Host.RegisterPrefab("Scene/Prefab_Castle/ECas_001", typeof(MAI_Castle));
		Host.RegisterPrefab("Scene/Prefab_Castle/Occupied_001", typeof(MAI_DefTower));
		Host.RegisterPrefab("Monster/Prefab/EnemyDie", typeof(GhostControl));
		Host.RegisterPrefab("Soldier/Prefab/ArmyDie", typeof(GhostControl));
		Host.RegisterBundleAssets("Sfx", Array.ConvertAll(new int[] { 3, 4, 10, 11, 12, 13, 15, 20, 21, 22, 23, 28, 35, 57, 65 }, i => string.Format("SpriteAnimation_e_{0:000}", i)));
		Host.RegisterPrefab("Ui/Prefab/Btn_Soldier", typeof(G_SoldierIcon), typeof(UIButton));
		Host.RegisterPrefab("Ui/Prefab/Btn_WatList", typeof(UI_CancelSoldier));
		Host.RegisterPrefab("Ui/Prefab/G_HeroTalk", typeof(G_HelfTalk));
		Host.RegisterPrefab("Ui/Prefab/G_MonsterTalk", typeof(G_HelfTalk));
		Host.RegisterPrefab("Ui/Prefab/P_Double", SetDouble, typeof(P_Double));
		Host.RegisterPrefab("Ui/Prefab/P_FightSetting", SetFightSetting, typeof(P_FightSetting), typeof(UIPanel));
		Host.RegisterPrefab("Ui/Prefab/G_Lose", SetLose, typeof(G_Lose));
		Host.RegisterPrefab("Ui/Prefab/P_StageScore", SetStageScore, typeof(P_StageScore));
		Host.RegisterPrefab("Ui/Prefab/P_GetSoldier", SetGetSoldier, typeof(P_GetSoldier));
	}

	/// <summary>
	/// The HUD's attack button (it is the cooldown's button too) and the clear-queue button.
	/// </summary>
	static void SetManerger(GameObject go)
	{
		GameObject pAttack = Child(go, "Btn_Attack", typeof(UI_BtnAttack), typeof(UIImageButton));
		UIImageButton pButton = pAttack.GetComponent<UIImageButton>();
		pAttack.GetComponent<UI_BtnAttack>().cAtkBtn = pButton;
		go.GetComponent<UI_Manerger>().pAtkBtn = pButton;
		go.GetComponent<UI_Manerger>().ObjAttack = pAttack;
		go.GetComponent<UI_Manerger>().ObjClear = Child(go, "Btn_Clear", typeof(UI_BtnClear), typeof(UIButton));
	}

	/// <summary>
	/// The battle items 11 to 17 (castle HP, food full, food speed, attack, attack speed, move
	/// speed, hero rage), one button each in the list the item button opens.
	/// </summary>
	static void SetItem(GameObject go)
	{
		P_Item pItem = go.GetComponent<P_Item>();
		pItem.pG_Item = Child(go, "pG_Item", typeof(UIGrid));
		pItem.pG_ItemIcon = Child(go, "pG_ItemIcon", typeof(S_ItemBuff));
		Btn_ItemControl pControl = Child(go, "pItemConrtol", typeof(Btn_ItemControl)).GetComponent<Btn_ItemControl>();
		pItem.pItemConrtol = pControl;
		pControl.pG_Item = pItem.pG_Item;
		pControl.pItemGrid = pItem.pG_Item.GetComponent<UIGrid>();
		for (int i = 0; i < pControl.pObjItem.Length; i++)
		{
			pControl.pObjItem[i] = Child(pItem.pG_Item, "Btn_Item" + (11 + i), typeof(Btn_UseItem), typeof(UIButton));
			pControl.pObjItem[i].GetComponent<Btn_UseItem>().iItemID = 11 + i;
		}
	}

	/// <summary>
	/// The offer's two buttons sit in the offer and close it, with the one dark backdrop.
	/// </summary>
	static void SetDouble(GameObject go)
	{
		GameObject pBlack = Child(go, "Black");
		GameObject pDouble = Child(go, "pDouble", typeof(G_Double));
		go.GetComponent<P_Double>().pDouble = pDouble;
		pDouble.GetComponent<G_Double>().Black = pBlack;
		Btn_UseDouble pUse = Child(pDouble, "Btn_UseDouble", typeof(Btn_UseDouble), typeof(UIButton)).GetComponent<Btn_UseDouble>();
		pUse.iItemID = 22;
		pUse.Black = pBlack;
		Child(pDouble, "Btn_CloseDouble", typeof(Btn_CloseDouble), typeof(UIButton)).GetComponent<Btn_CloseDouble>().Black = pBlack;
	}

	/// <summary>
	/// The pause panel's buttons; restart and give up close the panel, resume closes it too.
	/// </summary>
	static void SetFightSetting(GameObject go)
	{
		Closes(Child(go, "Btn_ResumeGame", typeof(Btn_ResumeGame), typeof(UIButton)), go);
		Child(go, "Btn_RestartGame", typeof(Btn_RestartGame), typeof(UIButton)).GetComponent<Btn_RestartGame>().PanelSetting = go;
		Child(go, "Btn_QuickExit", typeof(Btn_QuickExit), typeof(UIButton));
		Child(go, "Btn_EndGame", typeof(UI_BtnEndGame), typeof(UIButton)).GetComponent<UI_BtnEndGame>().PanelSetting = go;
	}

	/// <summary>
	/// The lose screen's buttons: play again or back to the map.
	/// </summary>
	static void SetLose(GameObject go)
	{
		GameObject pGroup = Child(go, "pG_Btn");
		go.GetComponent<G_Lose>().pG_Btn = pGroup;
		Child(pGroup, "Btn_RestartGame", typeof(Btn_RestartGame), typeof(UIButton));
		Child(pGroup, "Btn_ReturnMap", typeof(UI_BtnReturnMap), typeof(UIButton));
	}

	/// <summary>
	/// The score board's rank view, which the board switch opens.
	/// </summary>
	static void SetStageScore(GameObject go)
	{
		G_EndScore pEndScore = Child(go, "pEndScore", typeof(G_EndScore)).GetComponent<G_EndScore>();
		go.GetComponent<P_StageScore>().pEndScore = pEndScore;
		pEndScore.pObjRank = Child(pEndScore.gameObject, "pObjRank", typeof(G_StageRank));
	}

	/// <summary>
	/// The new-soldier popup: both its answers close it.
	/// </summary>
	static void SetGetSoldier(GameObject go)
	{
		G_GetSoldier pGet = Child(go, "pG_GetSoldier", typeof(G_GetSoldier)).GetComponent<G_GetSoldier>();
		go.GetComponent<P_GetSoldier>().pG_GetSoldier = pGet;
		GameObject pYes = Closes(Child(pGet.gameObject, "Btn_Yes", typeof(UIButton)), go);
		GameObject pNo = Closes(Child(pGet.gameObject, "Btn_No", typeof(UIButton)), go);
		pGet.pLbYes = Child(pYes, "pLbYes", typeof(UILabel)).GetComponent<UILabel>();
		pGet.pLbNo = Child(pNo, "pLbNo", typeof(UILabel)).GetComponent<UILabel>();
	}

	/// <summary>
	/// Soldiers 5 and 105 heal, 20 is the escorted fortress; the rest fight.
	/// </summary>
	static void SetSoldier(GameObject go)
	{
		int iID = int.Parse(go.name.Substring(4, 3));
		if (iID == 5 || iID == 105)
			go.AddComponent<AI_Healer>();
		else if (iID == GameDefine.iEscort)
			go.AddComponent<AI_Escort>();
		else
			go.AddComponent<AI_Normal>();
	}
}
