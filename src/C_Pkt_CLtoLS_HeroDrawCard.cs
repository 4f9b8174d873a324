/*
 * Packet 1701 carrying a GUID and a type value.
 */
using LibUnity;

public class C_Pkt_CLtoLS_HeroDrawCard : C_Packet
{
	public C_Pkt_CLtoLS_HeroDrawCard()
		: base(1701)
		{}
	public int	m_iGUID;
	public int	m_iType;
}
