/*
 * Holds global static references so pages, systems and tips can reach each other without scene
 * lookups. Apart from pTip, this class creates nothing, so each field stays null until something
 * assigns it, and the callers shown here test a field before using it.
 */
using UnityEngine;

public class StaticPoint
{
    public static Setting pSet;
    public static Teach pTeach; //新手教學

	public static Data_Main pDataMain;
	public static Data_Stage pStageData;

    public static Data_Actor pActor;
    public static Data_Activity pActivity;

    public static UI_Manerger pUI_Manerger;
//-------------------page-----------------------------------
    public static P_InputCode pInputCode = null;
    public static P_StageScore pStageScore = null;
    public static P_Loading pLoading = null;
    public static P_EndShow pEndShow;
    public static P_HelfConrtol pHelfControl;
    public static P_Item pItem;

    public static G_BtnSoldier pBtnSoldier;
    public static G_BtnWarList pBtnWarList;

    public static P_Setting pSetting;
    public static P_PlayerInfo pPlayerInfo;
    public static P_Login pLogin;
    public static P_Main  pMain;
    public static P_Map pMap;
    public static P_Gift pGift;
    public static P_Invite pInvite;
    public static P_CheckIncrease pCheckIncrease;
    public static P_DrawCard pDrawCard;
    public static P_GetSoldier pGetSoldier;
    public static P_Social pSocial;
    public static P_StageInfo pStageInfo;
    public static P_HeroInfo pHeroInfo;
    public static P_ArmyList pArmyList;
//-------------------system-----------------------------------
    public static MainSystem pSysMain;
    public static ObjData pObjData;
    public static ObjCreater pObjCreater;
    public static Sys_FB pFB;
    public static Sys_SoldierCreater pSoldierCreater;
    public static Sys_FoodControl pFoodCtrl;
    public static Object Obj_EnemyDie;
    public static Object Obj_ArmyDie;
    public static Object Obj_Talk;
    public static Object Obj_CastleSkill;
    /// <summary>
    /// pTip is built eagerly, so tip calls through it work even before any scene object registers.
    /// </summary>
    public static Sys_Tip pTip = new Sys_Tip();
	public static UITool pUITool = null;
#region 更新訊息
    /// <summary>
    /// Base path for downloadable bundles; P_OpenAnime appends the story bundle name to it.
    /// </summary>
    public readonly static string PathURL = "http://patch.example/Android/v112/";
    /// <summary>
    /// iStoryVer goes to LoadFromCacheOrDownload as the version, so a changed value makes the story
    /// bundle download again instead of using the cached copy.
    /// </summary>
    public static int iStoryVer;
    public static int iMapVer;
	public static int[] iSceneVer;
    public static int iMusicVer;
    /// <summary>
    /// pMusicBundle starts null until a music download is stored here.
    /// </summary>
    public static WWW pMusicBundle = null;
    public static int iMenuSoundVer;
    public static int iBattleSoundVer;
    public static int iSfxVer;
    public static Sound_Menu pSound_Menu;
    public static Sound_Battle pSound_Battle;
#endregion
}
