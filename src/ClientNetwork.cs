/*
 * Wraps one LibUnity Network object for a client or tool that talks to several logical servers,
 * choosing the server per packet by one of four fixed name strings. The owner assigns the public
 * handler fields, calls Initialize to hand them to the Network object against their incoming
 * packet types, and calls SetAddress to record where to connect. The owner must also call Process
 * repeatedly. Every Send_ helper builds one outgoing packet, copies its arguments into it and goes
 * through Send. Send connects only when needed: a failed send triggers Start with the stored
 * address and one retry.
 */
using System.Collections.Generic;
using System.Net.Sockets;
using LibUnity;

public class ClientNetwork
{  
    //=========================================================================================
    #region << Function >>
    //=========================================================================================
    #region << Initialize >>
    public void Initialize()
    {
        // Each field's value is read at this call, so handlers must be assigned before Initialize;
        // assigning a field later does not change what Add already received. Incoming types from
        // every server family (BEtoCL, BOtoCL, LStoCL, SStoCL, PStoWB, PStoCL) register on this
        // one Network object, because this class keeps a single instance for all server names.
        m_ccNetwork.Add<C_Pkt_BEtoCL_Authority   >(m_pfBEAuthority   );
        m_ccNetwork.Add<C_Pkt_BEtoCL_LoginResult >(m_pfBELoginResult );
        m_ccNetwork.Add<C_Pkt_BEtoCL_Server      >(m_pfBEServer      );
        m_ccNetwork.Add<C_Pkt_BOtoCL_Command     >(m_pfBotCommand    );
        m_ccNetwork.Add<C_Pkt_BOtoCL_Status      >(m_pfBotStatus     );
        m_ccNetwork.Add<C_Pkt_BEtoCL_CommandResult >(m_pfCommandResult );
        m_ccNetwork.Add<C_Pkt_LStoCL_DataActivity  >(m_pfDataActivity  );
        m_ccNetwork.Add<C_Pkt_LStoCL_DataGift      >(m_pfDataGift      );
        m_ccNetwork.Add<C_Pkt_LStoCL_DataGUIDMax   >(m_pfDataGUIDMax   );
        m_ccNetwork.Add<C_Pkt_LStoCL_DataHeroCards >(m_pfDataHeroCards );
        m_ccNetwork.Add<C_Pkt_LStoCL_DataHeroCardsFriend >(m_pfDataHeroCardsFriend );
        m_ccNetwork.Add<C_Pkt_LStoCL_DataInvite    >(m_pfDataInvite    );
        m_ccNetwork.Add<C_Pkt_LStoCL_DataItemBag   >(m_pfDataItemBag   );
        m_ccNetwork.Add<C_Pkt_LStoCL_DataPlayer    >(m_pfDataPlayer    );
        m_ccNetwork.Add<C_Pkt_LStoCL_DataPlayerUpdate >(m_pfDataPlayerUpdate );
        m_ccNetwork.Add<C_Pkt_LStoCL_DataStage     >(m_pfDataStage     );
        m_ccNetwork.Add<C_Pkt_LStoCL_DataTelent    >(m_pfDataTelent    );
        m_ccNetwork.Add<C_Pkt_LStoCL_DBFBuff       >(m_pfDBFBuff       );
        m_ccNetwork.Add<C_Pkt_LStoCL_DBFHero       >(m_pfDBFHero       );
        m_ccNetwork.Add<C_Pkt_LStoCL_DBFInvite     >(m_pfDBFInvite     );
        m_ccNetwork.Add<C_Pkt_LStoCL_DBFMonster    >(m_pfDBFMonster    );
        m_ccNetwork.Add<C_Pkt_LStoCL_DBFSkill      >(m_pfDBFSkill      );
        m_ccNetwork.Add<C_Pkt_LStoCL_DBFSoldier    >(m_pfDBFSoldier    );
        m_ccNetwork.Add<C_Pkt_LStoCL_DBFStage      >(m_pfDBFStage      );
        m_ccNetwork.Add<C_Pkt_LStoCL_DBFStageChallage >(m_pfDBFStageChallage );
        m_ccNetwork.Add<C_Pkt_LStoCL_DBFStageIron >(m_pfDBFStageIron );
        m_ccNetwork.Add<C_Pkt_LStoCL_DBFWave       >(m_pfDBFWave       );
        m_ccNetwork.Add<C_Pkt_LStoCL_FacebookRankResult>(m_pfFacebookRankResult);
        m_ccNetwork.Add<C_Pkt_LStoCL_FriendTime    >(m_pfFriendTime    );
        m_ccNetwork.Add<C_Pkt_LStoCL_HeroDrawCardResult >(m_pfHeroDrawCardResult );
        m_ccNetwork.Add<C_Pkt_LStoCL_Item          >(m_pfItem          );
        m_ccNetwork.Add<C_Pkt_BEtoCL_QueryHandle   >(m_pfQueryHandle   );
        m_ccNetwork.Add<C_Pkt_BEtoCL_QueryResult   >(m_pfQueryResult   );
        m_ccNetwork.Add<C_Pkt_SStoCL_Result        >(m_pfResult        );
        m_ccNetwork.Add<C_Pkt_LStoCL_StageResult >(m_pfStageResult         );
        m_ccNetwork.Add<C_Pkt_PStoWB_PurchasesPlay8DiamondResult>(m_pfPurchasesPlay8DiamondResult);
        m_ccNetwork.Add<C_Pkt_PStoWB_PurchasesPlay8CheckResult>(m_pfPurchasesPlay8CheckResult);
        m_ccNetwork.Add<C_Pkt_PStoWB_PurchasesPlay8DepositResult>(m_pfPurchasesPlay8DepositResult);
        m_ccNetwork.Add<C_Pkt_PStoCL_TreasureResult>(m_pfTreasureResult);

    }
    #endregion
    #region << SetAddress >>
    /// <summary>
    /// Only records the address and stops the current connection; nothing reconnects here. The new
    /// address is used only when a later Send's first attempt returns false and Send calls Start
    /// with these values.
    /// </summary>
    public void SetAddress(string szIP, int iPort)
    {
        m_szIP      = szIP;
        m_iPort     = iPort;

        m_ccNetwork.Stop();
    }
    #endregion
    #region << Process >>
    /// <summary>
    /// Nothing inside this class calls Process, so the Network object's periodic work runs only
    /// when the owner calls this repeatedly.
    /// </summary>
    public void Process()
    {
        m_ccNetwork.Process();
    }
    #endregion
    #region << Send >>
    /// <summary>
    /// Tries the existing connection first; only if that returns false does it call Start with
    /// m_szIP and m_iPort and try exactly once more. Any first-attempt failure, whatever its cause,
    /// leads to a Start call. Returns true when either attempt succeeds; otherwise returns whatever
    /// Output.Err gives back for its message and this object.
    /// </summary>
    public bool Send(string szServer,C_Packet ccPacket)
    {
        if (m_ccNetwork.Send(szServer, ccPacket) == false)
        {
            // Uses whatever SetAddress last stored; before any SetAddress call these are still the
            // fields' initial values.
            if (m_ccNetwork.Start(m_szIP, m_iPort) == false)
            {
                return Output.Err("connect to server failed", this);
            }

            // Only one retry: if the second send also fails, this class does not keep or resend
            // the packet later.
            if (m_ccNetwork.Send(szServer, ccPacket) == false)
            {
                return Output.Err("send failed", this);
            }
        }

        return true;
    }
    #endregion
    #region << IsRunning >>
    /// <summary>
    /// Initialize never calls Start and SetAddress calls Stop, so only a Send that reaches Start
    /// can make this true.
    /// </summary>
    public bool IsRunning()
    {
        return m_ccNetwork.IsRunning();
    }
    #endregion
    #region << IP >>
    /// <summary>
    /// Returns the stored address, which may differ from a live connection's: SetAddress changes it
    /// at once, while Start uses it only after a later failed send.
    /// </summary>
    public string IP()
    {
        return m_szIP;
    }
    #endregion
    #region << Port >>
    public int Port()
    {
        return m_iPort;
    }
    #endregion


    #endregion
    //=========================================================================================
    #region << BackendPacktes >>
    public bool Send_BackendCommand(string szAccount, string szPassword, int iBackend, int iAction, List<string> Data)
    {
        // Account and password travel in every backend command, not only at login. Data.ToArray
        // copies the list, so later edits to Data do not reach the packet; a null Data throws
        // NullReferenceException before anything is sent.
        C_Pkt_CLtoBE_Command B         = new C_Pkt_CLtoBE_Command();
        B.m_szAccount                  = szAccount;
        B.m_szPassword                 = szPassword;
        B.m_iBackend                   = iBackend;
        B.m_iAction                    = iAction;
        B.m_Data                       = Data.ToArray();
        return Send(m_szBackend, B);
    }
    public bool Send_BackendLogin(string szAccount, string szPassword)
    {
        C_Pkt_CLtoBE_Login B        = new C_Pkt_CLtoBE_Login();
        B.m_szAccount               = szAccount;
        B.m_szPassword              = szPassword;
        return Send(m_szBackend, B);
    }
    #endregion
    #region << BotPacktes >>
    public bool Send_BotLogin()
    {
        // The packet has no fields beyond the C_Packet base, so its type alone is the request.
        C_Pkt_CLtoBO_Login B        = new C_Pkt_CLtoBO_Login();
        return Send(m_szBot, B);
    }
    public bool Send_BotSetting(int iGUID)
    {
        C_Pkt_CLtoBO_Setting B      = new C_Pkt_CLtoBO_Setting();
        B.m_iGUID                   = iGUID;
        return Send(m_szBot, B);
    }
    /// <summary>
    /// Copies the same four fields that the incoming C_Pkt_BOtoCL_Status carries, unchanged.
    /// </summary>
    public bool Send_BotStatus(int iCountRun,int iCountEnd,float fMax,float fAvg)
    {
        C_Pkt_CLtoBO_Status B       = new C_Pkt_CLtoBO_Status();
        B.m_iCountRun               = iCountRun;
        B.m_iCountEnd               = iCountEnd;
        B.m_fMax                    = fMax;
        B.m_fAvg                    = fAvg;
        return Send(m_szBot, B);
    }
    public bool Send_BotCommand(int iBot, int iIndex, int iCount,string szIP, int iPort,List<string> Param)
    {
        // szIP and iPort are data inside the bot command and are unrelated to m_szIP and m_iPort,
        // which this class uses for its own connection. Param is copied with ToArray; a null list
        // throws.
        C_Pkt_CLtoBO_Command B          = new C_Pkt_CLtoBO_Command();
        B.m_iBot                    = iBot;
        B.m_iIndex                  = iIndex;
        B.m_iCount                  = iCount;
        B.m_szIP                    = szIP;
        B.m_iPort                   = iPort;
        B.m_Param                   = Param.ToArray();
        return Send(m_szBot, B);
    }
    #endregion
    #region << LocalPacktes >>
    public bool Send_Data(int iGUID, int iData, int iLanguage)
    {
        // The local-server helpers below follow one pattern: create the packet, copy the arguments
        // and Send to m_szLocal. Each returns Send's result, so false means both send attempts
        // failed.
        C_Pkt_CLtoLS_Data B         = new C_Pkt_CLtoLS_Data();
        B.m_iGUID                   = iGUID;
        B.m_iData                   = iData;
        B.m_iLanguage               = iLanguage;
        return Send(m_szLocal, B);
    }
    public bool Send_FacebookBind(int iGUID, string szFBAccount, string szFBUserID)
    {
        C_Pkt_CLtoLS_FacebookBind B      = new C_Pkt_CLtoLS_FacebookBind();
        B.m_iGUID                        = iGUID;
        B.m_szFBAccount                  = szFBAccount;
        B.m_szFBUserID                   = szFBUserID;
        return Send(m_szLocal, B);
    }
    public bool Send_FacebookRank(int iGUID,int iStage,int iDifficult,List<string> FBUserID)
    {
        // FBUserID is copied to an array: an empty list gives an empty array, and a null list
        // throws before sending.
        C_Pkt_CLtoLS_FacebookRank      B = new C_Pkt_CLtoLS_FacebookRank();
        B.m_iGUID                        = iGUID;
        B.m_iStage                       = iStage;
        B.m_iDifficult                   = iDifficult;
        B.m_FBUserID                     = FBUserID.ToArray();
        return Send(m_szLocal, B);
    }
    public bool Send_FriendPoint(int iGUID, int iGUIDFriend, string szName)
    {
        C_Pkt_CLtoLS_FriendPoint       B = new C_Pkt_CLtoLS_FriendPoint();
        B.m_iGUID                        = iGUID;
        B.m_iGUIDFriend                  = iGUIDFriend;
        B.m_szName                       = szName;
        return Send(m_szLocal, B);
    }
    public bool Send_FriendTime(int iGUID,int iFriendTime,List<string> FriendFBUserID)
    {
        // FriendFBUserID is copied the same way; the packet keeps its own array even if the
        // caller's list changes afterwards.
        C_Pkt_CLtoLS_FriendTime        B = new C_Pkt_CLtoLS_FriendTime();
        B.m_iGUID                        = iGUID;
        B.m_iFriendTime                  = iFriendTime;
        B.m_FriendFBUserID               = FriendFBUserID.ToArray();
        return Send(m_szLocal, B);
    }
    public bool Send_GiftAll(int iGUID)
    {
        C_Pkt_CLtoLS_GiftAll           B = new C_Pkt_CLtoLS_GiftAll();
        B.m_iGUID                        = iGUID;
        return Send(m_szLocal, B);
    }
    public bool Send_GiftSingle(int iGUID, int iItem)
    {
        C_Pkt_CLtoLS_GiftSingle        B = new C_Pkt_CLtoLS_GiftSingle();
        B.m_iGUID                        = iGUID;
        B.m_iItem                        = iItem;
        return Send(m_szLocal, B);
    }
    public bool Send_HeroDrawCard(int iGUID, int iType)
    {
        C_Pkt_CLtoLS_HeroDrawCard B     = new C_Pkt_CLtoLS_HeroDrawCard();
        B.m_iGUID                       = iGUID;
        B.m_iType                       = iType;
        return Send(m_szLocal, B);
    }
    public bool Send_HeroIncrease(int iGUID, int iHero)
    {
        C_Pkt_CLtoLS_HeroIncrease B     = new C_Pkt_CLtoLS_HeroIncrease();
        B.m_iGUID                       = iGUID;
        B.m_iHero                       = iHero;
        return Send(m_szLocal, B);
    }
    public bool Send_Invite(int iGUID, string szInviteCode)
    {
        C_Pkt_CLtoLS_Invite            B = new C_Pkt_CLtoLS_Invite();
        B.m_iGUID                        = iGUID;
        B.m_szInviteCode                 = szInviteCode;
        return Send(m_szLocal, B);
    }
    public bool Send_Item(int iGUID, int iItem)
    {
        C_Pkt_CLtoLS_Item              B = new C_Pkt_CLtoLS_Item();
        B.m_iGUID                        = iGUID;
        B.m_iItem                        = iItem;
        return Send(m_szLocal, B);
    }
    public bool Send_LoginFBID(string szFBAccount, string szFBUserID)
    {
        // Unlike most local-server packets, this one carries no GUID, only the two Facebook
        // strings.
        C_Pkt_CLtoLS_LoginFBID B        = new C_Pkt_CLtoLS_LoginFBID();
        B.m_szFBAccount                 = szFBAccount;
        B.m_szFBUserID                  = szFBUserID;

        return Send(m_szLocal, B);
    }
    public bool Send_LoginGUID(int iGUID)
    {
        C_Pkt_CLtoLS_LoginGUID B        = new C_Pkt_CLtoLS_LoginGUID();
        B.m_iGUID                       = iGUID;

        return Send(m_szLocal, B);
    }
    public bool Send_PurchasesApple(int iGUID, string szPurchasesToken)
    {
        C_Pkt_CLtoLS_PurchasesApple B   = new C_Pkt_CLtoLS_PurchasesApple();
        B.m_iGUID                       = iGUID;
        B.m_szPurchasesToken            = szPurchasesToken;
        return Send(m_szLocal, B);
    }
    public bool Send_PurchasesGoogle(int iGUID, string szPurchasesToken,string szProductID,string szOrderID)
    {
        C_Pkt_CLtoLS_PurchasesGoogle B  = new C_Pkt_CLtoLS_PurchasesGoogle();
        B.m_iGUID                       = iGUID;
        B.m_szPurchasesToken            = szPurchasesToken;
        B.m_szProductID                 = szProductID;
        B.m_szOrderID                   = szOrderID;
        return Send(m_szLocal, B);
    }
    public bool Send_PurchasesPlay8Diamond(int iPurchases,int iPoint)
    {
        // Although they sit with the local helpers, the three Play8 helpers build WBtoPS packets
        // and route them to m_szPayment; their PStoWB result types are the ones registered in
        // Initialize.
        C_Pkt_WBtoPS_PurchasesPlay8Diamond     B = new C_Pkt_WBtoPS_PurchasesPlay8Diamond();
        B.m_iPurchases                  = iPurchases;
        B.m_iPoint                      = iPoint;
        return Send(m_szPayment, B);
    }
    public bool Send_PurchasesPlay8Check(string szInviteCode,string szFBAccount)
    {
        C_Pkt_WBtoPS_PurchasesPlay8Check       B = new C_Pkt_WBtoPS_PurchasesPlay8Check();
        B.m_szInviteCode                = szInviteCode;
        B.m_szFBAccount                 = szFBAccount;
        return Send(m_szPayment, B);
    }
    public bool Send_PurchasesPlay8Deposit(string szInviteCode,string szFBAccount,int iPurchases,int iPoint)
    {
        C_Pkt_WBtoPS_PurchasesPlay8Deposit    B = new C_Pkt_WBtoPS_PurchasesPlay8Deposit();
        B.m_szInviteCode                = szInviteCode;
        B.m_szFBAccount                 = szFBAccount;
        B.m_iPurchases                  = iPurchases;
        B.m_iPoint                      = iPoint;
        return Send(m_szPayment, B);
    }
    public bool Send_StageEnter(int iGUID, int iGUIDFriend, int iStage,int iDifficult,int iHeroAtk,int iHeroDef,int iHeroFriend,List<int> Soldier)
    {
        // iStage is stored in the field named m_iStageID; Soldier is copied with ToArray, and a
        // null list throws.
        C_Pkt_CLtoLS_StageEnter          B = new C_Pkt_CLtoLS_StageEnter();
        B.m_iGUID                          = iGUID;
        B.m_iGUIDFriend                    = iGUIDFriend;
        B.m_iStageID                       = iStage;
        B.m_iDifficult                     = iDifficult;
        B.m_iHeroAtk                       = iHeroAtk;
        B.m_iHeroDef                       = iHeroDef;
        B.m_iHeroFriend                    = iHeroFriend;
        B.m_Soldier                        = Soldier.ToArray();
        return Send(m_szLocal, B);
    }
    /// <summary>
    /// Flattens each list of small records into parallel int arrays, one per record field, since
    /// the packet's fields are int arrays. Index i of every array from one list describes the same
    /// record. Example: Soldier [{ID 5, Lv 2, Count 10}, {ID 7, Lv 1, Count 3}] gives m_SoldierID
    /// [5,7], m_SoldierLv [2,1] and m_SoldierCount [10,3]. An empty list gives empty arrays; a null
    /// list throws at its foreach before anything is sent.
    /// </summary>
    public bool Send_StageOver(int iGUID, int iStage, int iDifficult, int iTime, bool bWinLose, bool bTarget,
        List<C_StageOverSoldier> Soldier,
        List<C_StageOverHero> Hero,
        List<C_StageOverSkill> Skill,
        List<C_StageOverkill> Kill,
        List<C_StageOverItem> Item,
        int iPause,
        int iAttack,
        int iGUIDFriend,
        int iHeroFriend)
    {
        C_Pkt_CLtoLS_StageOver B = new C_Pkt_CLtoLS_StageOver();
        B.m_iGUID           = iGUID;
        B.m_iStageID        = iStage;
        B.m_iDifficult      = iDifficult;
        B.m_iTime           = iTime;
        B.m_bWinLose        = bWinLose;
        B.m_bTarget         = bTarget;

        List<int>           iSoldierID      = new List<int>();
        List<int>           iSoldierLv      = new List<int>();
        List<int>           iSoldierCount   = new List<int>();
        List<int>           iHeroID         = new List<int>();
        List<int>           iHeroLv         = new List<int>();
        List<int>           iHeroCount      = new List<int>();
        List<int>           iSkillID        = new List<int>();
        List<int>           iSkillCount     = new List<int>();
        List<int>           iKillID         = new List<int>();
        List<int>           iKillCount      = new List<int>();
        List<int>           iItemID         = new List<int>();
        List<int>           iItemCount      = new List<int>();

        // Each loop appends all fields of one record together, which keeps that list's arrays the
        // same length and aligned in input order.
        foreach (C_StageOverSoldier o in Soldier)
        {
            iSoldierID      .Add(o.m_iID);
            iSoldierLv      .Add(o.m_iLv);
            iSoldierCount   .Add(o.m_iCount);
        }
        foreach (C_StageOverHero o in Hero)
        {
            iHeroID         .Add(o.m_iID);
            iHeroLv         .Add(o.m_iLv);
            iHeroCount      .Add(o.m_iCount);
        }
        foreach (C_StageOverSkill o in Skill)
        {
            iSkillID        .Add(o.m_iID);
            iSkillCount     .Add(o.m_iCount);
        }
        foreach (C_StageOverkill o in Kill)
        {
            iKillID         .Add(o.m_iID);
            iKillCount      .Add(o.m_iCount);
        }
        foreach (C_StageOverItem o in Item)
        {
            iItemID         .Add(o.m_iID);
            iItemCount      .Add(o.m_iCount);
        }

        // ToArray copies the lists, so the packet owns arrays that are independent of these
        // temporary lists.
        B.m_SoldierID       = iSoldierID.ToArray();
        B.m_SoldierLv       = iSoldierLv.ToArray();
        B.m_SoldierCount    = iSoldierCount.ToArray();
        B.m_HeroID          = iHeroID.ToArray();
        B.m_HeroLv          = iHeroLv.ToArray();
        B.m_HeroCount       = iHeroCount.ToArray();
        B.m_SkillID         = iSkillID.ToArray();
        B.m_SkillCount      = iSkillCount.ToArray();
        B.m_KillID          = iKillID.ToArray();
        B.m_KillCount       = iKillCount.ToArray();
        B.m_ItemID          = iItemID.ToArray();
        B.m_ItemCount       = iItemCount.ToArray();

        B.m_iPause          = iPause;
        B.m_iAttack         = iAttack;
        B.m_iGUIDFriend     = iGUIDFriend;
        B.m_iHeroFriend     = iHeroFriend;
        return Send(m_szLocal, B);
    }
    public bool Send_TelentUnlock(int iGUID, int iTelent)
    {
        C_Pkt_CLtoLS_TelentUnlock    B = new C_Pkt_CLtoLS_TelentUnlock();
        B.m_iGUID                      = iGUID;
        B.m_iTelent                    = iTelent;
        return Send(m_szLocal, B);
    }
    public bool Send_TelentUpgrade(int iGUID, int iTelent)
    {
        C_Pkt_CLtoLS_TelentUpgrade   B = new C_Pkt_CLtoLS_TelentUpgrade();
        B.m_iGUID                      = iGUID;
        B.m_iTelent                    = iTelent;
        return Send(m_szLocal, B);
    }
    public bool Send_Treasure(int iGUID, string szSerial)
    {
        C_Pkt_CLtoLS_Treasure B = new C_Pkt_CLtoLS_Treasure();
        B.m_iGUID                       = iGUID;
        B.m_szSerial                    = szSerial;
        return Send(m_szLocal, B);
    }

    //Master-Tool to Payment[SERVER]
    //creat Serial number
    public bool Send_TreasureCreate(string szServer, string szSerial,string szLimitTime, int iClass, int iNote, List<int> Item)
    {

        // Routed to m_szPayment, not m_szLocal. szServer is only data inside the packet and does
        // not choose the route. Item is copied with ToArray, so a null list throws.
        C_Pkt_CLtoPS_TreasureCreate B    = new C_Pkt_CLtoPS_TreasureCreate();
        B.m_szServer                     = szServer;
        B.m_szSerial                     = szSerial;
        B.m_szLimitTime                  = szLimitTime;
        B.m_iClass                       = iClass;
        B.m_iNote                        = iNote;
        B.m_Item                         = Item.ToArray();
        return Send(m_szPayment, B);
    }
    #endregion
    //=========================================================================================
    #region << Members >>
    //---------------------------------------------------------
    #region << Network          >>
    private Network                             m_ccNetwork = new Network();
    /// <summary>
    /// These are read only by Send's reconnect and the IP and Port accessors; their initial values
    /// hold until SetAddress runs.
    /// </summary>
    private string                              m_szIP      = string.Empty;
    private int                                 m_iPort     = 0;
    #endregion
    #region << Packet Function  >>
    /// <summary>
    /// Public so the owner can assign each handler before Initialize, which passes the current
    /// values to the Network object; a field never assigned is passed as its default value.
    /// </summary>
    public LPFN_Packet<C_Pkt_BEtoCL_Authority   > m_pfBEAuthority;
	public LPFN_Packet<C_Pkt_BEtoCL_CommandResult > m_pfCommandResult;
    public LPFN_Packet<C_Pkt_BEtoCL_LoginResult > m_pfBELoginResult;
    public LPFN_Packet<C_Pkt_BEtoCL_QueryHandle > m_pfQueryHandle;
    public LPFN_Packet<C_Pkt_BEtoCL_QueryResult > m_pfQueryResult;
    public LPFN_Packet<C_Pkt_BEtoCL_Server      > m_pfBEServer;
    public LPFN_Packet<C_Pkt_BOtoCL_Command     > m_pfBotCommand;
    public LPFN_Packet<C_Pkt_BOtoCL_Status      > m_pfBotStatus;
    public LPFN_Packet<C_Pkt_LStoCL_DataActivity    > m_pfDataActivity;
    public LPFN_Packet<C_Pkt_LStoCL_DataGift        > m_pfDataGift;
    public LPFN_Packet<C_Pkt_LStoCL_DataGUIDMax     > m_pfDataGUIDMax;
    public LPFN_Packet<C_Pkt_LStoCL_DataHeroCards   > m_pfDataHeroCards;
    public LPFN_Packet<C_Pkt_LStoCL_DataHeroCardsFriend    > m_pfDataHeroCardsFriend;
    public LPFN_Packet<C_Pkt_LStoCL_DataInvite      > m_pfDataInvite;
    public LPFN_Packet<C_Pkt_LStoCL_DataItemBag     > m_pfDataItemBag;
    public LPFN_Packet<C_Pkt_LStoCL_DataPlayer      > m_pfDataPlayer;
    public LPFN_Packet<C_Pkt_LStoCL_DataPlayerUpdate   > m_pfDataPlayerUpdate;
    public LPFN_Packet<C_Pkt_LStoCL_DataStage       > m_pfDataStage;
    public LPFN_Packet<C_Pkt_LStoCL_DataTelent      > m_pfDataTelent;
    public LPFN_Packet<C_Pkt_LStoCL_DBFBuff         > m_pfDBFBuff;
    public LPFN_Packet<C_Pkt_LStoCL_DBFHero         > m_pfDBFHero;
    public LPFN_Packet<C_Pkt_LStoCL_DBFInvite       > m_pfDBFInvite;
    public LPFN_Packet<C_Pkt_LStoCL_DBFMonster      > m_pfDBFMonster;
    public LPFN_Packet<C_Pkt_LStoCL_DBFSkill        > m_pfDBFSkill;
    public LPFN_Packet<C_Pkt_LStoCL_DBFSoldier      > m_pfDBFSoldier;
    public LPFN_Packet<C_Pkt_LStoCL_DBFStage        > m_pfDBFStage;
    public LPFN_Packet<C_Pkt_LStoCL_DBFStageChallage > m_pfDBFStageChallage;
    public LPFN_Packet<C_Pkt_LStoCL_DBFStageIron    > m_pfDBFStageIron;
    public LPFN_Packet<C_Pkt_LStoCL_DBFWave         > m_pfDBFWave;
    public LPFN_Packet<C_Pkt_LStoCL_FacebookRankResult  > m_pfFacebookRankResult;
    public LPFN_Packet<C_Pkt_LStoCL_FriendTime      > m_pfFriendTime;
    public LPFN_Packet<C_Pkt_LStoCL_HeroDrawCardResult  > m_pfHeroDrawCardResult;
    public LPFN_Packet<C_Pkt_LStoCL_Item            > m_pfItem;
    public LPFN_Packet<C_Pkt_SStoCL_Result          > m_pfResult;
    public LPFN_Packet<C_Pkt_LStoCL_StageResult     > m_pfStageResult;
    public LPFN_Packet<C_Pkt_PStoWB_PurchasesPlay8DiamondResult  > m_pfPurchasesPlay8DiamondResult;
    public LPFN_Packet<C_Pkt_PStoWB_PurchasesPlay8CheckResult    > m_pfPurchasesPlay8CheckResult;
    public LPFN_Packet<C_Pkt_PStoWB_PurchasesPlay8DepositResult  > m_pfPurchasesPlay8DepositResult;
    public LPFN_Packet<C_Pkt_PStoCL_TreasureResult  > m_pfTreasureResult;
    #endregion
    //---------------------------------------------------------

    //---------------------------------------------------------
    //=========================================================================================
    private const string                             m_szBackend = "server_backend";
    /// <summary>
    /// These names are the first argument to the Network object's Send and select the logical
    /// server. Each group of Send_ helpers uses one of them, except the Play8 and treasure-create
    /// helpers in the local group, which use the payment name.
    /// </summary>
    private const string                             m_szBot     = "server_bot";
    private const string                             m_szLocal   = "server_local";
    private const string                             m_szPayment = "server_payment";
    #endregion
}
