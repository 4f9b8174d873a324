/*
 * Packet 2303 carrying a result code plus the same two string fields as packet 2302.
 */
using System;
using LibUnity;

public class C_Pkt_PStoWB_PurchasesPlay8CheckResult : C_Packet
{
	public C_Pkt_PStoWB_PurchasesPlay8CheckResult()
		: base(2303)
		{}
	public int		m_iResult;
	public string	m_szInviteCode = String.Empty;
	public string	m_szFBAccount = String.Empty;
}
