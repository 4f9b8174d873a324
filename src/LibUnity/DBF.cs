/*
 * Loads tables of records from newline-separated JSON, one record per line, and keeps them in
 * memory by name. DBFBase turns each line into an object through a caller-supplied converter and
 * stores it under the record's integer GUID field. DBF holds many DBFBase tables under string
 * names and forwards lookups to them, and reloading a name replaces its table whole.
 */
namespace LibUnity
{
    #region Exchange
    using System;
    using System.IO;
    using System.Text;
    using System.Collections;
    using System.Collections.Generic;

    public class DBFBase: IEnumerable
    {
        /// <summary>
        /// Records keyed by GUID, where a later line with the same GUID overwrites an earlier one,
        /// so lines with GUIDs 5, 7, 5 leave two entries, 5 holding the third line.
        /// </summary>
        private Dictionary<int, object> m_Data = new Dictionary<int, object>(); 

        public DBFBase()
        {
        }

        public IEnumerator GetEnumerator()
        {
            return m_Data.GetEnumerator();
        }

        public bool LoadFile(string szFilePath, LPFN_DBF pfDBF)
        {
            using StreamReader ccReader = new StreamReader(szFilePath, Encoding.Default);
            if (ccReader == null) {
                return Output.Err("read file failed", this);
            }

            string szJsonData = string.Empty;
            string szJsonLine = string.Empty;

            // Each line is written back with a trailing newline, so the line-per-record layout
            // reaches LoadJson unchanged.
            while ((szJsonLine = ccReader.ReadLine()) != null) {
                szJsonData += szJsonLine;
                szJsonData += "\n";
            }
            return LoadJson(szJsonData, pfDBF);
        }

        public bool LoadJson(string szJsonData, LPFN_DBF pfDBF)
        {
            // Clearing first means a reused table holds only the records of its latest load.
            m_Data.Clear();

            string[] listJson = szJsonData.Split( new char[]{ '\n' });
            if (listJson.Length <= 0) {
                return Output.Err("json empty", this);
            }

            for (int i = 0; i < listJson.Length; ++i) {
                string szJsonLine = listJson[i];

                // Lines that give null or empty data are skipped rather than failing the whole
                // load.
                JsonData ccData = Json.ToJsonData(szJsonLine);
                if (ccData == null) {
                    continue;
                }

                if (ccData.Empty()) {
                    continue;
                }

                // The GUID field must convert to int, and whatever the converter returns is stored
                // as is, null included.
                m_Data[(int) ccData.Get("GUID")] = pfDBF(ccData);
    
            }
            return true;
        }
    
        public object Get(int iIndex)
        {
            // Null comes back both for an unknown GUID and for a record the converter turned into
            // null.
            if (m_Data.ContainsKey(iIndex)) {
                return m_Data[iIndex];
            }
            return null;
        }

        public int Size()
        {
            return m_Data.Count;
        }
    }

    public class DBF: IEnumerable
    {
        private Dictionary<string, DBFBase> m_DBF = new Dictionary<string, DBFBase>();
        public DBF()
        {
        }
        public IEnumerator GetEnumerator()
        {
            return m_DBF.GetEnumerator();
        }
        public void Clear()
        {
            m_DBF.Clear();
        }
        public bool AddFile(string szName, string szFilePath, LPFN_DBF pfDBF)
        {

            // A fresh table is loaded before m_DBF is touched, so a failed load leaves any table
            // already registered under szName in place.
            DBFBase ccDBF = new DBFBase();
            if (!ccDBF.LoadFile(szFilePath, pfDBF))
            {
                return Output.Err("load dbf failed", this);
            }

            m_DBF[szName] = ccDBF;
            return true;
        }
        public bool AddJson(string szName, string szJsonData, LPFN_DBF pfDBF)
        {

            DBFBase ccDBF = new DBFBase();
            if (!ccDBF.LoadJson(szJsonData, pfDBF))
            {
                return Output.Err("load dbf failed", this);
            }

            m_DBF[szName] = ccDBF;
            return true;
        }

        public DBFBase Get(string szName)
        {
            if (m_DBF.ContainsKey(szName)) {
                return m_DBF[szName];
            }
            return null;
        }
        /// <summary>
        /// Null here means either the name or the GUID was not found.
        /// </summary>
        public object Get(string szName, int iIndex)
        {
            if (m_DBF.ContainsKey(szName))
            {
                return m_DBF[szName].Get(iIndex);
            }
            return null;
        }
        public List<string> DBFName()
        {
            return new List<string>(m_DBF.Keys);
        }
    }
    #endregion
}
