/// <summary>
/// String table ids of tips.
/// </summary>
public enum eLangTip
{
	FailServer			= 373,
	WaitAmin			= 387,
}
