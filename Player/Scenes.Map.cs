// The map part: the stage map with its 50 stage buttons and activity marks, the stage info panel,
// the army list rows, the army panel's buttons and the friend rows, as their prefabs held them.
using UnityEngine;

public static partial class Scenes
{
	static partial void RegisterMap()
	{
		Host.RegisterPrefab("Ui/Prefab/Main/P_Map", SetMap, typeof(P_Map));
		Host.RegisterPrefab("Ui/Prefab/S_ActMapExp", go => go.GetComponent<UISprite>().spriteName = "ui_map_act_exp", typeof(UISprite));
		Host.RegisterPrefab("Ui/Prefab/S_ActMapMoney", go => go.GetComponent<UISprite>().spriteName = "ui_map_act_money", typeof(UISprite));
		Host.RegisterPrefab("Ui/Prefab/P_StageInfo", SetStageInfo, typeof(P_StageInfo));
		Host.RegisterPrefab("Ui/Prefab/HeroGroup", SetHeroGroup, typeof(G_ArmyList));
		Host.RegisterPrefab("Ui/Prefab/G_Friend", go => go.GetComponent<G_Friend>().Btn_Send = Child(go, "Btn_Send", typeof(UIButton), typeof(Btn_Friend)), typeof(G_Friend));
		Host.RegisterPrefab("Ui/Prefab/G_ToBattle", typeof(Btn_ToBattle));
	}

	/// <summary>
	/// The map prefab holds one UI_BtnStage a stage, iStageID 1..50, labelled with its number,
	/// with a friend frame and three star sprites (hidden until the stage's record shows them).
	/// </summary>
	static void SetMap(GameObject go)
	{
		P_Map pMap = go.GetComponent<P_Map>();
		for (int i = 0; i < pMap.pBtnStage.Length; i++)
		{
			GameObject pBtn = Child(go, string.Format("Stage{0:00}", i + 1), typeof(UI_BtnStage));
			UI_BtnStage pStage = pBtn.GetComponent<UI_BtnStage>();
			pStage.iStageID = i + 1;
			pStage.Lb_Stage.text = string.Format("{0:00}", i + 1);
			pStage.S_BgFB.spriteName = "ui_map_fb";
			foreach (GameObject pStar in pStage.pStar)
			{
				pStar.AddComponent<UISprite>().spriteName = "ui_map_star";
				pStar.SetActive(false);
			}
			pMap.pBtnStage[i] = pBtn;
		}
	}

	/// <summary>
	/// The fight button; the difficulty tabs; under the rules frame the challenge limits and the
	/// iron army (each slot an icon and a level).
	/// </summary>
	static void SetStageInfo(GameObject go)
	{
		P_StageInfo pInfo = go.GetComponent<P_StageInfo>();
		pInfo.Btn_ToBattle = Child(go, "Btn_ToBattle", typeof(UIButton), typeof(UI_BtnStartFight)).GetComponent<UIButton>();
		pInfo.Lb_BtnTitle = Child(pInfo.Btn_ToBattle.gameObject, "Lb_BtnTitle", typeof(UILabel)).GetComponent<UILabel>();
		pInfo.pStageMod = Child(go, "pStageMod", typeof(G_StageInfoMod)).GetComponent<G_StageInfoMod>();
		for (int i = 0; i < 3; i++)
		{
			GameObject pTab = Child(pInfo.pStageMod.gameObject, "Btn_Mod" + i, typeof(UIButton), typeof(UI_BtnStageMod));
			pTab.GetComponent<UI_BtnStageMod>().eMod = (eStageDifficulty)i;
			pInfo.pStageMod.pMod[i] = pTab.GetComponent<UIButton>();
			pInfo.pStageMod.pModBg[i] = Child(pTab, "pModBg", typeof(UISprite)).GetComponent<UISprite>();
		}
		pInfo.Obj_Condition = Child(go, "Obj_Condition");
		pInfo.Lb_ConditionTitle = Child(pInfo.Obj_Condition, "Lb_ConditionTitle", typeof(UILabel)).GetComponent<UILabel>();
		pInfo.Obj_SChallage = Child(pInfo.Obj_Condition, "Obj_SChallage");
		pInfo.Obj_C_Time = Child(pInfo.Obj_SChallage, "Obj_C_Time");
		pInfo.Obj_C_Blood = Child(pInfo.Obj_SChallage, "Obj_C_Blood");
		pInfo.Obj_C_MaxMoney = Child(pInfo.Obj_SChallage, "Obj_C_MaxMoney");
		pInfo.Obj_SIron = Child(pInfo.Obj_Condition, "Obj_SIron");
		for (int i = 0; i < 6; i++)
		{
			pInfo.Obj_IronSoldier[i] = Child(pInfo.Obj_SIron, "Obj_IronSoldier" + i);
			pInfo.S_IronSoldier[i] = Child(pInfo.Obj_IronSoldier[i], "S_IronSoldier", typeof(UISprite)).GetComponent<UISprite>();
		}
	}

	/// <summary>
	/// An army list row: the food and cost groups hold their labels; the select, guard and attack
	/// buttons.
	/// </summary>
	static void SetHeroGroup(GameObject go)
	{
		G_ArmyList pRow = go.GetComponent<G_ArmyList>();
		pRow.Obj_FoodGroup = Child(go, "Obj_FoodGroup");
		pRow.pLbFood = Child(pRow.Obj_FoodGroup, "pLbFood", typeof(UILabel)).GetComponent<UILabel>();
		pRow.pLbFoodValue = Child(pRow.Obj_FoodGroup, "pLbFoodValue", typeof(UILabel)).GetComponent<UILabel>();
		pRow.Obj_CostGroup = Child(go, "Obj_CostGroup");
		pRow.pLbCost = Child(pRow.Obj_CostGroup, "pLbCost", typeof(UILabel)).GetComponent<UILabel>();
		pRow.pLbCostValue = Child(pRow.Obj_CostGroup, "pLbCostValue", typeof(UILabel)).GetComponent<UILabel>();
		pRow.Obj_BtnStatu = Child(go, "Obj_BtnStatu", typeof(UI_BtnArmyListCheck));
		pRow.Obj_BtnGuard = Child(go, "Obj_BtnGuard", typeof(UI_BtnSetGuard));
		pRow.Obj_BtnAtkHero = Child(go, "Obj_BtnAtkHero", typeof(UI_BtnSetToWar));
	}
}
