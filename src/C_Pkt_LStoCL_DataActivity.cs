using System;
using LibUnity;

/// <summary>
/// Packet id 1009; each message adds one activity, so duplicates depend on the receiver.
/// </summary>
public class C_Pkt_LStoCL_DataActivity : C_Packet
{
	public C_Pkt_LStoCL_DataActivity()
		: base(1009)
		{}
	public int		 m_iActivityID;					//액티비티 ID 혹은 DBF::Activity
	public int		 m_iIcon;						//액티비티 아이콘
	public int		 m_iType;						//액티비티 종류
	public int		 m_iStage;						//스테이지 번호
	/// <summary>
	/// Only meaningful for attendance activities, as is m_iTimesUP.
	/// </summary>
	public int		 m_iCount;						//출첵 일때 출석횟수 표시
	public int		 m_iTimesUP;					//출첵 일때 만료시간..
	public string	 m_szName = String.Empty;		//액티비티 타이틀
	public string	 m_szNote = String.Empty;		//액티비티 내용	
}
