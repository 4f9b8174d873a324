using LibUnity;

/// <summary>
/// Packet id 1900, sent by the client to the login server.
/// </summary>
public class C_Pkt_CLtoLS_FriendTime : C_Packet
{
	public C_Pkt_CLtoLS_FriendTime()
		: base(1900)
		{}
	public int	 m_iGUID;
	public int	 m_iFriendTime;					//몇시간동안 친구요청 가능
	public string[] m_FriendFBUserID = new string[0];	//친구로 등록할 FB_UserID 
}
