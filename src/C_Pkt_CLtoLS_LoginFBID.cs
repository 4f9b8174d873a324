/*
 * Packet 1201 carrying two account strings, each empty by default, and no GUID.
 */
using System;
using LibUnity;

public class C_Pkt_CLtoLS_LoginFBID : C_Packet
{
	public C_Pkt_CLtoLS_LoginFBID()
		: base(1201)
		{}
	public string	m_szFBAccount = String.Empty;
	public string	m_szFBUserID = String.Empty;
}
