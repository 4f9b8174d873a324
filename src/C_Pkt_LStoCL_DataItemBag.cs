using LibUnity;

/// <summary>
/// Packet id 1006; its handler passes it to the item bag update.
/// </summary>
public class C_Pkt_LStoCL_DataItemBag : C_Packet
{
	public C_Pkt_LStoCL_DataItemBag()
		: base(1006)
		{}
	public int	m_iItem;					//입력된 아이템 아이디
	public int	m_iCount;					//입력된 아이템 수량
}
