/*
 * Packet 1010 carrying a single m_iGUIDMax value.
 */
using LibUnity;

public class C_Pkt_LStoCL_DataGUIDMax : C_Packet
{
	public C_Pkt_LStoCL_DataGUIDMax()
		: base(1010)
		{}
	public int	m_iGUIDMax;
}
