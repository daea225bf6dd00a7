/*
 * Result codes for server requests, running from success and suspension through system, cache,
 * database, SNS and plugin failures to game, order and account errors. Most members carry a
 * DescriptionAttribute from System.ComponentModel holding the text for that code. SUCESS and
 * SUSPEND, at 0 and 1, carry none, so a Description lookup on either finds no attribute. The
 * ResponeHandle delegate passes one of these values with each response. Values 2 to 31 are written
 * out, then a long implicit run follows, and the last two members jump to 312 and 313.
 */
using System.ComponentModel;




/// <summary>
/// A member with no explicit value takes the previous value plus one. So ERROR_GAME_BUY_ITEM_FIELD,
/// right after ERROR_NO_RET = 31, is 32, ERROR_GAME_LIVE is 36, and the run ends with
/// ERROR_GAME_PRESENT_LIFE_IS_FULL at 61. Inserting, removing or reordering a member in that run
/// shifts every later implicit value. For example, adding a member just before ERROR_GAME_LIVE
/// moves it to 37. ERROR_ACOUNT_NOT_EXSIST and ERROR_WRONG_PASS_WORD stay at 312 and 313 because
/// their values are written out. The integers 62 through 311 match no member, so casting one of
/// them gives an unnamed value of this enum.
/// </summary>
public enum RET_TYPE
{
    /**
		 * 成功
		 *
		 */
    SUCESS = 0,
    /**
     * 服务器已读到用户请求,但还没处理完成
     *
     */
    SUSPEND,
    /**
     * SNS成功.，
     *
     */
    [Description("SNS成功!")]
    SUCESS_GATE_RET = 2,

    /**
     * …系统级别错误
     *
     */
    /**
     * 请求失败,客户端未能发起请求
     *
     */
    [Description("请求失败!")]
    ERROR_REQUEST_CANT_BEGIN = 3,

    /**
     * 连接服务器失败
     *
     */
    [Description("連接服務器失敗!")]
    ERROR_NO_DATA = 4,

    /**
     * 请求超时,无返回数据
     *
     */
    [Description("连接服务器超时!")]
    ERROR_TIME_OUT = 5,

    /**
     * 系统EXCEPTION
     *
     */
    [Description("EXCEPTION!")]
    ERROR_EXCEPTION = 6,

    /**
     * 系统错误
     *
     */
    [Description("系统错误!")]
    ERROR_SYSTEM = 7,

    /**
     * 系统运行时错误
     *
     */
    [Description("运行时错误!")]
    ERROR_RUNTIME_ERROR = 8,

    /**
     * Session过期
     *
     */
    [Description("Session过期!")]
    ERROR_SESSION_EXPIRED = 9,

    /**
     * 服务器忙
     *
     */
    [Description("服务器繁忙!")]
    ERROR_SERVER_BUSY = 10,

    /**
     * 账号已被停用
     *
     */
    [Description("账号被锁定!")]
    ERROR_ACCOUNT_BLOCKED = 11,

    /**
     * 多点登录错误
     *
     */
    [Description("多处登陆错误!")]
    ERROR_ACCOUNT_MULTI_LOGIN = 12,

    /**
     * 扩展未加载错误
     *
     */
    [Description("未加载错误!")]
    ERROR_EXTENSION_NOT_LOADED = 13,

    /**
     * MEMCACHE错误
     *
     */
    [Description("MEMCACHE错误!")]
    ERROR_MEMCACHE = 14,

    /**
     * MEMCACHED错误
     *
     */
    [Description("MEMCACHED错误!")]
    ERROR_MEMCACHED = 15,

    /**
     * MYSQL相关错误
     *
     */
    [Description("MYSQL错误!")]
    ERROR_MYSQL = 16,

    /**
     * MYSQLI相关错误
     *
     */
    [Description("MYSQLI错误!")]
    ERROR_MYSQLI = 17,

    /**
     * PDO相关错误
     *
     */
    [Description("PDO错误!")]
    ERROR_PDO = 18,

    /**
     * REDIS相关错误
     *
     */
    [Description("REDIS错误!")]
    ERROR_REDIS = 19,

    /**
     * CURL相关错误
     *
     */
    [Description("CURL错误!")]
    ERROR_CURL = 20,


    /**
     * SNS非法的配置
     *
     */
    [Description("SNS非法的配置!")]
    ERROR_SNS_INVALID_CONFIG = 21,

    /**
     * SNS非法的参数
     *
     */
    [Description("SNS非法的参数!")]
    ERROR_SNS_INVALID_PARAM = 22,


    /**
     * 用户Session过期失败
     *
     */
    [Description("用户Session过期!")]
    ERROR_SNS_SESSION_EXPIRED = 23,

    /**
     * 运营商API返回错误
     *
     */
    [Description("SNS API返回失败!")]
    ERROR_SNS_API_BAD_RETURN = 24,

    /**
     * 运营商API调用错误
     *
     */
    [Description("SNS调用API错误!")]
    ERROR_SNS_API_FAIL = 25,


    /**
     * 插件处理错误
     *
     */
    [Description("插件错误!")]
    ERROR_PLUGIN = 26,

    /// <summary>
    /// ERROR_TRANS_LOG, at 27, is the only member from 2 to 31 without a doc block above it, and
    /// its Description is the shortest text in the enum. Every member from SUCESS_GATE_RET = 2
    /// through ERROR_NO_RET = 31 has its value written out. Moving one of them inside that block
    /// therefore leaves all the numbers unchanged, unlike the implicit run after 31. SUSPEND is the
    /// only implicit member before that run; it takes 1 from SUCESS = 0. Giving it a new value
    /// would not move SUCESS_GATE_RET, which is pinned to 2.
    /// </summary>
    [Description("错误!")]
    ERROR_TRANS_LOG = 27,

    /**
     * 用户错误
     *
     */
    [Description("用户错误!")]
    ERROR_USER = 28,

    /**
     * 用户参数错误
     *
     */
    [Description("用户参数错误!")]
    ERROR_USER_PARAMS_ERROR = 29,

    /**
     * …未知错误(底线错误)
     *
     */
    [Description("未知错误!")]
    ERROR_UNKNOW = 30,

    /**
     * 服务器未返回&用户未开始请求
     *
     */
    [Description("服务器返回未知错误.")]
    ERROR_NO_RET = 31,




    /**
     * 购买物品
     *
     */
    [Description("购买物品失败.")]
    ERROR_GAME_BUY_ITEM_FIELD,

    /**
     * 升级属性
     *
     */
    [Description("升级属性失败-金币不足.")]
    ERROR_GAME_UPGRADE_PROPERTY_COIN,


    /**
     * 兑换形象
     *
     */
    [Description("兑换形象失败-已有.")]
    ERROR_GAME_EXCHANGE_AVARTAR_EXIST,


    /**
     * 兑换形象
     *
     */
    [Description("兑换失败-物品不足.")]
    ERROR_GAME_EXCHANGE_AVATAR_NOT_ENOUGHT,


    /**
     * 体力不足
     *
     */
    [Description("体力不足.")]
    ERROR_GAME_LIVE,


    /**
     * 开始新游戏
     *
     */
    [Description("开始游戏失败.")]
    ERROR_GAME_PLAY_GAME_FIELD,


    /**
     * 升级属性
     *
     */
    [Description("升级属性失败-级别错误.")]
    ERROR_GAME_UPGRADE_PROPERTY_LEVEL,


    /**
     * 兑换形象
     *
     */
    [Description("兑换失败-扣除物品失败.")]
    ERROR_GAME_EXCHANGE_AVATAR_DECR_ERROR,


    /**
     * 无形象
     *
     */
    [Description("使用形象失败-没有该形象.")]
    ERROR_GAME_USE_AVARTAR_NOT_EXIST,


    /**
     * 购买并使用形象
     *
     */
    [Description("购买并使用失败-金币不足.")]
    ERROR_GAME_BUY_AND_USE_ITEM_COIN,


    /**
     * 购买物品
     *
     */
    [Description("购买物品失败-不能直接购买.")]
    ERROR_GAME_BUY_ITEM_CAN_NOT_BUY,


    /**
     * 购买并使用形象
     *
     */
    [Description("购买并使用失败-不能购买并使用.")]
    ERROR_GAME_BUY_AND_USE_CAN_NOT,

    /**
     * 物品不存在
     *
     */
    [Description("BASE物品不存在")]
    ERROR_GAME_ITEM_NOT_EXIST,

    /**
     * 升级属性
     *
     */
    [Description("属性级别不存在.")]
    ERROR_GAME_UPGRADE_PROPERTY_LEVEL_NULL,


    /**
     * 开始新游戏
     *
     */
    [Description("开始游戏所需要支付金币不足.")]
    ERROR_GAME_PLAY_GAEM_NOT_ENOUGHT_COIN,

    /**
     * 购买体力
     *
     */
    [Description("购买体力,钻石不足.")]
    ERROR_GAME_BUY_LIFE_NOT_ENOUGHT_STAR,

    /**
     * 购买体力
     *
     */
    [Description("体力值已满.")]
    ERROR_GAME_BUY_LIFE_IS_FULL,

    /**
     * 购买金币
     *
     */
    [Description("购买金币,没有响应配置.")]
    ERROR_GAME_BUY_COIN_NOT_EXIST,


    /**
     * 购买金币
     *
     */
    [Description("购买金币,钻石不足.")]
    ERROR_GAME_BUY_COIN_NOT_ENOUGHT_STAR,

    /**
     * 游戏结束
     *
     */
    [Description("游戏结束后加物品失败")]
    ERROR_GAME_OVER_ADD_ITEM_FAIL,

    /**
     * 接收赠送体力
     *
     */
    [Description("接收体力次数已经用完.")]
    ERROR_GAME_RECIVE_ERROR_MAX,

    /**
     * 接收赠送体力
     *
     */
    [Description("请稍后再赠送体力.")]
    ERROR_GAME_LIFE_HAD_SEND,

    /**
     * 接收赠送体力
     *
     */
    [Description("今天已经接受该好友赠送体力.")]
    ERROR_GAME_LIFE_HAD_RECIVE,

    /**
     * 验证订单失败
     *
     */
    [Description("订单不存在")]
    ERROR_ORDER_CHECK_NOT_EXIST,

    /**
     * 验证订单失败
     *
     */
    [Description("订单未处理")]
    ERROR_ORDER_CHECK_NOT_RECIVE,

    /**
     * 验证订单失败
     *
     */
    [Description("订单失败")]
    ERROR_ORDER_CHECK_FAIL,

    /**
    * 所用用户不能再接受好友赠送体力
    *
    */
    [Description("当前体力超25,不能继续接受赠送体力!")]
    ERROR_GAME_CANNOT_RECEIVE_LIFE,

    /**
     * 接收赠送体力
     *
     */
    [Description("今天已经接收好友赠送的10点体力了")]
    ERROR_GAME_RECEIVE_LIFE_0_IS_FULL,

    /**
     * 接收赠送体力
     *
     */
    [Description("今天成功索要了10点体力了")]
    ERROR_GAME_RECEIVE_LIFE_2_IS_FULL,

    /**
     * 接收赠送体力
     *
     */
    [Description("您的好友被赠送的次数已满")]
    ERROR_GAME_PRESENT_LIFE_IS_FULL,

    /**
     * 账号不存在
     *
     */
    [Description("账号不存在.")]
    ERROR_ACOUNT_NOT_EXSIST = 312,

    /**
     * 密码错误
     *
     */
    [Description("密码错误.")]
    ERROR_WRONG_PASS_WORD = 313,

}
