/*
 * UI asset kinds, each with a Description naming its group: None, SubUI, MainUI or PopUI. The
 * group is held only in that attribute, not in the numeric value. Members are ordered by group, so
 * 1 to 3 are SubUI, 4 to 6 are MainUI and 7 to 17 are PopUI.
 */
using System.ComponentModel;

/************************************************************************/
/* 資源類型枚舉，用於識別類型
/************************************************************************/

public enum UIAssetTypes
{
    [Description("None")]
    None,
    [Description("SubUI")]
    ItemGood,
    [Description("SubUI")]
    ItemRank,
    [Description("SubUI")]
    ItemReward,
    [Description("MainUI")]
    LoadingFragment,
    [Description("MainUI")]
    StartFragment,
    [Description("MainUI")]
    PlayingFragment,
    [Description("PopUI")]
    ClosePop,
    [Description("PopUI")]
    PopFragment,
    [Description("PopUI")]
    GetItemFragment,
    [Description("PopUI")]
    RankFragment,
    [Description("PopUI")]
    HelpFragment,
    [Description("PopUI")]
    ShopFragment,
    [Description("PopUI")]
    GameOverFragment,
    [Description("PopUI")]
    UnlockPopFragment,
    [Description("PopUI")]
    GiftPackageFragment,
    [Description("PopUI")]
    TipsFragment,
    /// <summary>
    /// A kind added after DaylyRewardFragment takes 18, while inserting one earlier shifts every
    /// later value by one.
    /// </summary>
    [Description("PopUI")]
    DaylyRewardFragment
}
