/*
 * Wraps one LitJson value together with the key it was read under, so that a cast on a missing
 * value throws an InvalidCastException naming that key. Get steps into an object and, for a
 * missing key or a non-object, returns a wrapper around null instead of failing, which delays the
 * failure until a value is cast. The numeric casts convert between LitJson's int, long and double
 * kinds.
 */
namespace LibUnity
{
    using System;

    /// <summary>
    /// One parsed JSON value (a table row or a field of it); the casts read it as the row
    /// factories need. Float casts also take JSON integers.
    /// </summary>
    public class JsonData
    {
        private LitJson.JsonData m_ccData;
        private string m_szKey;

        public JsonData(LitJson.JsonData ccData, string szKey)
        {
            m_ccData = ccData;
            m_szKey = szKey;
        }

        public JsonData Get(string szKey)
        {
            if (m_ccData != null && m_ccData.IsObject && m_ccData.ContainsKey(szKey))
            {
                return new JsonData(m_ccData[szKey], szKey);
            }
            return new JsonData(null, szKey);
        }

        public bool Empty()
        {
            // An empty JSON object counts as empty, but an empty array, zero or an empty string do
            // not.
            return m_ccData == null || (m_ccData.IsObject && m_ccData.Count == 0);
        }

        private LitJson.JsonData Value()
        {
            if (m_ccData == null)
            {
                throw new InvalidCastException("json key missing: " + m_szKey);
            }
            return m_ccData;
        }

        public static explicit operator int(JsonData ccData)
        {
            LitJson.JsonData ccValue = ccData.Value();
            if (ccValue.IsDouble)
            {
                // A double truncates toward zero: 2.9 gives 2 and -2.9 gives -2.
                return (int)(double)ccValue;
            }
            if (ccValue.IsLong)
            {
                return (int)(long)ccValue;
            }
            return (int)ccValue;
        }

        public static explicit operator float(JsonData ccData)
        {
            LitJson.JsonData ccValue = ccData.Value();
            if (ccValue.IsInt)
            {
                return (int)ccValue;
            }
            if (ccValue.IsLong)
            {
                return (long)ccValue;
            }
            return (float)(double)ccValue;
        }

        public static explicit operator string(JsonData ccData)
        {
            LitJson.JsonData ccValue = ccData.Value();
            // A non-string value gives its JSON text, for example 5 gives "5" and true gives
            // "true".
            return ccValue.IsString ? (string)ccValue : ccValue.ToJson();
        }

        public static explicit operator bool(JsonData ccData)
        {
            // There is no conversion here, so only a JSON boolean is read.
            return (bool)ccData.Value();
        }
    }
}
