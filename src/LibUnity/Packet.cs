/*
 * Dispatches JSON packets to handlers chosen by their p_idx field. Add registers one handler per
 * packet type, reading the id from a freshly constructed instance. Recv decodes the bytes and
 * reads only the header to find the id, then passes the whole JSON to that handler. Send writes
 * JSON followed by a newline and a NUL.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace LibUnity
{
    public class Packet
    {
        Dictionary<int, IPacketProc> m_Packet = new Dictionary<int, IPacketProc>();

        public Packet()
        {
        }

        /// <summary>
        /// 패킷을 추가한다
        /// </summary>
        /// <returns>result</returns>
        public bool Add<T>(LPFN_Packet<T> pfPacket) where T : LibUnity.PacketBase, new()
        {
            // The id comes from T's parameterless constructor, so each packet type must set p_idx
            // there, and a second type with the same id is rejected.
            T ccPacket = new T();
            if (ccPacket == null)
            {
                return Output.Err("packet is null", this);
            }
            if (pfPacket == null)
            {
                return Output.Err("process is null(" + Convert.ToString(ccPacket) + ")", this);
            }
            if (m_Packet.ContainsKey(ccPacket.p_idx))
            {
                return Output.Err("already exist(" + Convert.ToString(ccPacket) + ")", this);
            }
            m_Packet.Add(ccPacket.p_idx, new PacketProc<T>(pfPacket));

            return true;
        }

        /// <summary>
        /// 패킷을 받는다
        /// </summary>
        /// <param name="cPacket">buffer</param>
        /// <returns>result</returns>
        public bool Recv(byte[] cPacket)
        {
            // Null or empty input means nothing arrived and is not treated as an error.
            if (cPacket == null)
            {
                return true;
            }
            if (cPacket.Length <= 0)
            {
                return true;
            }
            // Send ends every frame with a NUL, which is stripped here before parsing.
            string szJson = System.Text.Encoding.UTF8.GetString(cPacket).Replace("\0", string.Empty);
            PacketBase ccHeader = Json.ToObject<PacketBase>(szJson);
            if (!m_Packet.ContainsKey(ccHeader.p_idx))
            {
                return Output.Err("packet not exist", this);
            }
            if (!m_Packet[ccHeader.p_idx].Process(szJson))
            {
                return Output.Err("process failed", this);
            }

            return true;
        }

        /// <summary>
        /// 패킷을 보낸다
        /// </summary>
        /// <param name="Packet">packet</param>
        /// <returns>result</returns>
        public byte[] Send(object Packet)
        {
            return Encoding.UTF8.GetBytes(LibUnity.Json.ToString(Packet) + "\n\0");
        }
    }
}
