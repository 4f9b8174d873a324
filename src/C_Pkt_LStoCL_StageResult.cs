/*
 * Packet 1302 with stage, difficulty, old and new scores and stars, three flags, and an item array
 * that starts empty.
 */
using LibUnity;

public class C_Pkt_LStoCL_StageResult : C_Packet
{
	public C_Pkt_LStoCL_StageResult()
		: base(1302)
		{}
	public int		m_iStageID;
	public int		m_iDifficult;
	public int		m_iScoreOld;
	public int		m_iScoreNew;
	public int		m_iStarOld;
	public int		m_iStarNew;
	public bool		m_bChallage;
	public bool		m_bIron;
	public bool		m_bDoubleReward;
	public int[] m_Item = new int[0];
}
