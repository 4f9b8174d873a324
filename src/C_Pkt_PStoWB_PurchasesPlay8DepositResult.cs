/*
 * Packet 2305 carrying purchase, point and result numbers plus the invite code and account strings
 * also found in packet 2304.
 */
using System;
using LibUnity;

public class C_Pkt_PStoWB_PurchasesPlay8DepositResult : C_Packet
{
	public C_Pkt_PStoWB_PurchasesPlay8DepositResult()
		: base(2305)
		{}
	public int		m_iPurchases;
	public int		m_iPoint;
	public int		m_iResult;
	public string	m_szInviteCode = String.Empty;
	public string	m_szFBAccount = String.Empty;
}
