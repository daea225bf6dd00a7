/*
 * JSON packet holding a JsonHead, a package type and a string payload. Assigning Data writes the
 * length from JsonToByteArray.GetPackageDataLength into the head, so a head must exist first; the
 * parameterless constructor leaves it null, while the command constructor creates one and an empty
 * payload.
 */
using System;


public class JsonPackage
{
    private JsonHead _Head;

    public UInt16 PackageType
    {
        get { return m_packageType; }
        set { m_packageType = value; }
    }

    public JsonHead Head
    {
        get { return _Head; }
        set { _Head = value;  }
    }

    private String _Data;
    public String Data
    {
        get { return _Data; }
        set { _Data = value; _Head.DataLength = JsonToByteArray.GetPackageDataLength(this); }
    }

    private UInt16 m_packageType;
    public UInt16 GetCommand()
    {
        return _Head.CommandType;
    }

    public JsonPackage()
    { 
    }

    public JsonPackage(UInt16 cmd)
    {        
        _Head = new JsonHead(cmd);
        _Data = string.Empty;        
    }
}
