using LibUnity;

/// <summary>
/// Packet id 1007. The arrays start empty rather than null, so a message without scores still reads
/// safely.
/// </summary>
public class C_Pkt_LStoCL_DataStage : C_Packet
{
	public C_Pkt_LStoCL_DataStage()
		: base(1007)
		{}
	public int	m_iStage;					//스테이지 아이디
	public int	m_iWin;						//스테이지 승리 횟수
	public int	m_iLose;					//스테이지 패배 횟수
	public int	m_iStar;					//스테이지 별점
	/// <summary>
	/// Empty by default, never null unless reassigned.
	/// </summary>
	public int[]	m_HighScore = new int[0];	//스테이지 최고점수
	public int[]	m_Status = new int[0];		//스테이지 클리어 정보
}
