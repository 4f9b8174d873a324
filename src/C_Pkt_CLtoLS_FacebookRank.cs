using LibUnity;

/// <summary>
/// Packet id 1801; the reply arrives as packet 1802.
/// </summary>
public class C_Pkt_CLtoLS_FacebookRank : C_Packet
{
	public C_Pkt_CLtoLS_FacebookRank()
		: base(1801)
		{}
	public int	m_iGUID;
	public int	m_iStage;		//스테이지 아이디
	public int	m_iDifficult;	//난이도
	/// <summary>
	/// Empty by default, so a request built without IDs sends no IDs.
	/// </summary>
	public string[] m_FBUserID = new string[0];	//페이스북 고유 아이디
}
