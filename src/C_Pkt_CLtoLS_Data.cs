/*
 * Packet with code 1000 carrying a GUID, a data value and a language value.
 */
using LibUnity;

public class C_Pkt_CLtoLS_Data : C_Packet
{
	public C_Pkt_CLtoLS_Data()
		: base(1000)
		{}
	public int	m_iGUID;
	public int	m_iData;
	public int	m_iLanguage;
}
