using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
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

    /// <summary>From a new install to the start screen: the reward taken and the newcomer gift closed.</summary>
    public static readonly string[] ToStartScreen = { "await DaylyRewardFragment", "1.ButtonGetEvent", "await GiftPackageFragment", "GiftPackageFragment.ButtonCloseEvent", "wait 0.2" };

    /// <summary>From the start screen into level 1 with the balloons coming.</summary>
    public static readonly string[] ToLevel1 = { "StartFragment.SelectLevel1", "await TipsFragment", "TipsFragment.ButtonOK", "await PlayingFragment", "wait 2.2", "PlayingFragment.SetNextLevelFalse" };

    /// <summary>The same after the first login, when no tip comes first.</summary>
    public static readonly string[] ToLevel1Again = { "StartFragment.SelectLevel1", "await PlayingFragment", "wait 2.2", "PlayingFragment.SetNextLevelFalse" };

    public Play()
    {
        Server.Start(0);
    }

    /// <summary>Runs the example with these typed lines to their end and gives what it printed.</summary>
    public string Run(params string[] lines)
    {
        using (Session session = Start())
            return session.Ask(lines);
    }

    public Session Start()
    {
        return new Session(this);
    }

    /// <summary>A registered account whose stock of that good the server has set, back in level 1.</summary>
    public Session Level1With(string good, int count)
    {
        Run(ToStartScreen);
        Server.Find("player10001").Stock[good] = count;
        Session game = Start();
        game.Ask("await StartFragment");
        game.Ask(ToLevel1Again);
        return game;
    }

    /// <summary>A new install played through levels 1 and 2 of the first world into level 3.</summary>
    public Session Level3()
    {
        Session game = Start();
        game.Ask(ToStartScreen);
        game.Ask(ToLevel1);
        game.PopUntil("NextLabel: \"2\"");
        game.Ask("PlayingFragment.SetNextLevelFalse");
        game.PopUntil("NextLabel: \"3\"");
        game.Ask("PlayingFragment.SetNextLevelFalse");
        return game;
    }

    public void Dispose()
    {
        Server.Stop();
        File.Delete(Prefs);
    }

    public class Session : IDisposable
    {
        Process m_process;
        BlockingCollection<string> m_lines = new BlockingCollection<string>();
        int m_asks;

        public Session(Play play)
        {
            string dll = Path.Combine(AppContext.BaseDirectory, "Example.dll");
            ProcessStartInfo start = new ProcessStartInfo("dotnet", string.Format("exec \"{0}\" --port {1} --prefs \"{2}\" --imsi {3} --net {4} --fast 1",
                dll, play.Server.Port, play.Prefs, play.Imsi, play.Net ? 1 : 0));
            start.RedirectStandardInput = true;
            start.RedirectStandardOutput = true;
            start.UseShellExecute = false;
            m_process = Process.Start(start);
            m_process.OutputDataReceived += (sender, e) => { if (e.Data != null) m_lines.Add(e.Data); else m_lines.CompleteAdding(); };
            m_process.BeginOutputReadLine();
        }

        /// <summary>Types the lines and gives what was printed while they ran.</summary>
        public string Ask(params string[] lines)
        {
            string marker = "@@" + (++m_asks);
            foreach (string line in lines) m_process.StandardInput.WriteLine(line);
            m_process.StandardInput.WriteLine("echo " + marker);
            StringBuilder output = new StringBuilder();
            string read;
            while (m_lines.TryTake(out read, 120000) && read != marker) output.AppendLine(read);
            Assert.True(read == marker, "the example stopped answering: " + output);
            string text = output.ToString();
            Assert.DoesNotContain("Timed out waiting", text);
            Assert.DoesNotContain("Exception", text);
            Assert.DoesNotContain("No active object", text);
            return text;
        }

        /// <summary>The balloons in play, as look shows them: colour and item.</summary>
        public List<(string Colour, string Item)> Balloons()
        {
            List<(string, string)> balloons = new List<(string, string)>();
            foreach (Match m in Regex.Matches(Ask("look"), @"balloon (\w+)(?: with (\w+))? at y"))
                balloons.Add((m.Groups[1].Value, m.Groups[2].Value));
            return balloons;
        }

        static readonly System.Collections.Generic.Dictionary<string, string> Items = new System.Collections.Generic.Dictionary<string, string> {
            { "Dog", "Dog" }, { "Bird", "Bird" }, { "B1", "1" }, { "B2", "2" }, { "B3", "3" } };

        /// <summary>Pops balloons with their colour buttons until the screen shows the text; gives all that was printed.</summary>
        public string PopUntil(string text)
        {
            Stopwatch clock = Stopwatch.StartNew();
            StringBuilder output = new StringBuilder();
            string screen = string.Empty;
            while (clock.Elapsed.TotalSeconds < 100)
            {
                screen = Ask("look");
                output.Append(screen);
                if (screen.Contains(text)) return output.ToString();
                // A balloon about to reach the teeth may break before the press arrives. An item
                // balloon needs its colour held and the item button.
                foreach (Match m in Regex.Matches(screen, @"balloon (\w+)(?: with (\w+))? at y (-?[0-9.]+)"))
                {
                    if (double.Parse(m.Groups[3].Value, System.Globalization.CultureInfo.InvariantCulture) <= -3) continue;
                    if (m.Groups[2].Success)
                        output.Append(Ask("touch " + m.Groups[1].Value + "Button", "wait 0.05", "BalloonButton.Button" + Items[m.Groups[2].Value] + "Event", "release"));
                    else
                        output.Append(Ask("BalloonButton.Button" + m.Groups[1].Value + "Event"));
                }
                output.Append(Ask("wait 0.3"));
            }
            Assert.Fail("never saw " + text + ":\n" + screen);
            return null;
        }

        public void Dispose()
        {
            if (!m_process.HasExited) m_process.StandardInput.WriteLine("quit");
            if (!m_process.WaitForExit(30000)) m_process.Kill();
            m_process.Dispose();
        }
    }
}
