using System;
using LibUnity;

/// <summary>
/// Packet id 1008, one received gift per message.
/// </summary>
public class C_Pkt_LStoCL_DataGift : C_Packet
{
	public C_Pkt_LStoCL_DataGift()
		: base(1008)
		{}
	public int		 m_iItem;				//선물 아이템
	public string	 m_szTime = String.Empty;		//선물 받은 시간 '2014-09-01 13:31:45'
	public string	 m_szNote = String.Empty;		//선물을 보낸 사유
}
