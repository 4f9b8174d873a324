/*
 * Converts between JSON text and objects by reflection over public instance fields, with LitJson
 * doing the parsing and writing. ToJsonData wraps a parsed tree in LibUnity.JsonData for the
 * table-row casts. ToObject walks the public fields of T and hands each present value to Read.
 * Read builds arrays element by element and sends scalars through the LibUnity.JsonData casts.
 * ToString walks an object the same way through Write, which handles null, string, int, float,
 * bool, enumerables and field-bearing objects.
 */
namespace LibUnity
{
    using System;
    using System.Collections;
    using System.Reflection;
    using LitJson;

    /// <summary>
    /// JSON text to and from the public fields of packet classes, and to table rows; built on
    /// LitJson.
    /// </summary>
    public static class Json
    {
        /// <summary>
        /// Gives null for a blank or unreadable line instead of throwing.
        /// </summary>
        public static JsonData ToJsonData(string szJson)
        {
            if (szJson == null || szJson.Trim().Length == 0)
            {
                return null;
            }
            try
            {
                // The root carries no key name, and the catch turns any parse error into null, the
                // same result as blank input.
                return new JsonData(JsonMapper.ToObject(szJson), string.Empty);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Fills the public fields of a new T, inherited ones included; keys without a field are
        /// ignored, fields without a key keep their defaults.
        /// </summary>
        public static T ToObject<T>(string szJson)
        {
            // Activator.CreateInstance<T> needs a public parameterless constructor on T.
            T ccObject = Activator.CreateInstance<T>();
            // Unlike ToJsonData, a parse error is not caught here and reaches the caller.
            LitJson.JsonData ccData = JsonMapper.ToObject(szJson);
            foreach (FieldInfo ccField in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (ccData.ContainsKey(ccField.Name))
                {
                    ccField.SetValue(ccObject, Read(ccData[ccField.Name], ccField.FieldType));
                }
            }
            return ccObject;
        }

        private static object Read(LitJson.JsonData ccValue, Type ccType)
        {
            if (ccValue == null)
            {
                return null;
            }
            if (ccType.IsArray)
            {
                Type ccElement = ccType.GetElementType();
                // The array length comes from the JSON array's Count, so a field of type int[]
                // filled from [1,2,3] gets three elements whatever its default was.
                Array ccArray = Array.CreateInstance(ccElement, ccValue.Count);
                for (int i = 0; i < ccValue.Count; ++i)
                {
                    ccArray.SetValue(Read(ccValue[i], ccElement), i);
                }
                return ccArray;
            }
            // Scalars go through the LibUnity.JsonData casts so that number kinds convert; a float
            // field read from JSON 3 gets 3f.
            JsonData ccData = new JsonData(ccValue, string.Empty);
            if (ccType == typeof(int))
            {
                return (int)ccData;
            }
            if (ccType == typeof(float))
            {
                return (float)ccData;
            }
            if (ccType == typeof(bool))
            {
                return (bool)ccData;
            }
            // Every other field type is read as a string; a non-string JSON value gives its JSON
            // text, so 5 becomes "5".
            return (string)ccData;
        }

        public static string ToString(object ccObject)
        {
            JsonWriter ccWriter = new JsonWriter();
            Write(ccWriter, ccObject);
            return ccWriter.ToString();
        }

        private static void Write(JsonWriter ccWriter, object ccValue)
        {
            if (ccValue == null)
            {
                ccWriter.Write((string)null);
            }
            else if (ccValue is string)
            {
                ccWriter.Write((string)ccValue);
            }
            else if (ccValue is int)
            {
                ccWriter.Write((int)ccValue);
            }
            else if (ccValue is float)
            {
                // Going through decimal keeps the float's short decimal form: 0.1f cast straight
                // to double writes 0.100000001490116, but through decimal it writes 0.1; NaN or
                // infinity throw OverflowException in that conversion.
                ccWriter.Write((double)(decimal)(float)ccValue);
            }
            else if (ccValue is bool)
            {
                ccWriter.Write((bool)ccValue);
            }
            else if (ccValue is IEnumerable)
            {
                // Arrays and lists become JSON arrays, each item written by the same rules, so
                // nesting recurses.
                ccWriter.WriteArrayStart();
                foreach (object ccItem in (IEnumerable)ccValue)
                {
                    Write(ccWriter, ccItem);
                }
                ccWriter.WriteArrayEnd();
            }
            else
            {
                ccWriter.WriteObjectStart();
                // Only public instance fields are written, with their field names as keys;
                // properties are skipped.
                foreach (FieldInfo ccField in ccValue.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    ccWriter.WritePropertyName(ccField.Name);
                    Write(ccWriter, ccField.GetValue(ccValue));
                }
                ccWriter.WriteObjectEnd();
            }
        }
    }
}
