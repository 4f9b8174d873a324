/*
 * Holds address and port pairs. IPList maps keys of any type to host and port entries. IPLocal
 * takes a one-time snapshot of this machine's own addresses as strings.
 */
namespace LibUnity
{
    #region Exchange
    using System;
    using System.Net;
    using System.Net.Sockets;
    using System.Collections;
    using System.Collections.Generic;

    public class IPData
    {
        public string   m_szIP = string.Empty;
        public int      m_iPort = 0;

        public IPData()
        { }
        public IPData(string ip, int port)
        {
            m_szIP  = ip;
            m_iPort = port;
        }
    }

    public class IPList<T>: IEnumerable
    {
        /// <summary>
        /// Adding under an existing key replaces its entry, and Get returns null for keys not
        /// present.
        /// </summary>
        private Dictionary<T, IPData> m_Data = new Dictionary<T, IPData>();
        public IPList()
        {
        }

        public IEnumerator GetEnumerator()
        {
            return m_Data.GetEnumerator();
        }

        public void Clear()
        {
            m_Data.Clear();
        }

        public void Add(T Index, string szIP, int iPort)
        {
            m_Data[Index] = new IPData(szIP, iPort);
        }

        public IPData Get(T Index)
        {
            return m_Data.ContainsKey(Index)? m_Data[Index]: null;
        }

        public int Size()
        {
            return m_Data.Count;
        }

        public bool Empty()
        {
            return m_Data.Count <= 0;
        }
    }

    public class IPLocal: IEnumerable
    {
        List<string> m_Data = new List<string>();
        public IPLocal()
        {
            // The local host name is resolved through DNS in the constructor, so construction
            // waits on the lookup and the list never changes afterwards; entries may mix IPv4 and
            // IPv6 forms.
            IPHostEntry ccHost = Dns.GetHostEntry(Dns.GetHostName());
            foreach (IPAddress ccIP in ccHost.AddressList)
            {
                m_Data.Add(ccIP.ToString());
            }
        }

        public IEnumerator GetEnumerator()
        {
            return m_Data.GetEnumerator();
        }

        public string Get(int iPos)
        {
            // Positions at or past the count give an empty string instead of an exception.
            return (m_Data.Count > iPos)? m_Data[iPos]: string.Empty;
        }

        public int Size()
        {
            return m_Data.Count;
        }

        public bool Empty()
        {
            return m_Data.Count <= 0;
        }
    }
    #endregion
}
