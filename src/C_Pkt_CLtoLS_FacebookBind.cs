using System;
using LibUnity;

/// <summary>
/// Packet id 1800, sent by the client to the login server.
/// </summary>
public class C_Pkt_CLtoLS_FacebookBind : C_Packet
{
	public C_Pkt_CLtoLS_FacebookBind()
		: base(1800)
		{}
	public int		m_iGUID;
	public string	m_szFBAccount = String.Empty;	//페이스북 계정 이메일이 1차 체크임.
	public string	m_szFBUserID = String.Empty;	//최종 바인드 할 페이스북 고유...
}
