/*
 * Runs one battle stage, from the stage-enter request to the end of the battle. Start sends the
 * request with the chosen soldier list. The public PreStartNew runs ReadyToStart, which loads the
 * scene, battle sound and effect bundles in turn. It then sets up the background, UI and objects,
 * and calls StartNew, which resets distances and run state. StartNew then either pauses for the
 * double offer or calls StartWar. FixedUpdate searches for leaders only while MainData marks the
 * game running and unpaused; GameOver clears that flag, reports the result and plays the win or
 * lose ending, and ClearData releases loaded assets and shared references.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MainSystem : MonoBehaviour 
{
    //---GameObject-------
    private GameObject pObjScene = null;
    public tk2dTiledSprite S_TSBg = null;
    //---Achievement------
    public Sys_Achievement pAchieve = new Sys_Achievement();
    //---Equip----------
    public Dictionary<eWarItemType, int> ItemBuff = new Dictionary<eWarItemType, int>();

    //---Sfx-----------
    public Dictionary<string, tk2dSpriteAnimation> Sfx = new Dictionary<string, tk2dSpriteAnimation>();
    //---ReCount-------
    private int ReCount = 0;

    void Awake() 
    {
        // The instance is registered in StaticPoint during Awake, so it is reachable before this
        // component's Start runs; ClearData sets it back to null.
        StaticPoint.pSysMain = this;
    }

	// Use this for initialization
	void Start () 
    {
        SendStartNew();
	}

    void FixedUpdate()
    {
        // GameOver clears bIsGameRun and SetPause sets bIsGamePause, so either one stops the
        // leader searches.
        if(!MainData.bIsGameRun) return;
        if(MainData.bIsGamePause) return;
        StaticPoint.pObjData.Find_S_Leader();
        StaticPoint.pObjData.Find_M_Leader();
    }

    private void SendStartNew()
    {
        StaticPoint.pLoading.OpenPage((int)eLangTip.WaitAmin);
        if (Setting.iTeach == (int)eTeach.WaitToStage2)
            MainData.iFriendGUID = 0;
        List<int> pListData = new List<int>();
        for (int i = 0; i < GameDefine.MAX_SOLDIERTOWAR; i++)
        {
            int iCardID = MainData.iSoliderID[i];
            // A card is swapped for ID plus 100 only when its talent is at least 10 and a talent
            // entry for ID plus 100 exists. For example, card 1005 with talent 12 and an entry for
            // 1105 sends 1105; otherwise 1005 is sent unchanged. Each slot adds one entry, so the
            // list always has MAX_SOLDIERTOWAR items.
            if (PlayerData.Telent.ContainsKey(iCardID) && PlayerData.Telent[iCardID]>=10 && PlayerData.Telent.ContainsKey(iCardID + 100))
            {
                pListData.Add(iCardID + 100);
            }
            else
            {
                pListData.Add(iCardID);
            }
        }

        // If Send_StageEnter returns false, only a failure tip is shown and nothing here retries.
        if (!cServer.m_ccClientNetwork.Send_StageEnter(PlayerData.iGUID, MainData.iFriendGUID, MainData.iNowStageID, (int)MainData.pDifficulty, MainData.iMyHeroID, MainData.iMyDefHeroID, MainData.iFriHeroID, pListData))
        {
            StaticPoint.pTip.TipStrID((int)eLangTip.FailServer);
        }
    }

    public void PreStartNew()
    {
        StartCoroutine(ReadyToStart());
    }

    private IEnumerator ReadyToStart()
    {
        // Each bundle load is awaited before the next, so the scene exists and Sfx is filled
        // before the background and init steps below run.
        yield return StartCoroutine(LoadScene());
        yield return StartCoroutine(LoadBattleSound());
        yield return StartCoroutine(LoadSfx());
        if (Setting.iTeach == (int)eTeach.WaitToStage2)
            MainData.iFriHeroID = 300011;
		//----Success--------------------
		if(MainData.iMyHeroID>300000)
		{
			// This is reached only for IDs above 300000, and the ID must be a key of
			// PlayerData.HeroInfo or the dictionary indexer throws.
			pAchieve.AddHCount(MainData.iMyHeroID,PlayerData.HeroInfo[MainData.iMyHeroID].m_iLevel);
            MainData.MyHero = PlayerData.HeroInfo[MainData.iMyHeroID];
        }
		if(MainData.iMyDefHeroID>300000)
			pAchieve.AddHCount(MainData.iMyDefHeroID,PlayerData.HeroInfo[MainData.iMyDefHeroID].m_iLevel);

        StaticPoint.pLoading.OpenPage(388);
        // ItemBuff is emptied before each stage's setup, so entries from an earlier stage are not
        // kept.
        ItemBuff.Clear();

        //---Bg
        string strTemp = string.Format("background_{0:00}",DBFData.m_DBFStage.GetBgID(MainData.iNowStageID));
        // The stage's background ID is zero-padded to two digits, so 3 becomes "background_03",
        // and is looked up by name in the tiled sprite's collection.
        S_TSBg.spriteId = S_TSBg.GetSpriteIdByName(strTemp);
        //---Init
        StaticPoint.pUI_Manerger.InitData();
        StaticPoint.pObjData.InitData();

        StaticPoint.pLoading.OpenPage(389);

        if(GoogleAnalytics.instance)
        {
            string StrTemp = string.Format("Stage{0:00} {1}",MainData.iNowStageID,MainData.pDifficulty);
            GoogleAnalytics.instance.LogScreen(PlayerData.iGUID,StrTemp);
        }

        //-----Resources Load-----
        StaticPoint.Obj_EnemyDie = Resources.Load("Monster/Prefab/EnemyDie");
        StaticPoint.Obj_ArmyDie  = Resources.Load("Soldier/Prefab/ArmyDie");
        StaticPoint.Obj_Talk     = Resources.Load("Sfx/Prefab/G_Talk");
        // This runs after the bundles and prefabs above are loaded, so only assets no longer
        // referenced are unloaded.
        Resources.UnloadUnusedAssets();

        StartNew();
    }

    private void StartNew()
    {
        // Stopping all coroutines ends ReadyToStart and, on a restart, any pending win or lose
        // ending before battle state is reset.
        StopAllCoroutines();
		//------------------------------------------------------------
        StaticPoint.pSet.PlayBGM("BGM_Battle");

        // Both move distances start at zero and are overridden below for the Occupied and
        // TimeDefend stage modes.
        MainData.fS_MoveDis = 0;
        MainData.fM_MoveDis = 0;
        StaticPoint.pStageData.ResetEnd();

        Time.timeScale = 1.0f;
		//----Init State-----
        MainData.bIsGameRun = true;
        MainData.bIsGamePause = false;

        StaticPoint.pUI_Manerger.StartNew();
        StaticPoint.pObjData.StartNew();
        StaticPoint.pEndShow.StartNew();
		
		if(StaticPoint.pStageData.m_iMod == (int)eStageMod.Occupied)
        {
            // In Occupied mode both sides start near the middle. With m_fCastleDis 20, each is set
            // to 20/2 - 1 = 9.
            MainData.fS_MoveDis = StaticPoint.pStageData.m_fCastleDis/2 - 1;
            MainData.fM_MoveDis = StaticPoint.pStageData.m_fCastleDis/2 - 1;
        }
		if(StaticPoint.pStageData.m_iMod == (int)eStageMod.TimeDefend)
        {
            MainData.fS_MoveDis = 0.5f ;
            StaticPoint.pObjCreater.CreateBarricades();
        }
		
        // The double offer appears only on the first start of a stage (ReCount 0) and only when
        // GetCanUseDouble is true. In that case the game stays paused and StartWar is not called
        // here.
        if(ReCount == 0 && GetCanUseDouble())
        {
            MainData.bIsGamePause = true;
            GameObject DoubleP = StaticPoint.pUITool.CreatePanel("Ui/Prefab/P_Double");
            if(DoubleP) DoubleP.GetComponent<P_Double>().ShowDouble();
        }else
            StartWar();
        // The loading page is closed on both branches, whether or not the double offer was shown.
        StaticPoint.pLoading.LeavePage();
    }

    public void Restrart()
    {
        //----Clear----
        StopAllCoroutines();
        StaticPoint.pObjData.InitData();
        // Counted before StartNew, so that a restart skips the double offer and the tutorial.
        ReCount++;
        StartNew();
    }

    public void StartWar()
    {
        GameObject GoalPanel = StaticPoint.pUITool.CreatePanel("Ui/Prefab/P_Goal");
        // fPastTime holds the start time here; GameOver later replaces it with the elapsed
        // seconds.
        pAchieve.fPastTime = Time.time;
        StaticPoint.pFoodCtrl.StartNew();
        StaticPoint.pObjData.StartEnemyAttack();
        if(GoalPanel) GoalPanel.GetComponent<P_Goal>().ShowGoal();
        // Novice checks run only on the first start while Setting.iTeach is below EndNovice. If
        // iTeach is WaitToStage2, it is advanced one step before CheckNovice runs.
        if(Setting.iTeach<(int)eTeach.EndNovice && ReCount==0)
        {
            if(Setting.iTeach == (int)eTeach.WaitToStage2)  Setting.iTeach++;
            StaticPoint.pTeach.CheckNovice();
        }
            
    }

    private bool GetCanUseDouble()
    {
        // Returns true if the bag holds at least one item 22, or else if diamonds cover that
        // item's price from DBFData.
        if (PlayerData.ItemBag.ContainsKey(22) && PlayerData.ItemBag[22] > 0)
            return true;
        if (PlayerData.iDiamon >= DBFData.m_DBFItem.GetDiamond(22)) 
            return true;
        return false;
    }

    //---Get Tag Target---
    public GameObject GetHealTarget(GameObject pGObj, int iGUID)
    {
        // For army tags this matches GetMyTarget, but "MyCastle" and any unlisted tag get null.
        // The actor is looked up by iGUID once for each flag.
        if (pGObj.tag == "EnemyArmy")
        {
            return StaticPoint.pObjData.EnemyTarget(pGObj, iGUID, StaticPoint.pActor.GetActor(iGUID).m_bAtkGround, StaticPoint.pActor.GetActor(iGUID).m_bAtkFly);
        }                                             
        else if (pGObj.tag == "MyArmy" || pGObj.tag == "Hero")
        {
            return StaticPoint.pObjData.SoldierTarget(pGObj, StaticPoint.pActor.GetActor(iGUID).m_bAtkGround, StaticPoint.pActor.GetActor(iGUID).m_bAtkFly);
        }
        return null;
    }
    //---Get Tag Target---
    public GameObject GetMyTarget(GameObject pGObj, int iGUID)
    {
        if (pGObj.tag == "EnemyArmy")
        {
            return StaticPoint.pObjData.EnemyTarget(pGObj, iGUID, StaticPoint.pActor.GetActor(iGUID).m_bAtkGround, StaticPoint.pActor.GetActor(iGUID).m_bAtkFly);
        }                                             
        else if (pGObj.tag == "MyArmy" || pGObj.tag == "Hero")
        {
            return StaticPoint.pObjData.SoldierTarget(pGObj, StaticPoint.pActor.GetActor(iGUID).m_bAtkGround, StaticPoint.pActor.GetActor(iGUID).m_bAtkFly);
        }
        else if (pGObj.tag == "MyCastle")
        {
            // A castle has no actor lookup, so both the ground and fly flags are passed as true.
            return StaticPoint.pObjData.SoldierTarget(pGObj, true, true);
        }
        return null;
    }

    //---Attack Range Monster---
    public void AtkRange(GameObject pGObj,int iAtkerID,int iSkillID, float fAERange, float fAtkValue)
    {
        // The area is centred on the object's local x: x 5 with fAERange 4 covers 3 to 7.
        float fStartX = pGObj.transform.localPosition.x - fAERange / 2;
        float fEndX = pGObj.transform.localPosition.x + fAERange / 2;

        // "HealS" and "EnemyArmy" go to AtkSRange; any other tag goes to AtkMRange, and the tag
        // itself is passed along.
        if (pGObj.tag == "HealS")
        {
            Debug.Log("技能治療小兵 " + fAERange + " 範圍內治療量 " + fAtkValue);
            StaticPoint.pObjData.AtkSRange(iAtkerID,pGObj.tag, iSkillID, fStartX, fEndX, fAtkValue);
        }
        else if (pGObj.tag == "EnemyArmy")
        {
            Debug.Log("技能造成小兵 " + fAERange + " 範圍內傷害 " + fAtkValue);
            StaticPoint.pObjData.AtkSRange(iAtkerID,pGObj.tag, iSkillID, fStartX, fEndX, fAtkValue);
        }
        else
        {
            Debug.Log("技能造成怪物 " + fAERange + " 範圍內傷害 " + fAtkValue);
            StaticPoint.pObjData.AtkMRange(iAtkerID,pGObj.tag, iSkillID, fStartX, fEndX, fAtkValue);
        }
    }
    public void AtkSFrontRange(GameObject pGObj, int iAtkerID, int iSkillID, float fAERange, float fAtkValue)
    {
        // The front range starts at the object and extends only in +x: x 5 with range 4 covers 5
        // to 9. It always calls AtkMRange, whatever the tag.
        float fStartX = pGObj.transform.localPosition.x;
        float fEndX = pGObj.transform.localPosition.x + fAERange;
        StaticPoint.pObjData.AtkMRange(iAtkerID,pGObj.tag, iSkillID, fStartX, fEndX, fAtkValue);
    }

    //-----Clear Data-------------------
    public void ClearData()
    {
        StaticPoint.pLoading.OpenPage(390);
        // Emptying Sfx lets LoadSfx add the same names again on the next stage without
        // Dictionary.Add throwing on duplicate keys.
        Sfx.Clear();
        S_TSBg = null;
        StaticPoint.Obj_EnemyDie = null;
        StaticPoint.Obj_ArmyDie  = null;
        StaticPoint.Obj_Talk     = null;
        if(StaticPoint.pStageScore)StaticPoint.pStageScore.LeavePage();
        StaticPoint.pStageData.ClearStage();
        StaticPoint.pActor.ClearActor();
        StaticPoint.pObjData.ClearAll();
        StaticPoint.pObjCreater.ClearActor();
        StaticPoint.pSysMain = null;
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    public void SetPause(bool bValue)
    {
        MainData.bIsGamePause = bValue;
        // Pausing sets timeScale to 0, which halts FixedUpdate and WaitForSeconds timers; resuming
        // always sets 1, not any earlier value.
        if(bValue) Time.timeScale = 0;
        else       Time.timeScale = 1;
    } 

    //---Preliminar Over Game---
    public void GameOver(bool bIsWin)
    {
        // If the stage reports it has already ended, the call returns without changing any state.
        if(StaticPoint.pStageData.bCheckEnd())return;

        // The start time saved by StartWar becomes elapsed seconds: a start of 12.0 with Time.time
        // 95.5 gives 83.5.
        pAchieve.fPastTime = Time.time - pAchieve.fPastTime;
        Debug.Log("Past Time:" + pAchieve.fPastTime);

        MainData.bIsGameRun = false;
        // Resetting timeScale to 1 lets the WaitForSeconds delays in the ending coroutines advance
        // even if the game was paused.
        Time.timeScale = 1;
        StaticPoint.pSet.pAudioMusic.Stop();
        StaticPoint.pStageData.SendResultToServer(bIsWin);
        if (bIsWin)
            StartCoroutine(WinEndGame());
        else
            StartCoroutine(LoseEndGame());
    }

    private IEnumerator LoseEndGame()
    {
        yield return new WaitForSeconds(0.5f);
        StaticPoint.pSet.PlaySoundOnce(StaticPoint.pSound_Battle.Defeat);
        StaticPoint.pEndShow.ShowLose();
    }

    private IEnumerator WinEndGame()
    {
        Debug.Log("Soldier Count:" + pAchieve.GetSTotalCount() + " Enemy Kill:" + pAchieve.GetETotalCount());
        // CreateStory runs before the 1.5 s delay, while the lose path waits only 0.5 s.
        StaticPoint.pEndShow.CreateStory();
        yield return new WaitForSeconds(1.5f);
        StaticPoint.pSet.PlaySoundOnce(StaticPoint.pSound_Battle.Victory);
        StaticPoint.pEndShow.ShowWin();
    }

    private IEnumerator LoadScene()
    {
        // GetSceneObj is 1-based and iIndex is the 0-based index into iSceneVer, while the file
        // name uses iIndex + 1. For example, scene 4 loads "Scene004.assetbundle" with version
        // iSceneVer[3].
        int iIndex = DBFData.m_DBFStage.GetSceneObj(MainData.iNowStageID)-1;
        string Datapath = StaticPoint.PathURL + string.Format("Scene{0:000}.assetbundle",iIndex + 1);
        // LoadFromCacheOrDownload reuses a cached bundle when the version number matches and
        // downloads it otherwise.
        WWW Bundle = WWW.LoadFromCacheOrDownload(Datapath, StaticPoint.iSceneVer[iIndex]);  
        yield return Bundle;
        string pStrFile = string.Format("Scene{0:000}", DBFData.m_DBFStage.GetSceneObj(MainData.iNowStageID));
        // The prefab named like the file is placed at a fixed position with this object's
        // rotation. Unload(false) then frees the bundle but keeps the instantiated objects.
        pObjScene = Instantiate(Bundle.assetBundle.Load(pStrFile), new Vector3(0.48f,-0.93f,13.5f), gameObject.transform.rotation) as GameObject;
        Bundle.assetBundle.Unload(false);
        // The scene becomes a sibling of this object under the same parent.
        pObjScene.transform.parent = gameObject.transform.parent;
    }

    //---讀取戰場音效---
    private IEnumerator LoadBattleSound()
    {
        string Datapath = StaticPoint.PathURL + "SoundBattle.assetbundle";
        WWW Bundle = WWW.LoadFromCacheOrDownload(Datapath, StaticPoint.iBattleSoundVer);  
        yield return Bundle;
        // The bundle's mainAsset is instantiated without keeping any reference to it.
        Instantiate(Bundle.assetBundle.mainAsset);      
        Bundle.assetBundle.Unload(false);
    }

    //---讀取戰場特效---
    private IEnumerator LoadSfx()
    {
        string Datapath = StaticPoint.PathURL + "Sfx.assetbundle";
        WWW Bundle = WWW.LoadFromCacheOrDownload(Datapath, StaticPoint.iSfxVer);  
        yield return Bundle;
        Object[] temp = Bundle.assetBundle.LoadAll(typeof(tk2dSpriteAnimation));
        for (int i = 0; i < temp.Length; i++)
        {
            // Keys are the animation asset names, so a repeated name, or a second load without
            // ClearData, makes Add throw.
            Sfx.Add(temp[i].name,temp[i] as tk2dSpriteAnimation);
        }        

        Bundle.assetBundle.Unload(false);
    }
}
