/*
 * Packet 2200 carrying a GUID and a purchase token string that starts empty.
 */
using System;
using LibUnity;

public class C_Pkt_CLtoLS_PurchasesApple : C_Packet
{
	public C_Pkt_CLtoLS_PurchasesApple()
		: base(2200)
		{}
	public int m_iGUID;
	public string	m_szPurchasesToken = String.Empty;
}
