/// <summary>
/// Tutorial steps that code outside Teach waits on; the values are eTeach ordinals.
/// </summary>
public enum eNoviceStep
{
	ClickSkillUp		= (int)eTeach.WaitServerLvUp,
}
