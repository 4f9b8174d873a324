using System;
using LibUnity;

/// <summary>
/// Packet id 1901; each message adds one friend to the social screen.
/// </summary>
public class C_Pkt_LStoCL_FriendTime : C_Packet
{
	public C_Pkt_LStoCL_FriendTime()
		: base(1901)
		{}
	public int		m_iGUIDFriend;				//상대방 GUID
	public int		m_iHero;					//대사..용병
	public int		m_iQuality;					//대사..용병 등급
	public int		m_iLevel;					//대사..용병 레벨
	public string	m_szFBUserID = String.Empty;	//상대방의 fb_userid
	public string	m_szTime = String.Empty;		//성장한 시간 3650day 08:40:30
}
