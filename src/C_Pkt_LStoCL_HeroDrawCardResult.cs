using LibUnity;

/// <summary>
/// Packet id 1702; the paired Old and New fields let the screen show the change a draw made.
/// </summary>
public class C_Pkt_LStoCL_HeroDrawCardResult : C_Packet
{
	public C_Pkt_LStoCL_HeroDrawCardResult()
		: base(1702)
		{}
		
	public int		m_iHero;			//운좋게도 뽑혔네..
		public int		m_iQualityDraw;		//성급가능 최대 등급
		public int		m_iQualityOld;		//성급 전
		public int		m_iQualityNew;		//성급 후
		public int		m_iLevelOld;		//이전에 들고있는 영자의 레벨
		public int		m_iLevelNew;		//올라간 레벨...
		public int		m_iExpOld;			//이전에 들고있는 영자의 경험치
		public int		m_iExpNew;			//올라간 경험치..
}
