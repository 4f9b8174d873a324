/*
 * Keeps one TCP connection. Start connects within a three-second limit and starts a background
 * thread that reads the stream and queues every NUL-terminated message, terminator included. Recv
 * dequeues those messages one at a time. The queue is the only state shared with the reader thread
 * and is always touched under its own lock. Send writes synchronously on the calling thread. Start
 * calls Stop first, so a new connection drops the old one along with its queued messages.
 */
namespace LibUnity
{
    using System;
    using System.Collections.Generic;
    using System.Net.Sockets;
    using System.Threading;

    /// <summary>
    /// TCP client. A background reader cuts the stream into messages, each ending in a NUL byte,
    /// so Recv hands out one whole message a call and never blocks the frame.
    /// </summary>
    public class Socket
    {
        private TcpClient m_ccClient = null;
        private NetworkStream m_ccStream = null;
        private Queue<byte[]> m_listRecv = new Queue<byte[]>();
        /// <summary>
        /// Set only by a successful Start; cleared by Stop, by a failed Send, or when the current
        /// connection's reader ends.
        /// </summary>
        private bool m_bRunning = false;

        public bool Start(string szIP, int iPort)
        {
            Stop();
            try
            {
                TcpClient ccClient = new TcpClient();
                // The limit is 3000 ms and the client is closed on timeout. A connect error
                // surfaces from Wait wrapped in an AggregateException, which GetBaseException
                // unwraps for the message.
                if (!ccClient.ConnectAsync(szIP, iPort).Wait(3000))
                {
                    ccClient.Close();
                    return Output.Err("connect timeout", this);
                }
                m_ccClient = ccClient;
                m_ccStream = ccClient.GetStream();
                m_bRunning = true;
                Thread ccThread = new Thread(Read);
                ccThread.IsBackground = true;
                // The client goes to the thread as its state, so the reader keeps its own
                // reference after Stop nulls the field.
                ccThread.Start(ccClient);
                return true;
            }
            catch (Exception ccError)
            {
                return Output.Err(ccError.GetBaseException().Message, this);
            }
        }

        public void Stop()
        {
            m_bRunning = false;
            if (m_ccClient != null)
            {
                // Closing the client ends the reader's blocking Read, so the old thread leaves its
                // loop.
                m_ccClient.Close();
                m_ccClient = null;
                m_ccStream = null;
            }
            // The queue is cleared under the lock because the reader may still be enqueueing.
            lock (m_listRecv)
            {
                m_listRecv.Clear();
            }
        }

        public bool IsRunning()
        {
            return m_bRunning;
        }

        public bool Send(byte[] cData)
        {
            if (!m_bRunning || m_ccStream == null)
            {
                return false;
            }
            try
            {
                m_ccStream.Write(cData, 0, cData.Length);
                return true;
            }
            catch (Exception ccError)
            {
                // After a failed write, Send returns false until Start connects again.
                m_bRunning = false;
                return Output.Err(ccError.GetBaseException().Message, this);
            }
        }

        public byte[] Recv()
        {
            lock (m_listRecv)
            {
                // Null means no complete message has arrived yet; bytes after the last NUL stay
                // with the reader.
                return m_listRecv.Count > 0 ? m_listRecv.Dequeue() : null;
            }
        }

        private void Read(object ccState)
        {
            TcpClient ccClient = (TcpClient)ccState;
            List<byte> listMessage = new List<byte>();
            byte[] cBuffer = new byte[8192];
            try
            {
                NetworkStream ccStream = ccClient.GetStream();
                int iRead;
                while ((iRead = ccStream.Read(cBuffer, 0, cBuffer.Length)) > 0)
                {
                    for (int i = 0; i < iRead; ++i)
                    {
                        // The byte is added before the test so each queued message ends with its
                        // NUL; for "ab\0c", "ab\0" is queued and "c" waits for the next read.
                        listMessage.Add(cBuffer[i]);
                        if (cBuffer[i] == 0)
                        {
                            lock (m_listRecv)
                            {
                                m_listRecv.Enqueue(listMessage.ToArray());
                            }
                            listMessage.Clear();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            // Only the current connection clears the flag, so an old reader that ends after Start
            // made a new connection does not mark the new one stopped.
            if (m_ccClient == ccClient)
            {
                m_bRunning = false;
            }
        }
    }
}
