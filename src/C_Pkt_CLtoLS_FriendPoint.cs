/*
 * Packet 1902 holding the requester GUID, a friend GUID and a name that starts empty.
 */
using System;
using LibUnity;

public class C_Pkt_CLtoLS_FriendPoint : C_Packet
{
	public C_Pkt_CLtoLS_FriendPoint()
		: base(1902)
		{}
	public int		m_iGUID;					//요청한자
	public int		m_iGUIDFriend;				//받은자1
	public string	m_szName = String.Empty;		//요청한자의 FB이름
}
