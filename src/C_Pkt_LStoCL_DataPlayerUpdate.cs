using LibUnity;

/// <summary>
/// Packet id 1002; its handler overwrites all four balances at once, so every field must hold the
/// full current value.
/// </summary>
public class C_Pkt_LStoCL_DataPlayerUpdate : C_Packet
{
	public C_Pkt_LStoCL_DataPlayerUpdate()
		: base(1002)
		{}
	public int	m_iMoney;					//입력된 돈
	public int	m_iEnergy;					//입력된 에너지
	public int	m_iDiamond;					//입력된 다이아몬드
	public int	m_iFriendPoint;				//입력된 친구 포인트
}
