/*
 * Keeps named books of localized strings, each one a DBF table whose records map a GUID to that
 * record's String field.
 */
namespace LibUnity
{
    #region Exchange
    using System;
    using System.Collections.Generic;

    public class LangBook
    {
        private DBF m_ccBook = new DBF();
        public LangBook()
        {

        }
        /// <summary>
        /// Converter handed to DBF, so the stored value is the record's String field cast to
        /// string.
        /// </summary>
        private object ImportLang(JsonData ccData)
        {
            return (string) ccData.Get("String");
        }

        public bool AddBookFile(string szBook, string szFilePath)
        {
            return m_ccBook.AddFile(szBook, szFilePath, ImportLang);
        }

        public bool AddBookJson(string szBook, string szJsonData)
        {
            return m_ccBook.AddJson(szBook, szJsonData, ImportLang);
        }

        public string GetString(string szBook, int iIndex)
        {
            // Null when the book or the GUID is missing.
            return m_ccBook.Get(szBook, iIndex) as string;
        }
        public List<string> BookIndex()
        {
            return new List<string>(m_ccBook.DBFName());
        }
    }
    #endregion
}
