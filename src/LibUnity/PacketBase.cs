/*
 * Defines the header every packet carries and the wrapper that lets handlers of different packet
 * types share one registry.
 */
namespace LibUnity
{
    public class PacketBase
    {
        public string p_src = string.Empty;
        public string p_tar = string.Empty;
        public int p_idx;
        public PacketBase()
        { }
        public PacketBase(int idx)
        {
            p_idx = idx;
        }
    }


    /// <summary>
    /// Hides T behind IPacketProc so handlers for different types can be held together; Process
    /// deserializes the full JSON as T before calling the handler.
    /// </summary>
    public class PacketProc<T> : IPacketProc
        where T : PacketBase
    {
        private LPFN_Packet<T> m_pfPacket;
        public PacketProc(LPFN_Packet<T> packet)
        {
            m_pfPacket = packet;
        }
        public bool Process(string szJson)
        {
            if (m_pfPacket == null)
            {
                return Output.Err("process is null", this);
            }
            m_pfPacket(Json.ToObject<T>(szJson));
            return true;
        }
    }

}
