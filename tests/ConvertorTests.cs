/*
 * Checks the conversion helpers. Binary head structs and packages are packed to bytes and read
 * back, JSON packages report their own serialized length, and objects convert to tables and lists.
 * Each fact converts a value one way and back, then asserts on the result and on the default or
 * null that bad input gives. One fact swaps Console.Out to catch the message that a failed unpack
 * logs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

public class ConvertorTests
{
    [Fact]
    public void StructsAndBinaryPackagesRoundTripAndABadBufferGivesTheDefault()
    {
        BinaryHead head = new BinaryHead(20, 7);
        byte[] bytes = BinPackageHelper.StructToBytes(head);
        // BinaryHead packs to 8 bytes, so the 3-byte buffer below is too short and must give the
        // default rather than throw.
        Assert.Equal(8, bytes.Length);
        Assert.Equal(head, BinPackageHelper.BytesToStuct<BinaryHead>(bytes));
        Assert.Equal(default(BinaryHead), BinPackageHelper.BytesToStuct<BinaryHead>(new byte[3]));

        BinPackage package = new BinPackage();
        package.Head = new BinaryHead(7);
        package.PackageType = 3;
        package.Data = BinPackageHelper.StructToBytes(new BinaryHead(1, 2));
        // The pack length adds the 8-byte head, the 2-byte package type and the 8 data bytes of
        // the packed BinaryHead(1, 2): 8 + 2 + 8 = 18.
        Assert.Equal(8 + 2 + 8, package.Head.PackLength());
        byte[] buffer = BinPackageHelper.GetNetworkSendBuffer(package);
        BinPackage read = BinPackageHelper.ParseReceiveData(buffer);
        Assert.Equal(7, read.GetCommand());
        Assert.Equal(3, read.PackageType);
        Assert.Equal(package.Data, read.Data);
        // Stuck packets: the next packet's bytes stay out of this one's data.
        Assert.Equal(package.Data, BinPackageHelper.ParseReceiveData(buffer.Concat(buffer).ToArray()).Data);
        Assert.Equal(new BinaryHead(1, 2), BinPackageHelper.ParseDataBufferToStruct<BinaryHead>(buffer));

        StringWriter log = new StringWriter();
        TextWriter console = Console.Out;
        // Console.Out is redirected so the parse failure's log line can be read back. The finally
        // restores it so later tests still write to the real console.
        Console.SetOut(log);
        try
        {
            Assert.Equal(default(BinaryHead), BinPackageHelper.ParseDataBufferToStruct<BinaryHead>(new byte[] { 1, 2, 3 }));
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Contains("收到的字节数组解包异常", log.ToString());
    }

    [Fact]
    public void JsonPackageLengthAndItsDataReadBack()
    {
        JsonPackage package = new JsonPackage(5);
        package.Data = JsonConvertor<int[]>.Object2Json(new[] { 1, 2, 3 });
        string json = JsonConvertor<JsonPackage>.Object2Json(package);
        // The head's DataLength must equal the length of the whole package's JSON, which includes
        // the head and its own length field.
        Assert.Equal(json.Length, package.Head.DataLength);
        // Across the lengths where the length field gains a digit, and when Data is set again.
        for (int size = 0; size < 80; size++)
        {
            JsonPackage sized = new JsonPackage(5);
            sized.Data = new string('x', size);
            Assert.Equal(JsonConvertor<JsonPackage>.Object2Json(sized).Length, sized.Head.DataLength);
            // Setting Data again must recompute the length in the same way, without leaving it
            // stale or counting it twice.
            sized.Data = sized.Data;
            Assert.Equal(JsonConvertor<JsonPackage>.Object2Json(sized).Length, sized.Head.DataLength);
        }
        Assert.Equal(5, JsonConvertor<JsonPackage>.Json2Object(json).GetCommand());
        Assert.Equal(new[] { 1, 2, 3 }, JsonConvertor<int[]>.GetDataFromPackageBuffer(json));
        // Malformed JSON gives null instead of throwing.
        Assert.Null(JsonConvertor<int[]>.GetDataFromPackageBuffer("{bad"));
    }

    [Fact]
    public void ObjectsConvertToTablesAndListsAndBadTextGivesTheDefault()
    {
        Hashtable table = new Hashtable { { "a", 1 }, { "b", "x" } };
        Hashtable back = ObjectConvertor<Hashtable>.Object2Hashtable(table);
        Assert.Equal(1, back["a"]);
        Assert.Equal("x", back["b"]);
        Assert.Equal(new[] { "a", "b" }, ObjectConvertor<List<string>>.Object2ListString(new List<string> { "a", "b" }));
        Assert.Equal(new[] { 1, 2 }, ObjectConvertor<List<int>>.Object2ListInt(new List<int> { 1, 2 }));
        // A mixed array that holds a string cannot become an int list, so the conversion gives
        // null.
        Assert.Null(ObjectConvertor<object[]>.Object2ListInt(new object[] { 1, "x" }));
        Assert.Equal(new object[] { 1, "x" }, ObjectConvertor<object[]>.Object2ListObject(new object[] { 1, "x" }));
        // A plain string is not a table, so the conversion gives null rather than an empty table.
        Assert.Null(ObjectConvertor<string>.Object2Hashtable("not a table"));
        Assert.Equal("\"text\"", JsonConvertor<string>.Object2Json("text"));
        Assert.Equal(string.Empty, JsonConvertor<string>.Object2Json(null));
        Assert.Null(JsonConvertor<Hashtable>.Json2Object("{\"a\":"));
    }
}
