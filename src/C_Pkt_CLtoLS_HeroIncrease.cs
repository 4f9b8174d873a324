/*
 * Packet 1700 carrying a GUID and a hero value.
 */
using LibUnity;

public class C_Pkt_CLtoLS_HeroIncrease : C_Packet
{
	public C_Pkt_CLtoLS_HeroIncrease()
		: base(1700)
		{}
	public int	m_iGUID;
	public int	m_iHero;
}
