/// <summary>
/// Menu pages opened by UIControl.ChangePage; the page class of each is named in UIControl.
/// Serialized in button prefabs (UI_BtnMainMenu, UI_BtnNormal, UI_BtnClose, UI_BtnGameNormal), so
/// the values must not change.
/// </summary>
public enum UI_Name
{
	Null				= 0,
	Login				= 1,
	Main				= 2,
	Maps				= 3,
	DrawCard			= 4,
	/// <summary>
	/// Equals eRoom.Fight and Panel_Type.Type_Friend: G_Friend compares iNowType with it.
	/// </summary>
	Social				= 5,
	Buy					= 6,
	Else				= 7,
	Gift				= 8,
	GetAllGift			= 9,		//不開頁面
	FaceBook			= 10,		//不開頁面
	HeroInfo			= 11,
	CheckIncrease		= 12,
	LevelUp				= CheckIncrease,
	Telent				= 13,
	Invite				= 14,
	ArmyList			= 15,		//P_ArmyList, opened by prefab buttons only
}
