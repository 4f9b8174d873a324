using LibUnity;

/// <summary>
/// Packet id 1005; m_iTelent is used directly as an index into the player talent table.
/// </summary>
public class C_Pkt_LStoCL_DataTelent : C_Packet
{
	public C_Pkt_LStoCL_DataTelent()
		: base(1005)
		{}
	public int	m_iTelent;					//입력된 특성 아이디
	public int	m_iLevel;					//입력된 특성 레벨
}
