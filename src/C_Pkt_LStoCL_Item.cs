/*
 * Packet 1601 with item, type and param; cServer passes it to StaticPoint.pItem.SetItemActive.
 */
using LibUnity;

public class C_Pkt_LStoCL_Item : C_Packet
{
	public C_Pkt_LStoCL_Item()
		: base(1601)
		{}
	public int m_iItem;
	public int m_iType;
	public int m_iParam;
}
