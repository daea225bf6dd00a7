/*
 * Value record for one reward entry: name, icon name, count, and a day value kept as text.
 */
using JsonFx.Json;
using LitJson;

public struct RewardItemData
{
    public string Name;

    public string IconName;

    public int Num;

    public string DayNum;
}
