using LibUnity;

/// <summary>
/// Packet id 1802; m_FBUserID and m_Score are read as parallel arrays, index for index.
/// </summary>
public class C_Pkt_LStoCL_FacebookRankResult : C_Packet
{
	public C_Pkt_LStoCL_FacebookRankResult()
		: base(1802)
		{}
	public int		m_iStage;					//스테이지 상승순서대로
	public int		m_iDifficult;				//난이도..
	public string[] m_FBUserID = new string[0];	//요청된 유저 GUID(최대 10명)
	/// <summary>
	/// Must have the same length as m_FBUserID.
	/// </summary>
	public int[]	m_Score = new int[0];		//점수 순서대로...
}
