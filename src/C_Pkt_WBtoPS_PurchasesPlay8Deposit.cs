/*
 * Packet 2304 carrying purchase and point numbers plus invite code and account strings, both
 * strings empty by default.
 */
using System;
using LibUnity;

public class C_Pkt_WBtoPS_PurchasesPlay8Deposit : C_Packet
{
	public C_Pkt_WBtoPS_PurchasesPlay8Deposit()
		: base(2304)
		{}
	public int	m_iPurchases;
	public int	m_iPoint;
	public string	m_szInviteCode = String.Empty;
	public string	m_szFBAccount = String.Empty;
}
