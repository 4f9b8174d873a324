/*
 * Packet 1400 carrying a GUID and an m_iTelent value.
 */
using LibUnity;

public class C_Pkt_CLtoLS_TelentUnlock : C_Packet
{
	public C_Pkt_CLtoLS_TelentUnlock()
		: base(1400)
		{}
	public int m_iGUID;
	public int m_iTelent;
}
