using LibUnity;

/// <summary>
/// Packet id 1500; claims one gift, where 1501 claims them all.
/// </summary>
public class C_Pkt_CLtoLS_GiftSingle : C_Packet
{
	public C_Pkt_CLtoLS_GiftSingle()
		: base(1500)
		{}
	public int	m_iGUID;
	public int	m_iItem;	//하나씩 받을때 사용하는 아이디
}
