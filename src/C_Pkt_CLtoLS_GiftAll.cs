/*
 * Packet 1501 carrying only a GUID, set after construction.
 */
using LibUnity;

public class C_Pkt_CLtoLS_GiftAll : C_Packet
{
	public C_Pkt_CLtoLS_GiftAll()
		: base(1501)
		{}
	public int	m_iGUID;
}
