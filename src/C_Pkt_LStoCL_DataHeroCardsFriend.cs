using LibUnity;

/// <summary>
/// Packet id 1004; same layout as 1003 but stored as a friend hero.
/// </summary>
public class C_Pkt_LStoCL_DataHeroCardsFriend : C_Packet
{
	public C_Pkt_LStoCL_DataHeroCardsFriend()
		: base(1004)
		{}
	public int	m_iHero;					//영웅 카드의 고유 아이디
	public int	m_iQuality;					//영웅 카드의 최대 등급
	public int	m_iLevel;					//영웅 카드의 최대 레벨
	public int	m_iExp;						//영웅 카드의 최대 경험치
}
