using System;
using System.Text;

	/// <summary>
	/// Json 和 Byte[]转换
	/// </summary>
	public class JsonToByteArray
	{
		/// <summary>
		/// ASCII encoding turns every non-ASCII character into '?', which the length count below
		/// relies on.
		/// </summary>
		static private ASCIIEncoding m_dataEncoding = new ASCIIEncoding();

		/// <summary>
		/// 数据转换成String
		/// </summary>
		public static string ByteArrayToString(byte[] buffer)
		{
			return m_dataEncoding.GetString(buffer);
		}

		/// <summary>
		/// String转换成数据
		/// </summary>
		public static byte[] StringToByteArray(string jsonObj)
		{           
			return m_dataEncoding.GetBytes(jsonObj);       
		}

		/// <summary>
		/// 计算数据长度
		/// </summary>
		public static UInt16 GetPackageDataLength(JsonPackage pkg)
		{
			UInt16 EncodeCount = 0;
			string jsonString = JsonConvertor<JsonPackage>.Object2Json(pkg);		
			UInt16 jsonCount = (UInt16)m_dataEncoding.GetByteCount(jsonString);
			byte[] buffer = m_dataEncoding.GetBytes(jsonString);
			// Each '?' counts as 2 bytes to allow for a replaced wide character; the larger of the
			// two counts is kept.
			for (int i = 0; i < buffer.Length; ++i)
			{
				if (buffer[i] == '?')
					EncodeCount += 2;
				else
					EncodeCount += 1;
			}
			jsonCount = jsonCount < EncodeCount ? EncodeCount : jsonCount;
			// The count holds the head's old length field; the new length counts its own digits
			// instead, e.g. 99 with an old "8" gives 98 + 3 = 101. The cast wraps past 65535.
			int rest = jsonCount - pkg.Head.DataLength.ToString().Length;
			int length = rest;
			while (length != rest + length.ToString().Length)
				length = rest + length.ToString().Length;
			return (UInt16)length;
		}	
	}
