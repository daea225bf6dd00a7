/*
 * Class form of the packet head for JSON packets, with the same four UInt16 fields as BinaryHead;
 * both length fields default to 8 and ID to 0.
 */
using System;


public class JsonHead {	
	public UInt16 CommandType;
	public UInt16 ID=0;	
	public UInt16 DataLength = 8;
	public UInt16 HeadLength = 8;

	public JsonHead() { }	

	public JsonHead(UInt16 commandType)
	{
		this.CommandType = commandType;
		this.HeadLength = 8;
		this.DataLength = 8;
		this.ID = 0;
	}

	public JsonHead(UInt16 len, UInt16 commandType)
	{
		this.HeadLength = 8;
		this.DataLength = len;
		this.CommandType = commandType;
		this.ID = 0;
	}

	public UInt16 PackLength()
	{
		return this.DataLength;
	}

	public UInt16 GetCommand()
	{
		return this.CommandType;
	}	
}
