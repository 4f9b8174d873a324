/*
 * Packet 2301 carrying purchase, point and diamond numbers.
 */
using LibUnity;

public class C_Pkt_PStoWB_PurchasesPlay8DiamondResult : C_Packet
{
	public C_Pkt_PStoWB_PurchasesPlay8DiamondResult()
		: base(2301)
		{}
	public int m_iPurchases;
	public int m_iPoint;
	public int m_iDiamond;
}
