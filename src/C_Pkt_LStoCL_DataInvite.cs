using System;
using LibUnity;

/// <summary>
/// Packet id 1011; its handler refreshes the invite screen, which must already exist.
/// </summary>
public class C_Pkt_LStoCL_DataInvite : C_Packet
{
	public C_Pkt_LStoCL_DataInvite()
		: base(1011)
		{}
	public bool	m_bIsInvite;		//초대 코드 등록 유무
	public int	m_iInviteCount;		//초대 받은수 몇%?
	public string m_szInviteCode = String.Empty;	//초대 코드 16자
}
