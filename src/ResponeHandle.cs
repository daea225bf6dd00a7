/*
 * Response callback that receives an item id, the response as a Hashtable and its RET_TYPE result.
 */
using System.Collections;

public delegate void ResponeHandle(string ItemID, Hashtable responeHashtable, RET_TYPE theType);
