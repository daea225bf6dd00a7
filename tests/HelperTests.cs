/*
 * Checks the HTTP sender against the shared server and the small helpers. Both classes are in the
 * World collection and so share one World fixture. HttpSenderTests keeps the fixture to read the
 * server's logged requests. The facts cover posted commands and console-typed bodies, query
 * escaping, gzip inflation, enum descriptions, return-code mapping, table lookups, text
 * conversion, and player settings kept in PlayerPrefs.
 */
using System;
using System.Collections;
using System.IO;
using System.IO.Compression;
using System.Text;
using GameNet.GameNetSender;
using UnityEngine;
using Xunit;

[Collection("World")]
public class HttpSenderTests
{
    World m_world;

    public HttpSenderTests(World world)
    {
        m_world = world;
    }

    [Fact]
    public void CommandsPostedToTheServerRootComeBackAsTables()
    {
        Hashtable goods = HttpSender<Hashtable>.RequstServerForData("Goods/?");
        Assert.Equal(0, goods["ret"]);
        Assert.Equal(10, ((object[])goods["data"]).Length);
        // The gate-server call reaches the same server, and a rank query with a skey of none comes
        // back with ret 9.
        Assert.Equal(9, HttpSender<Hashtable>.RequstGateServerForData("Rank/?uid=1&skey=none")["ret"]);

        TextReader console = Console.In;
        // Console input is swapped for two lines: an empty one, which the first call reads, and a
        // multibyte one for the second call. The finally puts the real input back.
        Console.SetIn(new StringReader("\n名=值\n"));
        try
        {
            Hashtable gifts = HttpSender<Hashtable>.GetPostServerRequstTestString("DaylyGift/?");
            Assert.Equal(7, ((object[])gifts["data"]).Length);
            // A second call waits for its own body: the command, then the typed line, a multibyte one sent whole.
            gifts = HttpSender<Hashtable>.GetPostServerRequstTestString("DaylyGift/?");
            Assert.Equal(7, ((object[])gifts["data"]).Length);
            Assert.EndsWith("DaylyGift 名=值", m_world.Server.Requests[m_world.Server.Requests.Count - 1]);
            // With no console input left the command alone is posted.
            System.Threading.Thread post = new System.Threading.Thread(() => goods = HttpSender<Hashtable>.GetPostServerRequstTestString("Goods/?"));
            post.Start();
            Assert.True(post.Join(15000));
            Assert.Equal(10, ((object[])goods["data"]).Length);
        }
        finally
        {
            Console.SetIn(console);
        }
    }

    [Fact]
    public void QueryPairsAreEscapedAndGzipTextInflates()
    {
        Assert.Equal(WWW.EscapeURL("a b") + "=" + WWW.EscapeURL("c&d") + "&", HttpSender<Hashtable>.buildQueryStringHashTable(new Hashtable { { "a b", "c&d" } }));
        // Escaping turns a space into + and & into %26, and every pair ends with &.
        Assert.Equal("a+b=c%26d&", HttpSender<Hashtable>.buildQueryStringHashTable(new Hashtable { { "a b", "c&d" } }));

        string text = string.Concat(System.Linq.Enumerable.Repeat("hello balloon ", 20));
        MemoryStream zipped = new MemoryStream();
        using (GZipStream gzip = new GZipStream(zipped, CompressionMode.Compress))
            gzip.Write(Encoding.ASCII.GetBytes(text), 0, text.Length);
        // The compressed bytes go in as a Latin-1 string, which maps each byte to one character,
        // so UnZipPhp can recover them unchanged.
        Assert.Equal(text, HttpSender<Hashtable>.UnZipPhp(Encoding.Latin1.GetString(zipped.ToArray())));
    }
}

[Collection("World")]
public class HelperTests
{
    public HelperTests(World world)
    {
    }

    [Fact]
    public void DescriptionsCodesAndTableLookups()
    {
        Assert.Equal("MainUI", UIAssetTypes.StartFragment.ToDescription());
        Assert.Equal("PopUI", UIAssetTypes.ClosePop.ToDescription());
        Assert.Equal("SubUI", UIAssetTypes.ItemReward.ToDescription());

        Assert.Equal(RET_TYPE.ERROR_ACCOUNT_BLOCKED, ErrorType.CheckRetType(ErrorType.ERROR_ACCOUNT_BLOCKED));
        // Codes without a named constant, such as 2003, -2, 1006 and 1019, map to their RET_TYPE,
        // while an unlisted code like 4242 gives ERROR_UNKNOW.
        Assert.Equal(RET_TYPE.ERROR_ORDER_CHECK_FAIL, ErrorType.CheckRetType(2003));
        Assert.Equal(RET_TYPE.ERROR_TIME_OUT, ErrorType.CheckRetType(ErrorType.TIME_OUT));
        Assert.Equal(RET_TYPE.SUCESS, ErrorType.CheckRetType(ErrorType.SUCESS_RET));
        Assert.Equal(RET_TYPE.SUSPEND, ErrorType.CheckRetType(-2));
        Assert.Equal(RET_TYPE.ERROR_GAME_EXCHANGE_AVARTAR_EXIST, ErrorType.CheckRetType(1006));
        Assert.Equal(RET_TYPE.ERROR_GAME_BUY_COIN_NOT_ENOUGHT_STAR, ErrorType.CheckRetType(1019));
        Assert.Equal(RET_TYPE.ERROR_UNKNOW, ErrorType.CheckRetType(4242));

        Hashtable table = new Hashtable { { "a", 5 } };
        Assert.Equal(5, HashHelper.GetHashtableObject(table, "a"));
        // A missing key gives the string "0", and a null table gives an empty string.
        Assert.Equal("0", HashHelper.GetHashtableObject(table, "b"));
        Assert.Equal(string.Empty, HashHelper.GetHashtableObject(null, "a"));

        // Only checks that ShowException runs without throwing.
        RequestExceptionCommand.GetInstance().ShowException(RET_TYPE.ERROR_NO_DATA);
    }

    [Fact]
    public void Gb2312TextTurnsIntoBig5()
    {
        Assert.Equal("中文", CommonTools.EncodeWords("中文"));
        // A character with no Big5 form comes out as "?".
        Assert.Equal("?", CommonTools.EncodeWords("们"));
    }

    [Fact]
    public void PlayerSettingsRewardsAndPreferencesKeptInPlayerPrefs()
    {
        Assert.Equal(500, PlayerSetting.GetTheDayReward(1));
        Assert.Equal(5000, PlayerSetting.GetTheDayReward(7));
        // Days past seven get the day-seven reward of 5000.
        Assert.Equal(5000, PlayerSetting.GetTheDayReward(9));
        PlayerSetting.LoginTimes = 2;
        Assert.Equal(800, PlayerSetting.RewardCoin);

        string id = PlayerSetting.PlatformID;
        // PlatformID is eight digits, is stored under IDKey, and comes back the same on the next
        // read.
        Assert.Matches("^[0-9]{8}$", id);
        Assert.Equal(id, PlayerPrefs.GetString("IDKey"));
        Assert.Equal(id, PlayerSetting.PlatformID);

        PlayerSetting.IsSound = false;
        PlayerSetting.IsMusic = true;
        PlayerSetting.Sensitivity = 0.5f;
        // The values are read again after Reload, which shows the setters stored them and did not
        // only hold them in memory.
        PlayerPrefs.Reload();
        Assert.Equal(0, PlayerPrefs.GetInt("IsSound"));
        Assert.Equal(1, PlayerPrefs.GetInt("IsMusic"));
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("Sensitivity"));
        Assert.False(PlayerSetting.IsSound);
    }
}
