/*
 * Packet 2100 carrying a GUID plus token, product and order strings, each initialised to empty
 * rather than null.
 */
using System;
using LibUnity;

public class C_Pkt_CLtoLS_PurchasesGoogle : C_Packet
{
	public C_Pkt_CLtoLS_PurchasesGoogle()
		: base(2100)
		{}
	public int m_iGUID;
	public string	m_szPurchasesToken = String.Empty;
	public string	m_szProductID = String.Empty;
	public string	m_szOrderID = String.Empty;
}
