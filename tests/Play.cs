using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using GameServerStub;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as a player does: the example's start against a game server stand-in, typed
/// lines in, the console out. Frames run fast (--fast 1).
/// </summary>
public class Play : IDisposable
{
    static int s_imsi;
    public readonly GameServer Server = new GameServer();
    public readonly string Prefs = Path.Combine(Path.GetTempPath(), "balloon-test-" + Guid.NewGuid().ToString("N") + ".json");
    public readonly string Imsi = "4600" + Environment.ProcessId + "" + Interlocked.Increment(ref s_imsi);
    public bool Net = true;

    public Play()
    {
        Server.Start(0);
    }

    /// <summary>Runs the example with these typed lines and gives what it printed.</summary>
    public string Run(params string[] lines)
    {
        string dll = Path.Combine(AppContext.BaseDirectory, "Example.dll");
        ProcessStartInfo start = new ProcessStartInfo("dotnet", string.Format("exec \"{0}\" --port {1} --prefs \"{2}\" --imsi {3} --net {4} --fast 1",
            dll, Server.Port, Prefs, Imsi, Net ? 1 : 0));
        start.RedirectStandardInput = true;
        start.RedirectStandardOutput = true;
        start.UseShellExecute = false;
        using (Process process = Process.Start(start))
        {
            System.Threading.Tasks.Task<string> output = process.StandardOutput.ReadToEndAsync();
            foreach (string line in lines) process.StandardInput.WriteLine(line);
            process.StandardInput.WriteLine("quit");
            Assert.True(process.WaitForExit(120000), "the example did not end");
            string text = output.Result;
            Assert.DoesNotContain("Timed out waiting", text);
            Assert.DoesNotContain("Exception", text);
            return text;
        }
    }

    /// <summary>From a new install to the start screen: the reward taken and the newcomer gift closed.</summary>
    public static readonly string[] ToStartScreen = { "await DaylyRewardFragment", "1.ButtonGetEvent", "await GiftPackageFragment", "GiftPackageFragment.ButtonCloseEvent", "wait 0.2" };

    public void Dispose()
    {
        Server.Stop();
        File.Delete(Prefs);
    }
}
