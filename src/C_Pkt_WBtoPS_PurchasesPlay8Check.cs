/*
 * Packet 2302 carrying an invite code and an account string, both empty by default.
 */
using System;
using LibUnity;

public class C_Pkt_WBtoPS_PurchasesPlay8Check : C_Packet
{
	public C_Pkt_WBtoPS_PurchasesPlay8Check()
		: base(2302)
		{}
	public string	m_szInviteCode = String.Empty;
	public string	m_szFBAccount = String.Empty;
}
