using System.Linq;
using UnityEngine;
using Xunit;

[Collection("World")]
public class ServiceTests
{
    World m_world;

    public ServiceTests(World world)
    {
        m_world = world;
    }

    [Fact]
    public void LoadingFillsTheBundlePoolsLoadsTheGameSceneAndRaisesInitOnce()
    {
        Assert.NotNull(AssetPool.PrefabsBundle);
        Assert.NotNull(AssetPool.ScenesBundle);
        Assert.NotNull(UIAssetPool.UIPrefabsBundle);
        Assert.NotNull(GameObject.Find("SingleGameManager"));
        Assert.Null(GameObject.Find("AssetVersionCheckAndLoad"));
        Assert.Equal(1, m_world.InitEvents);
    }

    [Fact]
    public void LoginOfAnUnknownUserOrAWrongPasswordRegistersByImsiAndLogsIn()
    {
        string user = ModelManager.Instance.PlayerID;
        foreach (string[] login in new[] { new[] { "nobody", "x" }, new[] { user, "wrong" } })
        {
            int asked = m_world.Server.Requests.Count;
            ModelManager.Instance.HasLogin = false;
            CommandLogin.GetInstance(login[0], login[1]).Excute();
            m_world.RunUntil(() => ModelManager.Instance.HasLogin);
            string[] services = m_world.Server.Requests.Skip(asked).Where(r => !r.StartsWith("HeartBeat")).ToArray();
            Assert.Equal(new[] { "Login user=" + login[0] + "&password=" + login[1], "AutoRegister IMSI=" + AndroidJavaObject.IMSI, "Login user=" + user + "&password=" + ModelManager.Instance.PlayerPW }, services);
            Assert.Equal(m_world.Server.Find(user).Uid.ToString(), HttpService.Uid);
        }
    }

    [Fact]
    public void RankRowsComeSortedWithTheOwnRowTinted()
    {
        for (int i = 0; i < 4; i++) m_world.Server.Handle("AutoRegister/?IMSI=rank" + i);
        for (int i = 0; i < 4; i++) m_world.Server.Find("player" + (10002 + i)).RecordHighest = 10 * (i + 1);
        m_world.Server.Find(ModelManager.Instance.PlayerID).RecordHighest = 25;
        CommandGetRank.GetInstance().Excute();
        m_world.RunUntil(() => GameObject.Find("ItemRank") != null);

        Assert.Equal(Enumerable.Range(1, ModelManager.Instance.PlayerModel.Players.Count), ModelManager.Instance.PlayerModel.Players.Select(p => p.Rank));
        Assert.Equal(new[] { 40, 30, 25, 20, 10 }, ModelManager.Instance.PlayerModel.Players.Take(5).Select(p => p.HighScore));
        RankItem own = Host.SceneObjects.Select(go => go.GetComponent<RankItem>()).Single(r => r != null && r.gameObject.activeSelf && r.LableName.text == ModelManager.Instance.PlayerID);
        Assert.Equal("3", own.LableRank.text);
        Assert.Equal("NO3", own.ItemIcon.spriteName);
        Assert.Equal(new Color(1f, 0.5f, 0.5f, 1f), own.BG.color);
        GameObject.Find("RankFragment").GetComponent<RankFragmentScript>().ReturnMain();
    }

    [Fact]
    public void PaidPurchaseGrantsPerThePayCodeAndUnpaidGrantsNothing()
    {
        GoodConfigData superman = ConfigManager.Instance.GoodConfigDataBase._dataTable.First(g => g.ID == "3");
        int before = ModelManager.Instance.PlayerModel.ChaorenNum;
        CommandAndroidBuyItem.GetInstance(superman.BuyCode).Excute();
        Assert.Equal(before, ModelManager.Instance.PlayerModel.ChaorenNum);

        AndroidJavaObject.BillingPaid = true;
        try
        {
            CommandAndroidBuyItem.GetInstance(superman.BuyCode).Excute();
        }
        finally
        {
            AndroidJavaObject.BillingPaid = false;
        }
        Assert.Equal(before + 2, ModelManager.Instance.PlayerModel.ChaorenNum);
    }
}
