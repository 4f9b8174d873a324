/*
 * Packet 2402 carrying a result code plus server and serial strings, both empty by default.
 */
using System;
using LibUnity;

public class C_Pkt_PStoCL_TreasureResult : C_Packet
{
	public C_Pkt_PStoCL_TreasureResult()
		: base(2402)
		{}
	public int m_iResult;
	public string m_szServer = String.Empty;
	public string m_szSerial = String.Empty;
}
