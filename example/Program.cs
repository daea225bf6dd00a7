// The start: Unity is the host that loads the game's scripts; this program does Unity's part and
// no more. It builds the scenes, runs frames (30 a second) and turns typed lines into taps.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using UnityEngine;

public static class Program
{
    const float FrameTime = 1f / 30f;
    static bool s_fast;

    public static int Main(string[] args)
    {
        int port = int.Parse(Setting(args, "--port", "GAME_SERVER_PORT", "8765"));
        AndroidJavaObject.NetAvalible = Setting(args, "--net", "BALLOON_NET", "1") != "0";
        AndroidJavaObject.IMSI = Setting(args, "--imsi", "BALLOON_IMSI", AndroidJavaObject.IMSI);
        PlayerPrefs.FilePath = Setting(args, "--prefs", "BALLOON_PREFS", "playerprefs.json");
        s_fast = Setting(args, "--fast", "BALLOON_FAST", "0") == "1";

        // The game keeps its server address; its requests go to the server stand-in on this machine.
        WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        Console.SetOut(TextWriter.Synchronized(new Commands.Recorder(Console.Out)));

        Scenes.Register(Path.Combine(AppContext.BaseDirectory, "Data"));
        Application.LoadLevel("Loading");

        BlockingCollection<string> lines = new BlockingCollection<string>();
        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) lines.Add(line);
            lines.CompleteAdding();
        });
        reader.IsBackground = true;
        reader.Start();

        Stopwatch clock = Stopwatch.StartNew();
        long frames = 0;
        while (true)
        {
            string line;
            // With --fast, frames run only during wait and await, so the play stands still between typed lines.
            if (s_fast)
            {
                if (!lines.TryTake(out line, Timeout.Infinite) || !Commands.Apply(line, RunSeconds)) return 0;
                continue;
            }
            while (lines.TryTake(out line))
                if (!Commands.Apply(line, RunSeconds)) return 0;
            if (lines.IsCompleted) return 0;
            Frame(clock, ref frames);
        }
    }

    static void RunSeconds(float seconds)
    {
        Stopwatch clock = Stopwatch.StartNew();
        long frames = 0;
        for (int i = 0; i < (int)Math.Round(seconds / FrameTime); i++) Frame(clock, ref frames);
    }

    /// <summary>One frame, then waits for its time (a short one with --fast).</summary>
    static void Frame(Stopwatch clock, ref long frames)
    {
        Host.RunFrame(FrameTime);
        frames++;
        double due = frames * (s_fast ? 2.0 : FrameTime * 1000.0);
        int wait = (int)(due - clock.Elapsed.TotalMilliseconds);
        if (wait > 0) Thread.Sleep(wait);
    }

    static string Setting(string[] args, string name, string variable, string fallback)
    {
        for (int i = 0; i + 1 < args.Length; i++)
            if (args[i] == name) return args[i + 1];
        return Environment.GetEnvironmentVariable(variable) ?? fallback;
    }
}
