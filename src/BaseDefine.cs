enum eWarList
{
	ui_atlas_array_speace,
	ui_atlas_array_fight,
	ui_atlas_array_fight_1,
}


public enum eWarItemType
{
	/// <summary>
	/// Each item's ordinal is its index in per-item arrays sized by ITEM_Count.
	/// </summary>
	ITEM_CastelHPFull,
	ITEM_FoodFull,
	ITEM_FoodSpeed,
	ITEM_AtkUp,
	ITEM_AtkSpeed,
	ITEM_MoveSpeed,
	ITEM_AngryFull,
	/// <summary>
	/// Count sentinel equals the number of real items (7); keep it last when adding items.
	/// </summary>
	ITEM_Count,
};

public enum eTeach
{
	/// <summary>
	/// Tutorial steps run in declaration order, so inserting a member shifts every later ordinal.
	/// </summary>
	P_OpenAnime,				//开场动画
	P_Welcome,					//新手进场 欢迎语
	P_TeachGoal,				//新手进场 目标奖励
	P_TeachAddSoldier,			//出兵引导
	P_TipStage01,				//点击下一级
	P_Novice_02_01,				//铁炉城欢迎（战士）
	P_Novice_02_02,				//铁炉城 军事 战斗 引导
	P_Novice_02_03,				//战斗胜利 可升1级 提示
	/// <summary>
	/// Wait states pause the tutorial between prompts.
	/// </summary>
	WaitServerLvUp,				//等待服务器升级
	P_Novice_02_04,				//升至2级 引弓猎手推荐
	P_Novice_02_05,				//铁炉城内政的介绍
	P_Novice_02_06,				//出征
	WaitToStage2,				//出征开始到进度条结束
	P_TipHero,					//返回主城
	P_ToMain2,					//返回主城
	P_TeachSetHero,				//调兵引导
	P_TipToWar,					//开始战斗
	CheckNoFly,					//判断防扫荡引导
	P_WarnNoFly,				//扫荡被禁止时的提示
	P_TeachSetS,				//抢工作引导
	P_TipSToWar,				//点击开始战斗
	EndNovice					//结束引导
};
