/*
 * Packet 1200 carrying only a GUID.
 */
using LibUnity;

public class C_Pkt_CLtoLS_LoginGUID : C_Packet
{
	public C_Pkt_CLtoLS_LoginGUID()
		: base(1200)
		{}
	public int m_iGUID;
}
