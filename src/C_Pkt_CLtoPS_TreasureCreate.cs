/*
 * Packet 2401 carrying class and note numbers, server, serial and limit-time strings, and an item
 * array that starts empty.
 */
using System;
using LibUnity;

public class C_Pkt_CLtoPS_TreasureCreate : C_Packet
{
	public C_Pkt_CLtoPS_TreasureCreate()
		: base(2401)
		{}
	public int	m_iClass;
	public int	m_iNote;
	public string m_szServer = String.Empty;
	public string m_szSerial = String.Empty;
	public string m_szLimitTime = String.Empty;
	public int[] m_Item = new int[0];
}
