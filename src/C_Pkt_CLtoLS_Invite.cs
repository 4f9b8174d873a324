/*
 * Packet 2000 carrying a GUID and an invite code string that starts empty.
 */
using System;
using LibUnity;

public class C_Pkt_CLtoLS_Invite : C_Packet
{
	public C_Pkt_CLtoLS_Invite()
		: base(2000)
		{}
	public int		m_iGUID;
	public string	m_szInviteCode = String.Empty;	//초대직원 16자 코드
}
