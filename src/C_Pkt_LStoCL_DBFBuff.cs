/// <summary>
/// Packet 1108 carrying a buff id, type, priority, value and two float fields.
/// </summary>
public class C_Pkt_LStoCL_DBFBuff : C_Packet
{
	public C_Pkt_LStoCL_DBFBuff()
		: base(1108)
		{}
	public int m_iBuffID;
	public int m_iType;
	public int m_iPriority;
	public int m_iValue;
	public float m_fTime;
	public float m_fPosY;
}
