/*
 * Runs against the shared World fixture, so each test starts from whatever screen and account
 * state earlier tests left. The tests check start-up loading and culture-independent level
 * parsing, the login fallback to IMSI registration, and the sorting and tinting of the rank list.
 * They also check purchases that need BillingPaid, followed by unlock, start of world 2 and the
 * no-life pop-up. Each test waits by running frames through the World's RunUntil and RunSeconds
 * helpers.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Every class in the "World" collection gets the same World instance, and xUnit runs these classes
/// one after another, not in parallel.
/// </summary>
[Collection("World")]
public class ServiceTests
{
    World m_world;

    /// <summary>
    /// xUnit passes in the collection's World, which has already run the game up to the daily
    /// reward.
    /// </summary>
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
        // InitEvents counts the GameInitFinishEvent handler that World registers, so 1 means
        // loading raised it exactly once.
        Assert.Equal(1, m_world.InitEvents);

        // The level table's speeds read the same where the decimal separator is a comma.
        CultureInfo culture = CultureInfo.CurrentCulture;
        // InvariantCulture is read-only, so a writable clone is needed before its separators can
        // be changed.
        CultureInfo comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
        comma.NumberFormat.NumberDecimalSeparator = ",";
        // Moving the group separator to "." keeps it from equalling the new decimal separator.
        comma.NumberFormat.NumberGroupSeparator = ".";
        CultureInfo.CurrentCulture = comma;
        try
        {
            Assert.Equal(0.4f, new LevelModel("1|1").SpeedUp);
        }
        finally
        {
            // Restoring in finally keeps the comma culture from leaking into later tests in the
            // shared process when the assert fails.
            CultureInfo.CurrentCulture = culture;
        }
    }

    [Fact]
    public void LoginOfAnUnknownUserOrAWrongPasswordRegistersByImsiAndLogsIn()
    {
        string user = ModelManager.Instance.PlayerID;
        // The first case is a user the server does not know, and the second is the fixture's own
        // user with a wrong password.
        foreach (string[] login in new[] { new[] { "nobody", "x" }, new[] { user, "wrong" } })
        {
            // Only requests made after this count belong to this round.
            int asked = m_world.Server.Requests.Count;
            // Clearing the flag makes the RunUntil below wait for this login rather than the
            // earlier one.
            ModelManager.Instance.HasLogin = false;
            CommandLogin.GetInstance(login[0], login[1]).Excute();
            m_world.RunUntil(() => ModelManager.Instance.HasLogin);
            // HeartBeat requests are dropped so that only the login exchange is compared.
            string[] services = m_world.Server.Requests.Skip(asked).Where(r => !r.StartsWith("HeartBeat")).ToArray();
            // The expected order is the failed login, registration by the IMSI set in World, and a
            // login with the stored account's ID and password.
            Assert.Equal(new[] { "Login user=" + login[0] + "&password=" + login[1], "AutoRegister IMSI=" + AndroidJavaObject.IMSI, "Login user=" + user + "&password=" + ModelManager.Instance.PlayerPW }, services);
            Assert.Equal(m_world.Server.Find(user).Uid.ToString(), HttpService.Uid);
        }
    }

    [Fact]
    public void RankRowsComeSortedWithTheOwnRowTinted()
    {
        for (int i = 0; i < 4; i++) m_world.Server.Handle("AutoRegister/?IMSI=rank" + i);
        // i = 0 gives player10002 a score of 10, and i = 3 gives player10005 a score of 40. With
        // the own score of 25, the descending order is 40, 30, 25, 20, 10, which puts the own row
        // third.
        for (int i = 0; i < 4; i++) m_world.Server.Find("player" + (10002 + i)).RecordHighest = 10 * (i + 1);
        m_world.Server.Find(ModelManager.Instance.PlayerID).RecordHighest = 25;
        // A reply handler that throws stops neither the replies after it nor later ones.
        HttpResponeInvoker.Instance.Add((id, table, type) => { throw new System.InvalidOperationException(); });
        // Letting frames run delivers replies while the throwing handler is registered.
        m_world.RunSeconds(0.1f);
        Command rank = CommandGetRank.GetInstance();
        rank.Excute();
        m_world.RunUntil(() => GameObject.Find("ItemRank") != null);

        // Ranks must run 1, 2, 3 and so on in list order.
        Assert.Equal(Enumerable.Range(1, ModelManager.Instance.PlayerModel.Players.Count), ModelManager.Instance.PlayerModel.Players.Select(p => p.Rank));
        Assert.Equal(new[] { 40, 30, 25, 20, 10 }, ModelManager.Instance.PlayerModel.Players.Take(5).Select(p => p.HighScore));
        RankItem own = Host.SceneObjects.Select(go => go.GetComponent<RankItem>()).Single(r => r != null && r.gameObject.activeSelf && r.LableName.text == ModelManager.Instance.PlayerID);
        Assert.Equal("3", own.LableRank.text);
        // The own row is third, so its icon is the NO3 sprite.
        Assert.Equal("NO3", own.ItemIcon.spriteName);
        Assert.Equal(new Color(1f, 0.5f, 0.5f, 1f), own.BG.color);
        GameObject.Find("RankFragment").GetComponent<RankFragmentScript>().ReturnMain();

        // Finished through its base type, the command goes back to the pool.
        rank.Finish();
        Assert.Same(rank, CommandGetRank.GetInstance());
    }

    [Fact]
    public void PaidPurchaseGrantsPerThePayCodeUnlocksAndRevivesAndUnpaidGrantsNothing()
    {
        // The good with ID "3" is taken from the config table, and its BuyCode drives both
        // purchases.
        GoodConfigData superman = ConfigManager.Instance.GoodConfigDataBase._dataTable.First(g => g.ID == "3");
        int before = ModelManager.Instance.PlayerModel.ChaorenNum;
        CommandAndroidBuyItem.GetInstance(superman.BuyCode).Excute();
        // With BillingPaid unset, the purchase grants nothing.
        Assert.Equal(before, ModelManager.Instance.PlayerModel.ChaorenNum);

        AndroidJavaObject.BillingPaid = true;
        try
        {
            CommandAndroidBuyItem.GetInstance(superman.BuyCode).Excute();
            // A paid purchase of this good adds two.
            Assert.Equal(before + 2, ModelManager.Instance.PlayerModel.ChaorenNum);

            // The unlock pop-up's code unlocks world 2 on the start screen.
            NotifyManager.RaiseEvent(GameEventTypes.BackToStartView.ToString());
            m_world.RunSeconds(0.2f);
            StartFragmentScript start = GameObject.Find("StartFragment").GetComponent<StartFragmentScript>();
            start.SelectLevel2();
            m_world.RunUntil(() => GameObject.Find("UnlockPopFragment") != null);
            GameObject.Find("UnlockPopFragment").GetComponent<UnlockPopFragmentScript>().Unlock();
            // After the unlock, world 2's island is drawn white.
            Assert.Equal(Color.white, start.IslandTwo.color);
            start.SelectLevel2();
            m_world.RunUntil(() => GameObject.Find("TipsFragment") != null);
            GameObject.Find("TipsFragment").GetComponent<TipsFragmentScript>().ButtonOK();
            m_world.RunUntil(() => GameObject.Find("PlayingFragment") != null);
            Assert.Equal(600, ModelManager.Instance.PlayerModel.GamingScore);

            // The no-life pop-up's code counts down with its buttons locked, then adds a life and
            // closes the pop-up, and play goes on.
            ModelManager.Instance.PlayerModel.LivePoints = 0;
            ModelManager.Instance.PlayerModel.Hurt(1);
            m_world.RunUntil(() => GameObject.Find("PopFragment") != null);
            m_world.RunSeconds(0.2f);
            PopFragmentScript pop = GameObject.Find("PopFragment").GetComponent<PopFragmentScript>();
            pop.EventButtonYes();
            m_world.RunSeconds(4f);
            // Four seconds after Yes, the OK button is still disabled and the game is still
            // stopped.
            Assert.False(pop.ButtonOK.enabled);
            Assert.True(ModelManager.Instance.PlayerModel.IsGameStop());
            m_world.RunUntil(() => GameObject.Find("PopFragment") == null);
            Assert.Equal(0, ModelManager.Instance.PlayerModel.LivePoints);
            Assert.False(ModelManager.Instance.PlayerModel.IsGameStop());
        }
        finally
        {
            // Resetting in finally keeps later purchases in the shared world unpaid, even when an
            // assert fails.
            AndroidJavaObject.BillingPaid = false;
        }
        // Ends the run started above and waits until the game-over screen shows.
        CommandGameOver.GetInstance().Excute();
        m_world.RunUntil(() => GameObject.Find("GameOverFragment") != null);
    }
}
