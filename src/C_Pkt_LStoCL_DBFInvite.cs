/// <summary>
/// Packet 1109 carrying a count and an item value.
/// </summary>
public class C_Pkt_LStoCL_DBFInvite : C_Packet
{
	public C_Pkt_LStoCL_DBFInvite()
		: base(1109)
		{}
	public int	m_iCount;
	public int	m_iItem;
}
