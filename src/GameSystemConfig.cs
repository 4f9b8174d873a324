/// <summary>
/// Codes shared with the server: data request codes (Send_Data m_iData), result codes, the friend
/// timer kinds and item ids. The server uses the same numbers, so none of them may change alone.
/// </summary>
public class GameSystemConfig
{
	/// <summary>
	/// Data request codes, sent as Send_Data m_iData.
	/// </summary>
	public enum Protocol
	{
		CsOpenFun				= 1,		//玩家資料
	}
}

/// <summary>
/// Send_Data codes of the login server.
/// </summary>
public enum ENUM_LoginSystem
{
	ENUM_LoginSystem_PlayerData			= (int)GameSystemConfig.Protocol.CsOpenFun,
}

/// <summary>
/// Send_Data codes by data name.
/// </summary>
public enum NetName
{
	HERO_DATA				= 2,		//英雄卡
	ITEM_DATA				= 4,		//道具背包
}

/// <summary>
/// Send_Data codes passed as plain ints; 5 (stages) and 6 (activities) are the literals of
/// Data_Activity.
/// </summary>
public static class eCL2LS_PacketID
{
	public const int eC2S_DataHeroIncrease	= (int)NetName.HERO_DATA;
	/// <summary>
	/// Answered with the item bag, so a page asking for both gets one hero card result only.
	/// </summary>
	public const int eC2S_DataHeroProtect	= (int)NetName.ITEM_DATA;
	public const int eCL2LS_GiftData		= 7;
	public const int eCL2LS_InviteData		= 8;
}

/// <summary>
/// Result codes of packet 100. Sys_Tip routes them by range: Data 2000, Login 3000, Stage 4000,
/// Telent 5000, Gift 6000, Item 7000, HeroCard 9000, Friend 10000, Invite 12000, Purchases 13000,
/// Treasure 16000.
/// </summary>
public enum ENUM_Result
{
	ENUM_Result_DataBase							= 1,
	ENUM_Result_Login_KickFilter					= 2,

	ENUM_Result_Data_SuccessPlayerUpdate			= 2000,
	ENUM_Result_Data_SuccessStage					= 2001,
	ENUM_Result_Data_SuccessGift					= 2002,
	ENUM_Result_Data_SuccessItemBag					= 2003,
	ENUM_Result_Data_SuccessActivityMultiExp		= 2004,
	ENUM_Result_Data_SuccessActivityMultiMoney		= 2005,
	ENUM_Result_Data_SuccessHeroCards				= 2006,

	ENUM_Result_Login_Create						= 3000,
	ENUM_Result_Login_FBBlock						= 3001,

	ENUM_Result_Stage_Success						= 4000,
	ENUM_Result_Stage_Close							= 4001,
	ENUM_Result_Stage_Energy						= 4002,
	ENUM_Result_Stage_HeroAtk						= 4003,
	ENUM_Result_Stage_HeroDef						= 4004,
	ENUM_Result_Stage_SoldierCount					= 4005,

	ENUM_Result_Telent_UnlockSuccess				= 5000,
	ENUM_Result_Telent_UpgradeSuccess				= 5001,
	ENUM_Result_Telent_Diamond						= 5002,
	ENUM_Result_Telent_Money						= 5003,

	ENUM_Result_Gift_Success						= 6000,
	ENUM_Result_Gift_Limit							= 6001,

	ENUM_Result_Item_Success						= 7000,
	ENUM_Result_Item_Item							= 7001,
	ENUM_Result_Item_PayDiamond						= 7002,

	ENUM_Result_HeroCard_IncreaseSuccess			= 9000,
	ENUM_Result_HeroCard_IncreaseFailed				= 9001,
	ENUM_Result_HeroCard_Diamond					= 9002,
	ENUM_Result_HeroCard_FriendPoint				= 9003,
	ENUM_Result_HeroCard_DelItem					= 9004,

	ENUM_Result_Friend_TimeFight					= 10000,
	ENUM_Result_Friend_TimeFriendPoint				= 10001,
	ENUM_Result_Friend_FriendPointSuccess			= 10002,

	ENUM_Result_Invite_Success						= 12000,
	ENUM_Result_Invite_Facebook						= 12001,
	ENUM_Result_Invite_InviteCode					= 12002,

	ENUM_Result_PurchasesGoogle_Success				= 13000,
	ENUM_Result_PurchasesGoogle_FackbookBind		= 13001,

	ENUM_Result_PurchasesApple_Success				= 14000,
	ENUM_Result_PurchasesApple_FackbookBind			= 14001,

	ENUM_Result_Treasure_Success					= 16000,
}

/// <summary>
/// Which friend timer Send_FriendTime asks for: helper choice before a fight, or friend points.
/// </summary>
public enum eTimeList
{
	Fight					= 1,
	Send					= 2,
}

/// <summary>
/// Item ids of the bag that the code names.
/// </summary>
public enum Bag
{
	Energy					= 21,		//體力
}
