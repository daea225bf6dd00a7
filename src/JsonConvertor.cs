using UnityEngine;
using System.IO;
using System.Text;

using JsonFx.Json;

	/// <summary>
	/// Converts instances to their JSON representation.
	/// </summary>
	public class JsonConvertor<T>
	{
		#region Methods
		/// <summary>
		/// Serializes an object to JSON.
		/// </summary>
		public static string Object2Json(T obj)
		{
			// A null object gives an empty string instead of "null".
			if (obj == null)
				return string.Empty;

			StringBuilder sb = new StringBuilder();
			JsonWriter writer = new JsonWriter(sb);
			writer.Write(obj);
			
			return sb.ToString();
		}

		/// <summary>
		/// Converts a JSON encoded string into an object of a specified type.
		/// </summary>
		public static T Json2Object(string json)
		{
			// A parse failure of any kind returns default(T), which is null for reference types,
			// and the exception is dropped.
			T _Obj = default(T);
			try
			{
				StringReader reader = new StringReader(json);
				JsonReaderSettings _Settings = new JsonReaderSettings();
				// Lets JSON null values be read into nullable value types.
				_Settings.AllowNullValueTypes = true;
				JsonDataReader dataReader = new JsonDataReader(_Settings);
				_Obj = (T)dataReader.Deserialize(reader, typeof(T));
			}
			catch
			{
				
			}
			return _Obj; 
		}

		/// <summary>
		/// Unwraps a JsonPackage and parses its Data string as T. A missing package or bad data
		/// gives default(T).
		/// </summary>
		public static T GetDataFromPackageBuffer(string json)
		{
			T _Obj = default(T);
			try
			{
				JsonPackage _JsonPackage = JsonConvertor<JsonPackage>.Json2Object(json);
				_Obj = JsonConvertor<T>.Json2Object(_JsonPackage.Data);
			}catch { }
			return _Obj;
		}
		#endregion
	}
