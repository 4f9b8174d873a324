/*
 * Declares the packet classes exchanged with the servers. C_Packet adds a version string to
 * LibUnity's PacketBase, and each concrete packet passes its own fixed numeric id to the base
 * constructor and exposes its payload as public fields. The ids fall into blocks by server family:
 * 200–207 backend, 300–305 bot and 1100–1107 local definition data. Arrays start empty and strings
 * start as string.Empty, so an unfilled packet carries zero-length values, not null. The StageOver
 * record classes are not packets; ClientNetwork.Send_StageOver flattens lists of them into
 * parallel arrays.
 */
using LibUnity;
//=========================================================================================
//!! 注意: Client版和Server版的類別數值 要一模一樣
//=========================================================================================

//=========================================================================================
/// <summary>
/// Packet 基底類別
/// </summary>
public class C_Packet : PacketBase
{
    #region << Function >>
    //---------------------------------------------------------
    public C_Packet()
    {
    }
    //---------------------------------------------------------
    public C_Packet(int idx)
        : base(idx)
    {
    }
    //---------------------------------------------------------
    #endregion
    #region << Members >>
    public string m_szVersion = "1.1.0";
    #endregion
}
//=========================================================================================
#region << Struct >>
//---------------------------------------------------------
public class C_StageOverSoldier
{
    /// <summary>
    /// All fields default to 0. Send_StageOver copies m_iID, m_iLv and m_iCount into three parallel
    /// arrays, so every record adds one entry to each.
    /// </summary>
    public int m_iID        = 0;
    public int m_iLv        = 0;
    public int m_iCount     = 0;
}
/// <summary>
/// Has the same three fields as the soldier record; Send_StageOver flattens them into the hero
/// arrays.
/// </summary>
public class C_StageOverHero
{
    public int m_iID        = 0;
    public int m_iLv        = 0;
    public int m_iCount     = 0;
}
/// <summary>
/// Skill, kill and item records carry only an ID and a count, so each list becomes two parallel
/// arrays.
/// </summary>
public class C_StageOverSkill
{
    public int m_iID        = 0;
    public int m_iCount     = 0;
}
public class C_StageOverkill
{
    public int m_iID        = 0;
    public int m_iCount     = 0;
}
public class C_StageOverItem
{
    public int m_iID        = 0;
    public int m_iCount     = 0;
}
#endregion
//=========================================================================================
#region << Backend >>
/// <summary>
/// 登入 後台伺服器
/// </summary>
public class C_Pkt_CLtoBE_Login : C_Packet
{
    /// <summary>
    /// The backend block uses ids 200 through 207 in declaration order. Every class in this file
    /// passes a different id.
    /// </summary>
    public C_Pkt_CLtoBE_Login()
        : base(200)
    {
    }
    /// <summary>
    /// ClientNetwork.Send_BackendLogin fills these; both start as empty strings.
    /// </summary>
    public string m_szAccount  = string.Empty;
    public string m_szPassword = string.Empty;
}

/// <summary>
/// 登入結果
/// </summary>
public class C_Pkt_BEtoCL_LoginResult : C_Packet
{
    public C_Pkt_BEtoCL_LoginResult()
        : base(201)
    {
    }
    public int      m_iResult       = 0;
}

/// <summary>
/// 管理權限
/// </summary>
public class C_Pkt_BEtoCL_Authority : C_Packet
{
    public C_Pkt_BEtoCL_Authority()
        : base(202)
    {
    }
    public int m_iAuthority             = 0;
    /// <summary>
    /// Starts as an empty array; its length comes from the received packet.
    /// </summary>
    public bool[] m_Backend             = new bool[0];
}
			
/// <summary>
/// 伺服器資訊
/// </summary>
public class C_Pkt_BEtoCL_Server : C_Packet
{
    /// <summary>
    /// Port, name and IP sent by the backend. ClientNetwork uses them for its own connection only
    /// if the caller passes them to SetAddress.
    /// </summary>
    public C_Pkt_BEtoCL_Server()
        : base(203)
    {
    }
    public int m_iPort                      = 0;
    public string m_szName                  = string.Empty;
    public string m_szIP                    = string.Empty;
}

/// <summary>
/// 控制指令
/// </summary>
public class C_Pkt_CLtoBE_Command : C_Packet
{
    public C_Pkt_CLtoBE_Command()
        : base(204)
    {
    }
    public int m_iBackend                   = 0;
    public int m_iAction                    = 0;
    public string m_szAccount               = string.Empty;
    public string m_szPassword              = string.Empty;
    /// <summary>
    /// Starts as an empty array; Send_BackendCommand replaces it with a copy of its list.
    /// </summary>
    public string[] m_Data                  = new string[0];
}

/// <summary>
/// 控制指令回報
/// </summary>
public class C_Pkt_BEtoCL_CommandResult : C_Packet
{
    public C_Pkt_BEtoCL_CommandResult()
        : base(205)
    {
    }
    /// <summary>
    /// Carries the same m_iBackend and m_iAction fields as C_Pkt_CLtoBE_Command, plus a result
    /// code.
    /// </summary>
    public int m_iBackend                   = 0;
    public int m_iAction                    = 0;
    public int m_iResult                    = 0;
}

/// <summary>
/// 查詢控制代理
/// </summary>
public class C_Pkt_BEtoCL_QueryHandle : C_Packet
{
    public C_Pkt_BEtoCL_QueryHandle()
        : base(206)
    {
    }
    public int m_iBackend                   = 0;
    public int m_iCount                     = 0;
}

/// <summary>
/// 查詢結果
/// </summary>
public class C_Pkt_BEtoCL_QueryResult : C_Packet
{
    public C_Pkt_BEtoCL_QueryResult()
        : base(207)
    {
    }
    public int m_iBackend                   = 0;
    public string[] m_Data                  = new string[0];
}
#endregion
//=========================================================================================
#region << Bot >>
/// <summary>
/// 登入機器人伺服器
/// </summary>
public class C_Pkt_CLtoBO_Login : C_Packet
{
    /// <summary>
    /// Id 300 with no payload of its own.
    /// </summary>
    public C_Pkt_CLtoBO_Login()
        : base(300)
    {
    }
}
/// <summary>
/// 機器人設定
/// </summary>
public class C_Pkt_CLtoBO_Setting : C_Packet
{
    public C_Pkt_CLtoBO_Setting()
        : base(301)
    {
    }

    public int m_iGUID                          = 0;
}
/// <summary>
/// 查詢機器人伺服器狀態
/// </summary>
public class C_Pkt_CLtoBO_Status : C_Packet
{
    /// <summary>
    /// The outgoing (302) and incoming (303) status packets have the same four fields; only the id
    /// and the class tell them apart.
    /// </summary>
    public C_Pkt_CLtoBO_Status()
        : base(302)
    {
    }
    public int m_iCountRun                  = 0;
    public int m_iCountEnd                  = 0;
    public float m_fMax                     = 0;
    public float m_fAvg                     = 0;
}
/// <summary>
/// 機器人伺服器回應
/// </summary>
public class C_Pkt_BOtoCL_Status : C_Packet
{
    public C_Pkt_BOtoCL_Status()
        : base(303)
    {
    }
    public int m_iCountRun                  = 0;
    public int m_iCountEnd                  = 0;
    public float m_fMax                     = 0;
    public float m_fAvg                     = 0;
}
/// <summary>
/// 指派機器人任務
/// </summary>
public class C_Pkt_CLtoBO_Command : C_Packet
{
    /// <summary>
    /// 304 and 305 also carry the same six fields in each direction. m_szIP and m_iPort here are
    /// data inside the command, not the client's own connection settings.
    /// </summary>
    public C_Pkt_CLtoBO_Command()
        : base(304)
    {
    }

    public int m_iBot                   = 0;
    public int m_iIndex                 = 0;
    public int m_iCount                 = 0;
    public int m_iPort                  = 0;
    public string m_szIP                = string.Empty;
    public string[] m_Param             = new string[0];
}
/// <summary>
/// 機器人任務設定
/// </summary>
public class C_Pkt_BOtoCL_Command : C_Packet
{
    public C_Pkt_BOtoCL_Command()
        : base(305)
    {
    }

    public int m_iBot                   = 0;
    public int m_iIndex                 = 0; 
    public int m_iCount                 = 0; 
    public int m_iPort                  = 0;
    public string m_szIP                = string.Empty;
    public string[] m_Param             = new string[0];
}
#endregion
//=========================================================================================
#region << Local >>
/// <summary>
/// 關卡資料
/// </summary>
public class C_Pkt_LStoCL_DBFStage : C_Packet
{
    /// <summary>
    /// The local definition packets in this file use ids 1100 through 1107, one per table type.
    /// </summary>
    public C_Pkt_LStoCL_DBFStage()
        : base(1100)
    {
    }
    public int m_iCastleHP              = 0;
    public float m_fCastleDis           = 0;
    public int m_iMoney                 = 0;
    public int m_iMod                   = 0;
    public int m_iModValue              = 0;
    public int m_iEngry                 = 0;
    public int m_iWave                  = 0;
}
/// <summary>
/// 挑戰模式資料
/// </summary>
public class C_Pkt_LStoCL_DBFStageChallage : C_Packet
{
    public C_Pkt_LStoCL_DBFStageChallage()
        : base(1101)
    {
    }
    public int m_iC_Time              = 0;
    public bool m_bC_Hp               = false;
    public int m_iC_Food              = 0;
}
/// <summary>
/// 鐵砲模式資料
/// </summary>
public class C_Pkt_LStoCL_DBFStageIron : C_Packet
{
    public C_Pkt_LStoCL_DBFStageIron()
        : base(1102)
    {
    }
    public int m_iI_Food              = 0;
    public int[] m_I_Soldier          = new int[0];
    public int[] m_I_SLv              = new int[0];
}
/// <summary>
/// 怪物波次資料
/// </summary>
public class C_Pkt_LStoCL_DBFWave : C_Packet
{
    public C_Pkt_LStoCL_DBFWave()
        : base(1103)
    {
    }
    /// <summary>
    /// m_MonsterID starts as an empty array, so a wave built without filling it lists no monsters.
    /// </summary>
    public int        m_iWaveID             = 0;
    public float        m_fTime             = 0;
    public int          m_iLv               = 0;
    public int[]    m_MonsterID             = new int[0];
}
/// <summary>
/// 怪物資料
/// </summary>
public class C_Pkt_LStoCL_DBFMonster : C_Packet
{
    public C_Pkt_LStoCL_DBFMonster()
        : base(1104)
    {
    }
    /// <summary>
    /// The monster, hero and soldier definitions share the same stat fields from m_iHP through
    /// m_iSkillID. The monster adds m_iFood. The hero adds a cooldown, three cost fields and
    /// m_iCastleSkill. The soldier adds m_iFood and m_iCost.
    /// </summary>
    public int          m_iMonsterID        = 0;
    public int          m_iHP               = 0;
    public float        m_fHPGrowA          = 0;
    public float        m_fHPGrowB          = 0;
    public float        m_fAtk              = 0;
    public float        m_fAtkGrowA         = 0;
    public float        m_fAtkGrowB         = 0;
    public float        m_fAtkRange         = 0;
    public float        m_fAtkSpeed         = 0;
    public float        m_fMoveSpeed        = 0;
    public float        m_fAERange          = 0;
    public bool         m_bIsFly            = false;
    public bool         m_bAtkF             = false;
    public bool         m_bAtkG             = false;
    public int          m_iAtkID            = 0;
    public int          m_iSkillID          = 0;
    public int          m_iFood             = 0;
}
/// <summary>
/// 英雄資料
/// </summary>
public class C_Pkt_LStoCL_DBFHero : C_Packet
{
    public C_Pkt_LStoCL_DBFHero()
        : base(1105)
    {
    }
    public int          m_iHeroID           = 0;
    public int          m_iHP               = 0;
    public float        m_fHPGrowA          = 0;
    public float        m_fHPGrowB          = 0;
    public float        m_fAtk              = 0;
    public float        m_fAtkGrowA         = 0;
    public float        m_fAtkGrowB         = 0;
    public float        m_fAtkRange         = 0;
    public float        m_fAtkSpeed         = 0;
    public float        m_fMoveSpeed        = 0;
    public float        m_fAERange          = 0;
    public bool         m_bIsFly            = false;
    public bool         m_bAtkF             = false;
    public bool         m_bAtkG             = false;
    public int          m_iAtkID            = 0;
    public int          m_iSkillID          = 0;
    public float        m_fHeroCD           = 0;
    public int          m_iCost             = 0;
    public int          m_iSecCost          = 0;
    public int          m_iSkillCost        = 0;
    public int          m_iCastleSkill      = 0;
}
/// <summary>
/// 士兵資料
/// </summary>
public class C_Pkt_LStoCL_DBFSoldier : C_Packet
{
    public C_Pkt_LStoCL_DBFSoldier()
        : base(1106)
    {
    }
    public int          m_iSoldierID        = 0;
    public int          m_iHP               = 0;
    public float        m_fHPGrowA          = 0;
    public float        m_fHPGrowB          = 0;
    public float        m_fAtk              = 0;
    public float        m_fAtkGrowA         = 0;
    public float        m_fAtkGrowB         = 0;
    public float        m_fAtkRange         = 0;
    public float        m_fAtkSpeed         = 0;
    public float        m_fMoveSpeed        = 0;
    public float        m_fAERange          = 0;
    public bool         m_bIsFly            = false;
    public bool         m_bAtkF             = false;
    public bool         m_bAtkG             = false;
    public int          m_iAtkID            = 0;
    public int          m_iSkillID          = 0;
    public int          m_iFood             = 0;
    public int          m_iCost             = 0;
}
/// <summary>
/// 技能資料
/// </summary>
public class C_Pkt_LStoCL_DBFSkill : C_Packet
{
    public C_Pkt_LStoCL_DBFSkill()
        : base(1107)
    {
    }
    /// <summary>
    /// Uses the same m_fAERange, m_bAtkF and m_bAtkG field names as the unit definitions, with its
    /// own cooldown and buff fields.
    /// </summary>
    public int          m_iSkillID          = 0;
    public float        m_fCD               = 0;
    public float        m_fAERange          = 0;
    public float        m_fAtkPer           = 0;
    public bool         m_bAtkF             = false;
    public bool         m_bAtkG             = false;
    public bool         m_bTarget           = false;
    public int          m_iFlyMod           = 0;
    public int          m_iBuffID           = 0;
}
#endregion
//=========================================================================================
