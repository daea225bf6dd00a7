/*
 * Reads a key from a Hashtable with fallbacks: a null table returns an empty string and a missing
 * key returns the string "0".
 */
using UnityEngine;
using System.Collections;

using System.Collections;


	public class HashHelper {
		

		public static object GetHashtableObject(Hashtable theTable
                                                  ,string thePropertyName)
		{
			if(theTable == null)
			{
				return string.Empty;
			}
			if(theTable.ContainsKey(thePropertyName))
			{
			     return theTable[thePropertyName];
			}
			else
				return "0";
		}
	}
