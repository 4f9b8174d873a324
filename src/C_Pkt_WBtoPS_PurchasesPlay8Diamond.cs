/*
 * Packet 2300 carrying purchase and point numbers, with no string fields.
 */
using LibUnity;

public class C_Pkt_WBtoPS_PurchasesPlay8Diamond : C_Packet
{
	public C_Pkt_WBtoPS_PurchasesPlay8Diamond()
		: base(2300)
		{}
	public int m_iPurchases;
	public int m_iPoint;
}
