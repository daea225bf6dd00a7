using UnityEngine;
using System.Collections;

using System.Collections;

using System;
using JsonFx.Json;
/// <summary>
/// Object convertor.//对象转换类
/// </summary>
public class ObjectConvertor<T>  
{

	#region Methods

	#region Object2Hashtable
	/// <summary>
	/// Convert object to coolection.//对象转换到集合表
	/// </summary>
	public static Hashtable Object2Hashtable(T obj)
	{
		// Converts by writing JSON and reading it back as a Hashtable; if that fails, the result
		// is null.
		if (obj == null)
			return null;
		
		Hashtable table;
		string JsonString = JsonConvertor<T>.Object2Json(obj);
		table = JsonConvertor<Hashtable>.Json2Object(JsonString);
		
		return table;
	}
	#endregion
	
	#region Object2List
	/// <summary>
	/// Convert object to list string.//对象转换到字符串列表
	/// </summary>
	public static string[] Object2ListString(T obj)
	{
		// Works only when T serializes as a JSON array; otherwise the read back fails and null is
		// returned.
		if (obj == null)
			return null;
		
		string[] values;
		string JsonString = JsonConvertor<T>.Object2Json(obj);
		values = JsonConvertor<string[]>.Json2Object(JsonString);
		
		return values;
	}
	
	/// <summary>
	/// Convert object to list int.//对象转换到整数列表
	/// </summary>
	public static int[] Object2ListInt(T obj)
	{
		// Elements that cannot be read as int make the whole result null.
		if (obj == null)
			return null;
		
		int[] values;
		string JsonString = JsonConvertor<T>.Object2Json(obj);
		values = JsonConvertor<int[]>.Json2Object(JsonString);
		
		return values;
	}
	
	/// <summary>
	/// Convert object to list object.//对象转换到对象列表
	/// </summary>
	public static object[] Object2ListObject(T obj)
	{
		// Both the null check and a failed round trip return null, so callers cannot tell the two
		// apart.
		if (obj == null)
			return null;
		
		object[] values;
		string JsonString = JsonConvertor<T>.Object2Json(obj);
		values = JsonConvertor<object[]>.Json2Object(JsonString);
		
		return values;
	}
	#endregion
	#endregion
}
