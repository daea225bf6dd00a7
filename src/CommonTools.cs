/*
 * Groups small shared helpers: an extension that returns the text of a DescriptionAttribute on a
 * UIAssetTypes member, falling back to the member name; a string round trip through the gb2312 and
 * big5 encodings; the attribute class itself; and ErrorType, which holds numeric return codes and
 * maps them to RET_TYPE values. ToDescription only finds attributes of the DescriptionAttribute
 * class declared here. CheckRetType compares against the constants in ErrorType one by one, so a
 * newly added constant needs its own branch or it will still map to ERROR_UNKNOW.
 */
using UnityEngine;
using System;
using System.Text;//编码用到
using System.Reflection;

/// <summary>
/// Declared static so ToDescription can be an extension method, called as value.ToDescription().
/// </summary>
public static class CommonTools
{

    /// <summary>
    /// 获取枚举项的字符串表示
    /// </summary>
    public static string ToDescription(this UIAssetTypes myEnum)
    {
        var enumType = typeof(UIAssetTypes);

        // The field is found by the member's name as ToString gives it, e.g. a member Foo looks up
        // the public static field Foo on UIAssetTypes.
        FieldInfo fieldInfo = enumType.GetField(myEnum.ToString());
        // Filtering by this file's DescriptionAttribute type means only that class matches; since
        // the attribute allows several per field, the array can hold more than one entry.
        DescriptionAttribute[] attributes =
            (DescriptionAttribute[])
            fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), true);
        // GetCustomAttributes returns an empty array when nothing matches, so the Length test is
        // what sends untagged members to the fallback.
        if (attributes != null && attributes.Length > 0)
        {
            // When a field carries several attributes, only the first one returned is used.
            return attributes[0].Description;
        }
        else
        {
            // Untagged members return their plain enum name.
            return myEnum.ToString();
        }
    }


    /// <summary>
    /// 编码gb2312到big5
    /// </summary>
    public static string EncodeWords(string words)
    {
        // Both encodings are looked up by name on every call.
        Encoding big5 = Encoding.GetEncoding("big5");
        Encoding gb = Encoding.GetEncoding("gb2312");

        // Characters that gb2312 cannot represent are replaced by the encoding's fallback while
        // encoding, so they do not survive the round trip.
        byte[] gb_bytes = gb.GetBytes(words);
        // Encoding.Convert decodes the gb2312 bytes and re-encodes the characters as big5;
        // characters big5 lacks are likewise replaced.
        byte[] big5_bytes = Encoding.Convert(gb, big5, gb_bytes);
        // Decoding the big5 bytes yields a .NET string again, so the result keeps every character
        // representable in both encodings and only the replaced ones change.
        string big5words = big5.GetString(big5_bytes);

        return big5words;
    }
}

//编写一个 DescriptionAttribute 特性类
[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
class DescriptionAttribute : Attribute
{
    /// <summary>
    /// Set once by the constructor and exposed read-only through Description.
    /// </summary>
    private String description;
    public DescriptionAttribute(String description)
    {
        this.description = description;
    }

    public String Description
    {
        get
        {
            return description;
        }
    }
}

/// <summary>
    /// 错误类型
    /// </summary>
    public static class ErrorType
    {

       /// <summary>
       /// Maps a return code to RET_TYPE by checking the codes one after another. Codes with no
       /// branch become ERROR_UNKNOW.
       /// </summary>
       public static RET_TYPE CheckRetType(int ret)
        {
            // Every constant compared in this chain has a distinct value, so test order never
            // changes the result; it only sets how many comparisons run, e.g. 1029 matches only at
            // the last of the 56 tests.
            if (ret == SUCESS_RET)
            {
                // 0 is the only success value; the RET_TYPE member is spelled SUCESS while the
                // constant is SUCESS_RET.
                return RET_TYPE.SUCESS;
            }
            else if (ret == SUSPEND)
            {
                // SUSPEND is -2, one of the two negative client-side codes along with TIME_OUT at
                // -10.
                return RET_TYPE.SUSPEND;
            }
            else if (ret == ERROR_GAME_EXCHANGE_AVARTAR_EXIST)
            {
                // 1006 is tested here, ahead of the other game codes, even though its value sits
                // in the middle of the 1000 range.
                return RET_TYPE.ERROR_GAME_EXCHANGE_AVARTAR_EXIST;
            }
            else if (ret == ERROR_GAME_BUY_COIN_NOT_ENOUGHT_STAR)
            {
                // 1019 is also tested early; its neighbours 1018 and 1020 are matched far below.
                return RET_TYPE.ERROR_GAME_BUY_COIN_NOT_ENOUGHT_STAR;
            }
            else if(ret == ERROR_ACCOUNT_BLOCKED)
            {
                // 104 starts the system codes, which span 100 to 120 and are tested below in no
                // numeric order.
                return RET_TYPE.ERROR_ACCOUNT_BLOCKED;
            }
            else if (ret == ERROR_ACCOUNT_MULTI_LOGIN)
            {
                return RET_TYPE.ERROR_ACCOUNT_MULTI_LOGIN;
            }
            else if (ret == ERROR_CURL)
            {
                // 113 is checked before the lower system codes 106 to 112.
                return RET_TYPE.ERROR_CURL;
            }
            else if (ret == ERROR_EXTENSION_NOT_LOADED)
            {
                return RET_TYPE.ERROR_EXTENSION_NOT_LOADED;
            }
            else if (ret == ERROR_MEMCACHE)
            {
                // 107 and 108 are separate codes with separate RET_TYPE values despite their
                // similar names.
                return RET_TYPE.ERROR_MEMCACHE;
            }
            else if (ret == ERROR_MEMCACHED)
            {
                return RET_TYPE.ERROR_MEMCACHED;
            }
            else if (ret == ERROR_MYSQL)
            {
                // 109 and 110 likewise stay distinct.
                return RET_TYPE.ERROR_MYSQL;
            }
            else if (ret == ERROR_MYSQLI)
            {
                return RET_TYPE.ERROR_MYSQLI;
            }
            else if (ret == ERROR_PDO)
            {
                return RET_TYPE.ERROR_PDO;
            }
            else if (ret == ERROR_PLUGIN)
            {
                // 119 is tested between 111 and 112.
                return RET_TYPE.ERROR_PLUGIN;
            }
            else if (ret == ERROR_REDIS)
            {
                return RET_TYPE.ERROR_REDIS;
            }
            else if (ret == ERROR_RUNTIME_ERROR)
            {
                // 101 and 103 follow; 100 itself is matched near the end of this group.
                return RET_TYPE.ERROR_RUNTIME_ERROR;
            }
            else if (ret == ERROR_SERVER_BUSY)
            {
                return RET_TYPE.ERROR_SERVER_BUSY;
            }
            else if (ret == ERROR_SESSION_EXPIRED)
            {
                // 102 here and 116 below both name an expired session but map to different
                // RET_TYPE values, so a caller testing for one will not see the other.
                return RET_TYPE.ERROR_SESSION_EXPIRED;
            }
            else if (ret == ERROR_SNS_API_BAD_RETURN)
            {
                return RET_TYPE.ERROR_SNS_API_BAD_RETURN;
            }
            else if (ret == ERROR_SNS_API_FAIL)
            {
                return RET_TYPE.ERROR_SNS_API_FAIL;
            }
            else if (ret == ERROR_SNS_INVALID_CONFIG)
            {
                // 114 to 116 are tested in ascending order.
                return RET_TYPE.ERROR_SNS_INVALID_CONFIG;
            }
            else if (ret == ERROR_SNS_INVALID_PARAM)
            {
                return RET_TYPE.ERROR_SNS_INVALID_PARAM;
            }
            else if (ret == ERROR_SNS_SESSION_EXPIRED)
            {
                return RET_TYPE.ERROR_SNS_SESSION_EXPIRED;
            }
            else if (ret == ERROR_SYSTEM)
            {
                // ERROR_SYSTEM is 100, the lowest system code.
                return RET_TYPE.ERROR_SYSTEM;
            }
            else if (ret == ERROR_TRANS_LOG)
            {
                // 120 is the highest system code; codes 121 to 999 other than 901 fall through to
                // ERROR_UNKNOW.
                return RET_TYPE.ERROR_TRANS_LOG;
            }
            else if (ret == ERROR_USER)
            {
                // 1000 is the only code in the user range.
                return RET_TYPE.ERROR_USER;
            }
            else if (ret == ERROR_GAME_LIVE)
            {
                // 1001 to 1005 are tested here in ascending order.
                return RET_TYPE.ERROR_GAME_LIVE;
            }
            else if (ret == ERROR_GAME_PLAY_GAME_FIELD)
            {
                return RET_TYPE.ERROR_GAME_PLAY_GAME_FIELD;
            }
            else if (ret == ERROR_GAME_BUY_ITEM_FIELD)
            {
                return RET_TYPE.ERROR_GAME_BUY_ITEM_FIELD;
            }
            else if (ret == ERROR_GAME_UPGRADE_PROPERTY_LEVEL)
            {
                return RET_TYPE.ERROR_GAME_UPGRADE_PROPERTY_LEVEL;
            }
            else if (ret == ERROR_GAME_UPGRADE_PROPERTY_COIN)
            {
                return RET_TYPE.ERROR_GAME_UPGRADE_PROPERTY_COIN;
            }
            else if (ret == ERROR_GAME_USE_AVARTAR_NOT_EXIST)
            {
                // 1009 is tested before 1007 and 1008.
                return RET_TYPE.ERROR_GAME_USE_AVARTAR_NOT_EXIST;
            }
            else if (ret == ERROR_GAME_EXCHANGE_AVATAR_NOT_ENOUGHT)
            {
                return RET_TYPE.ERROR_GAME_EXCHANGE_AVATAR_NOT_ENOUGHT;
            }
            else if (ret == ERROR_GAME_EXCHANGE_AVATAR_DECR_ERROR)
            {
                return RET_TYPE.ERROR_GAME_EXCHANGE_AVATAR_DECR_ERROR;
            }
            else if (ret == ERROR_GAME_BUY_AND_USE_ITEM_COIN)
            {
                // 1010 to 1012 follow in order.
                return RET_TYPE.ERROR_GAME_BUY_AND_USE_ITEM_COIN;
            }
            else if (ret == ERROR_GAME_BUY_ITEM_CAN_NOT_BUY)
            {
                return RET_TYPE.ERROR_GAME_BUY_ITEM_CAN_NOT_BUY;
            }
            else if (ret == ERROR_GAME_BUY_AND_USE_CAN_NOT)
            {
                return RET_TYPE.ERROR_GAME_BUY_AND_USE_CAN_NOT;
            }
            else if (ret == ERROR_USER_PARAMS_ERROR)
            {
                // 901 is the only code between the system and game ranges that has a branch.
                return RET_TYPE.ERROR_USER_PARAMS_ERROR;
            }
            else if (ret == ERROR_GAME_ITEM_NOT_EXIST)
            {
                // 1013 and 1014 come next, then 1015 to 1017.
                return RET_TYPE.ERROR_GAME_ITEM_NOT_EXIST;
            }
            else if (ret == ERROR_GAME_UPGRADE_PROPERTY_LEVEL_NULL)
            {
                return RET_TYPE.ERROR_GAME_UPGRADE_PROPERTY_LEVEL_NULL;
            }
            else if (ret == ERROR_GAME_PLAY_GAEM_NOT_ENOUGHT_COIN)
            {
                return RET_TYPE.ERROR_GAME_PLAY_GAEM_NOT_ENOUGHT_COIN;
            }
            else if (ret == ERROR_GAME_BUY_LIFE_NOT_ENOUGHT_STAR)
            {
                return RET_TYPE.ERROR_GAME_BUY_LIFE_NOT_ENOUGHT_STAR;
            }
            else if (ret == ERROR_GAME_BUY_LIFE_IS_FULL)
            {
                return RET_TYPE.ERROR_GAME_BUY_LIFE_IS_FULL;
            }
            else if (ret == ERROR_GAME_BUY_COIN_NOT_EXIST)
            {
                // 1018 is matched here; 1019 was already handled near the top of the chain.
                return RET_TYPE.ERROR_GAME_BUY_COIN_NOT_EXIST;
            }
            else if (ret == ERROR_GAME_OVER_ADD_ITEM_FAIL)
            {
                // 1020 to 1023 close the first run of game codes.
                return RET_TYPE.ERROR_GAME_OVER_ADD_ITEM_FAIL;
            }
            else if (ret == ERROR_GAME_RECIVE_ERROR_MAX)
            {
                return RET_TYPE.ERROR_GAME_RECIVE_ERROR_MAX;
            }
            else if (ret == ERROR_GAME_LIFE_HAD_SEND)
            {
                return RET_TYPE.ERROR_GAME_LIFE_HAD_SEND;
            }
            else if (ret == ERROR_GAME_LIFE_HAD_RECIVE)
            {
                return RET_TYPE.ERROR_GAME_LIFE_HAD_RECIVE;
            }
            else if (ret == ERROR_ORDER_CHECK_NOT_EXIST)
            {
                // Order codes are 2001 to 2003; 2000 and anything above 2003 become ERROR_UNKNOW.
                return RET_TYPE.ERROR_ORDER_CHECK_NOT_EXIST;
            }
            else if (ret == ERROR_ORDER_CHECK_NOT_RECIVE)
            {
                return RET_TYPE.ERROR_ORDER_CHECK_NOT_RECIVE;
            }
            else if (ret == ERROR_ORDER_CHECK_FAIL)
            {
                return RET_TYPE.ERROR_ORDER_CHECK_FAIL;
            }
            else if (ret == TIME_OUT)
            {
                // TIME_OUT (-10) maps to RET_TYPE.ERROR_TIME_OUT, whose name carries an ERROR_
                // prefix the constant lacks.
                return RET_TYPE.ERROR_TIME_OUT;
            }else if(ret == ERROR_GAME_CANNOT_RECEIVE_LIFE)
            {
                // 1026 to 1029 are matched last; 1024 and 1025 have no constant and so become
                // ERROR_UNKNOW.
                return RET_TYPE.ERROR_GAME_CANNOT_RECEIVE_LIFE;
            }else if(ret == ERROR_GAME_RECEIVE_LIFE_0_IS_FULL)
            {
                return RET_TYPE.ERROR_GAME_RECEIVE_LIFE_0_IS_FULL;
            }else if(ret == ERROR_GAME_RECEIVE_LIFE_2_IS_FULL)
            {
                return RET_TYPE.ERROR_GAME_RECEIVE_LIFE_2_IS_FULL;
            }else if(ret == ERROR_GAME_PRESENT_LIFE_IS_FULL)
            {
                return RET_TYPE.ERROR_GAME_PRESENT_LIFE_IS_FULL;
            }
            // Reached for any code without a branch, e.g. -1, 50, 121, 999, 1024, 1030 or 2004.
            return RET_TYPE.ERROR_UNKNOW;
        }

        //客户端定义错误

        /// <summary>
        /// 挂起定义
        /// </summary>
        public const int SUSPEND = -2;

        /// <summary>
        /// 客户端定义错误
        /// </summary>
        public const int TIME_OUT = -10;
        /// <summary>
        /// 执行成功
        /// </summary>
        public const int SUCESS_RET = 0;
        //系统错误放在 0-200
        /// <summary>
        /// 系统错误
        /// </summary>
        public const int ERROR_SYSTEM = 100;
        /// <summary>
        /// 运行时错误，基本上出现这个就是系统错误，服务器异常
        /// </summary>
        public const int ERROR_RUNTIME_ERROR = 101;
        /// <summary>
        /// Session过期，这个状态出现在客户端每次发送的时候都要检验
        /// </summary>
        public const int ERROR_SESSION_EXPIRED = 102;       

        /// <summary>
        /// 系统忙
        /// </summary>
        public const int ERROR_SERVER_BUSY = 103;

        /// <summary>
        /// 账户冻结
        /// </summary>
        public const int ERROR_ACCOUNT_BLOCKED = 104;

        /// <summary>
        /// 账户在异地登陆
        /// </summary>
        public const int ERROR_ACCOUNT_MULTI_LOGIN = 105;

        /// <summary>
        /// 扩展未加载
        /// </summary>
        public const int ERROR_EXTENSION_NOT_LOADED = 106;

        /// <summary>
        /// Memcache错误
        /// </summary>
        public const int ERROR_MEMCACHE = 107;

        /// <summary>
        /// Memcached错误
        /// </summary>
        public const int ERROR_MEMCACHED = 108;

        /// <summary>
        /// mysql错误
        /// </summary>
        public const int ERROR_MYSQL = 109;

        /// <summary>
        /// mysqli错误
        /// </summary>
        public const int ERROR_MYSQLI = 110;

        /// <summary>
        /// pdo错误
        /// </summary>
        public const int ERROR_PDO = 111;

        /// <summary>
        /// redis错误
        /// </summary>
        public const int ERROR_REDIS = 112;

        /// <summary>
        /// curl错误
        /// </summary>
        public const int ERROR_CURL = 113;

        /// <summary>
        /// 错误无效配置
        /// </summary>
        public const int ERROR_SNS_INVALID_CONFIG = 114;

        /// <summary>
        /// 错误无效参数
        /// </summary>
        public const int ERROR_SNS_INVALID_PARAM = 115;

        /// <summary>
        /// 错误会话过期
        /// </summary>
        public const int ERROR_SNS_SESSION_EXPIRED = 116;

        /// <summary>
        /// 错误接口错误，用不多
        /// </summary>
        public const int ERROR_SNS_API_BAD_RETURN = 117;

        /// <summary>
        /// 错误接口失败
        /// </summary>
        public const int ERROR_SNS_API_FAIL = 118;

        /// <summary>
        /// 错误插件错误
        /// </summary>
        public const int ERROR_PLUGIN = 119;

        /// <summary>
        /// 错误事物日志
        /// </summary>
        public const int ERROR_TRANS_LOG = 120;

        //201-999保留

        //客户端的错误在1000-10000

        //用户错误 1000 - 1099
        #region 用户错误 1000 - 1099
        /// <summary>
        /// 用户错误
        /// </summary>
        public const int ERROR_USER = 1000;

        #endregion

        #region 游戏场景错误
        /// <summary>
        /// 游戏生命值不足
        /// </summary>
        public const int ERROR_GAME_LIVE = 1001;

        /// <summary>
        /// 玩游戏的字段不是游戏模式或者游戏关卡
        /// </summary>
        public const int ERROR_GAME_PLAY_GAME_FIELD = 1002;

        /// <summary>
        /// 购买道具金币不足
        /// </summary>
        public const int ERROR_GAME_BUY_ITEM_FIELD = 1003;

        /// <summary>
        /// 升级等级已经满了
        /// </summary>
        public const int ERROR_GAME_UPGRADE_PROPERTY_LEVEL = 1004;

        /// <summary>
        /// 升级的金币不足
        /// </summary>
        public const int ERROR_GAME_UPGRADE_PROPERTY_COIN = 1005;

        /// <summary>
        /// 兑换道具道具已经有了，不能兑换
        /// </summary>
        public const int ERROR_GAME_EXCHANGE_AVARTAR_EXIST = 1006;

        /// <summary>
        /// 兑换道具墨鱼币不足，不能兑换
        /// </summary>
        public const int ERROR_GAME_EXCHANGE_AVATAR_NOT_ENOUGHT = 1007;

        /// <summary>
        /// 兑换道具墨鱼币减少失败
        /// </summary>
        public const int ERROR_GAME_EXCHANGE_AVATAR_DECR_ERROR = 1008;

        /// <summary>
        /// 兑换道具，点击兑换的时候道具是有没有兑换
        /// </summary>
        public const int ERROR_GAME_USE_AVARTAR_NOT_EXIST = 1009;

        /// <summary>
        /// 购买并使用道具，道具购买成功，但是金币扣减失败
        /// </summary>
        public const int ERROR_GAME_BUY_AND_USE_ITEM_COIN = 1010;

        /// <summary>
        /// 没有这个道具，购买的道具不存在或者，道具买出是负的
        /// </summary>
        public const int ERROR_GAME_BUY_ITEM_CAN_NOT_BUY = 1011;

        /// <summary>
        /// 不能购买也不能使用
        /// </summary>
        public const int ERROR_GAME_BUY_AND_USE_CAN_NOT = 1012;

        /// <summary>
        /// 用户参数错误
        /// </summary>
        public const int ERROR_USER_PARAMS_ERROR = 901;

        /// <summary>
        /// 添加的游戏结束奖励道具数排除问题
        /// </summary>
        public const int ERROR_GAME_ITEM_NOT_EXIST = 1013;

        /// <summary>
        /// 升级道具等级出现BUG，道具升级出来是负数
        /// </summary>
        public const int ERROR_GAME_UPGRADE_PROPERTY_LEVEL_NULL = 1014;

        /// <summary>
        /// 玩家游戏，开始扣减金币时候不足
        /// </summary>
        public const int ERROR_GAME_PLAY_GAEM_NOT_ENOUGHT_COIN = 1015;

        /// <summary>
        /// 购买生命值的时候，星星数量不足
        /// </summary>
        public const int ERROR_GAME_BUY_LIFE_NOT_ENOUGHT_STAR = 1016;

        /// <summary>
        /// 购买生命值的时候，生命值已经达到上限
        /// </summary>
        public const int ERROR_GAME_BUY_LIFE_IS_FULL = 1017;          

        /// <summary>
        /// 购买金币商品不存在 
        /// </summary>
        public const int ERROR_GAME_BUY_COIN_NOT_EXIST = 1018;

        /// <summary>
        /// 购买金币，星星数量不足 
        /// </summary>
        public const int ERROR_GAME_BUY_COIN_NOT_ENOUGHT_STAR = 1019;


        /// <summary>
        /// 游戏结束添加道具失败
        /// </summary>
        public const int ERROR_GAME_OVER_ADD_ITEM_FAIL = 1020;

        /// <summary>
        /// 领取生命值超过了上限
        /// </summary>
        public const int ERROR_GAME_RECIVE_ERROR_MAX = 1021;

        /// <summary>
        /// 需求生命值失败，因为已经领取过了
        /// </summary>
        public const int ERROR_GAME_LIFE_HAD_SEND = 1022;


        /// <summary>
        /// 领取生命值失败，因为已经领取过了
        /// </summary>
        public const int ERROR_GAME_LIFE_HAD_RECIVE = 1023;

        //order 2000 - 2099

        #region 支付
        /// <summary>
        /// 订单验证，找不到订单，不存在
        /// </summary>
        public const int ERROR_ORDER_CHECK_NOT_EXIST = 2001;
        /// <summary>
        /// 订单验证，没有到账成功
        /// </summary>
        public const int ERROR_ORDER_CHECK_NOT_RECIVE = 2002;
        /// <summary>
        /// 验证成功，但是数据错误
        /// </summary>
        public const int ERROR_ORDER_CHECK_FAIL = 2003;
        #endregion

        
        /// <summary>
        /// 领取生命值失败，生命值领取达到上限
        /// </summary>
        public const int ERROR_GAME_CANNOT_RECEIVE_LIFE = 1026;

        /// <summary>
        /// 领取生命值，0点生命值已经满了
        /// </summary>
        public const int ERROR_GAME_RECEIVE_LIFE_0_IS_FULL = 1027;

        /// <summary>
        /// 领取生命值，12点生命值已经满了
        /// </summary>
        public const int ERROR_GAME_RECEIVE_LIFE_2_IS_FULL = 1028; 
                
        /// <summary>
        /// 送生命值，对方的生命值已满
        /// </summary>
        public const int ERROR_GAME_PRESENT_LIFE_IS_FULL = 1029;
        #endregion
    }
