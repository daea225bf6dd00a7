using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using GameServerStub;
using UnityEngine;
using Xunit;

/// <summary>
/// The game run in this process from the example's scenes against a game server stand-in, up to
/// the daily reward after the start-up login. Shared by the tests of the "World" collection.
/// </summary>
public class World : IDisposable
{
    public readonly GameServer Server = new GameServer();
    public readonly string Prefs = Path.Combine(Path.GetTempPath(), "balloon-world-" + Guid.NewGuid().ToString("N") + ".json");
    public int InitEvents;

    public World()
    {
        Server.Start(0);
        WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + Server.Port);
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        PlayerPrefs.FilePath = Prefs;
        AndroidJavaObject.IMSI = "4601" + Environment.ProcessId;
        NotifyManager.AddEvent(GameEventTypes.GameInitFinishEvent.ToString(), args => InitEvents++);
        Scenes.Register(Path.Combine(AppContext.BaseDirectory, "Data"));
        // Two objects from before the loading scene: only the one DonDestroy keeps outlives it.
        new GameObject("Kept").AddComponent<DonDestroy>();
        new GameObject("Dropped");
        Host.RunFrame();
        Application.LoadLevel("Loading");
        RunUntil(() => GameObject.Find("DaylyRewardFragment") != null);
    }

    /// <summary>Runs frames until the condition holds (20 s at most).</summary>
    public void RunUntil(Func<bool> done)
    {
        Stopwatch clock = Stopwatch.StartNew();
        while (!done())
        {
            Assert.True(clock.Elapsed.TotalSeconds < 20, "timed out");
            Host.RunFrame();
            Thread.Sleep(1);
        }
    }

    public void RunSeconds(float seconds)
    {
        for (int i = 0; i < seconds * 30; i++) Host.RunFrame();
    }

    public void Dispose()
    {
        Server.Stop();
        File.Delete(Prefs);
    }
}

[CollectionDefinition("World")]
public class WorldCollection : ICollectionFixture<World>
{
}
