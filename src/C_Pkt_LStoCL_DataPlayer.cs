using LibUnity;

/// <summary>
/// Packet id 1001; its handler stores the values and then reports login success.
/// </summary>
public class C_Pkt_LStoCL_DataPlayer : C_Packet
{
	public C_Pkt_LStoCL_DataPlayer()
		: base(1001)
		{}
	public int	m_iGUID;					//유저 고유 아이디
	public int	m_iMoney;					//입력된 돈
	public int	m_iEnergy;					//입력된 에너지
	public int	m_iDiamond;					//입력된 다이아몬드
	public int	m_iFriendPoint;				//입력된 친구 포인트
	public int	m_iLoginDays;				//출첵 일자
	public bool	m_bFirstLogin;				//처음 로그인
}
