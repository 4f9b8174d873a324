using LibUnity;

/// <summary>
/// Packet id 1301, sent when a stage ends. Each ID array is paired index for index with its Lv and
/// Count arrays, so paired arrays must have the same length.
/// </summary>
public class C_Pkt_CLtoLS_StageOver : C_Packet
{
	public C_Pkt_CLtoLS_StageOver()
		: base(1301)
		{}
	public int		m_iGUID;
	public int		m_iStageID;
	public int		m_iDifficult;
	public int		m_iTime;
	public bool		m_bWinLose;
	public bool		m_bTarget;
	public int		m_iPause;
	public int		m_iAttack;
	public int		m_iGUIDFriend;
	public int		m_iHeroFriend;
	/// <summary>
	/// m_SoldierLv and m_SoldierCount must match this array in length.
	/// </summary>
	public int[]	m_SoldierID = new int[0];	//보병 아이디
	public int[]	m_SoldierLv = new int[0];	//보병 레벨
	public int[]	m_SoldierCount = new int[0];	//보병 수량
	/// <summary>
	/// m_HeroLv and m_HeroCount must match this array in length.
	/// </summary>
	public int[]	m_HeroID = new int[0];		//영웅 아이디
	public int[]	m_HeroLv = new int[0];		//영웅 레벨
	public int[]	m_HeroCount = new int[0];	//영웅 수량
	public int[]	m_SkillID = new int[0];		//스킬 아이디
	public int[]	m_SkillCount = new int[0];	//스킬 수량
	public int[]	m_KillID = new int[0];		//처치 아이디
	public int[]	m_KillCount = new int[0];	//처치 수량
	public int[]	m_ItemID = new int[0];		//아이템 아이디
	public int[]	m_ItemCount = new int[0];	//아이템 수량
}
