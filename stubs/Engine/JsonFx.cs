// Stand-in for JsonFx.Json (not served by NuGet): any value, a bare string too, is written as
// JSON, and text is read back into the asked type. The work is handed on to LitJson; objects read
// as Hashtable, arrays as object[].
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;
using LitJson;

namespace JsonFx.Json
{
    public class JsonWriter
    {
        StringBuilder m_output;

        public JsonWriter(StringBuilder output)
        {
            m_output = output;
        }

        public void Write(object value)
        {
            // LitJson writes a bare value only inside an array or object.
            string array = JsonMapper.ToJson(new object[] { value });
            m_output.Append(array, 1, array.Length - 2);
        }
    }

    public class JsonReaderSettings
    {
        public bool AllowNullValueTypes;
    }

    public class JsonDataReader
    {
        /// <summary>
        /// The settings, AllowNullValueTypes included, are stored but never read, so they change
        /// nothing in this stub, unlike JsonFx, which honours them.
        /// </summary>
        JsonReaderSettings m_settings;

        public JsonDataReader(JsonReaderSettings settings)
        {
            m_settings = settings;
        }

        public object Deserialize(TextReader input, Type type)
        {
            string text = input.ReadToEnd();
            JsonData value = JsonMapper.ToObject("[" + text + "]")[0];
            return Convert(value, type);
        }

        static object Convert(JsonData value, Type type)
        {
            if (value == null) return null;
            if (type == typeof(object) || type == typeof(Hashtable) || type == typeof(IDictionary))
                return Plain(value);
            if (type.IsArray)
            {
                Type element = type.GetElementType();
                Array array = Array.CreateInstance(element, value.Count);
                for (int i = 0; i < value.Count; i++) array.SetValue(Convert(value[i], element), i);
                return array;
            }
            if (type.IsPrimitive || type == typeof(string) || type == typeof(decimal))
                return System.Convert.ChangeType(Plain(value), type, CultureInfo.InvariantCulture);
            return JsonMapper.ToObject(value.ToJson(), type);
        }

        static object Plain(JsonData value)
        {
            if (value == null) return null;
            if (value.IsObject)
            {
                Hashtable table = new Hashtable();
                foreach (string key in ((IDictionary)value).Keys) table[key] = Plain(value[key]);
                return table;
            }
            if (value.IsArray)
            {
                object[] list = new object[value.Count];
                for (int i = 0; i < value.Count; i++) list[i] = Plain(value[i]);
                return list;
            }
            if (value.IsString) return (string)value;
            if (value.IsBoolean) return (bool)value;
            if (value.IsInt) return (int)value;
            if (value.IsLong) return (long)value;
            return (double)value;
        }
    }
}
