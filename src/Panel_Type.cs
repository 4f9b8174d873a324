/// <summary>
/// The value a page is opened with (UIControl.iNowType) when it serves more than one use.
/// </summary>
public enum Panel_Type
{
	Type_HeroIncrease	= 1,
	Type_HeroToWar		= 2,
	Type_SoldierToWar	= 3,
	/// <summary>
	/// Equals eRoom.Fight: the friend page opened to pick a helper before a fight.
	/// </summary>
	Type_Friend			= 5,
}
