/// <summary>
/// Packet 100 with one result code that cServer logs and hands to CheckServerTip.
/// </summary>
public class C_Pkt_SStoCL_Result : C_Packet
{
	public C_Pkt_SStoCL_Result()
		: base(100)
		{}

	public int m_iResult;
}
