/*
 * Packet 2400 carrying a GUID and a serial string that starts empty.
 */
using System;
using LibUnity;

public class C_Pkt_CLtoLS_Treasure : C_Packet
{
	public C_Pkt_CLtoLS_Treasure()
		: base(2400)
		{}
	public int		m_iGUID;
	public string	m_szSerial = String.Empty;
}
