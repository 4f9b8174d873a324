using LibUnity;

/// <summary>
/// Packet id 1300, sent when a stage starts.
/// </summary>
public class C_Pkt_CLtoLS_StageEnter : C_Packet
{
	public C_Pkt_CLtoLS_StageEnter()
		: base(1300)
		{}
	public int	m_iGUID;
	public int	m_iGUIDFriend;  //친구용병을 사용할 상대
	public int	m_iStageID;
	public int	m_iDifficult;
	public int	m_iHeroAtk;		//소유 용병
	public int	m_iHeroDef;		//수성 용병
	public int	m_iHeroFriend;	//친구 용병
	/// <summary>
	/// Empty by default, so a stage entered with no soldiers sends an empty list.
	/// </summary>
	public int[]	m_Soldier = new int[0];	//출전 보병 
}
