/*
 * Packet 1401, with the same two fields as packet 1400: GUID and m_iTelent.
 */
using LibUnity;

public class C_Pkt_CLtoLS_TelentUpgrade : C_Packet
{
	public C_Pkt_CLtoLS_TelentUpgrade()
		: base(1401)
		{}
	public int m_iGUID;
	public int m_iTelent;
}
