/*
 * Packet 1600 carrying a GUID and an item value.
 */
using LibUnity;

public class C_Pkt_CLtoLS_Item : C_Packet
{
	public C_Pkt_CLtoLS_Item()
		: base(1600)
		{}
	public int m_iGUID;
	public int m_iItem;
}
