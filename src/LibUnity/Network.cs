/*
 * Couples a socket with the packet registry. Process must be called repeatedly to pull received
 * bytes and hand them to the registered handlers, and Send serializes a packet before writing it
 * to the socket.
 */
namespace LibUnity
{
    using System.Net.Sockets;

    public class Network
    {
        private Socket m_ccSocket = new Socket();
        private Packet m_ccPacket = new Packet();

        public bool Start(string szIP, int iPort)
        {
            return m_ccSocket.Start(szIP, iPort);
        }
        public void Stop()
        {
            m_ccSocket.Stop();
        }
        public void Process()
        {
            m_ccPacket.Recv(m_ccSocket.Recv());
        }
        public bool Add<T>(LPFN_Packet<T> pfPacket)
            where T: PacketBase, new()
        {
            return m_ccPacket.Add(pfPacket);
        }

        public bool Send(string szServer, PacketBase ccPacket)
        {
            // This changes the caller's packet: the source is cleared and a null server becomes an
            // empty target.
            ccPacket.p_src = string.Empty;
            ccPacket.p_tar = szServer != null? szServer: string.Empty;
            return m_ccSocket.Send(m_ccPacket.Send(ccPacket));
        }
        public bool IsRunning()
        {
            return m_ccSocket.IsRunning();
        }
    }
}
