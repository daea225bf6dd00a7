// Turns typed lines into taps between frames, and prints the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Commands
{
    /// <summary>Applies one typed line; false for quit.</summary>
    public static bool Apply(string line, Action<float> runSeconds)
    {
        line = line.Trim();
        // Trimming comes first, so a line of only spaces counts as empty. Blank lines and lines
        // starting with # return true and keep the input loop running.
        if (line.Length == 0 || line.StartsWith("#")) return true;
        // The line splits at the first space into at most two parts, so the argument keeps its own
        // spaces. For example, "echo a b" gives "echo" and "a b", and "touch" can name an object
        // whose name has spaces.
        string[] words = line.Split(new[] { ' ' }, 2);
        switch (words[0])
        {
            case "quit":
                return false;
            case "look":
                Console.Write(Look());
                return true;
            case "release":
                Input.HostRelease();
                return true;
            case "touch":
                // A "touch" with no argument looks up nothing and prints "No active object " with
                // an empty name.
                GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
                if (target == null) Console.WriteLine("No active object " + (words.Length > 1 ? words[1] : string.Empty));
                else Input.HostTouch(target);
                return true;
            case "wait":
                // The seconds are parsed with the invariant culture, so "0.5" means half a second
                // in any locale. Program.RunSeconds turns that into Math.Round(0.5 * 30) = 15
                // frames.
                runSeconds(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
                return true;
            case "echo":
                Console.WriteLine(words.Length > 1 ? words[1] : string.Empty);
                return true;
            case "await":
                Await(words[1], runSeconds);
                return true;
        }
        // Any other line is read as object.method, split at the last dot so object names may
        // contain dots. For example, "Panel.A.OnClick" calls OnClick on "Panel.A". Because dot
        // must be above 0, a line starting with its only dot is unknown.
        int dot = line.LastIndexOf('.');
        if (dot > 0) Tap(line.Substring(0, dot), line.Substring(dot + 1));
        else Console.WriteLine("Unknown command: " + line);
        return true;
    }

    /// <summary>Runs frames until the screen or the console shows the text (30 s at most), and one more, as a person sees it before a tap.</summary>
    static void Await(string text, Action<float> runSeconds)
    {
        // Seen returns once the text appears or 30 seconds pass. The frame after it gives the game
        // one more frame before the next command acts.
        Seen(text, runSeconds);
        runSeconds(1f / 30f);
    }

    static void Seen(string text, Action<float> runSeconds)
    {
        int start;
        // start marks how much console output existed before the wait, so only text printed
        // afterwards can end it. The lock is shared with Recorder, which appends from whichever
        // thread writes.
        lock (Output) start = Output.Length;
        System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
        // Each pass rebuilds the whole screen with Look and checks it before checking the new
        // console output.
        while (!Look().Contains(text))
        {
            lock (Output)
                if (Output.ToString(start, Output.Length - start).Contains(text)) return;
            // The limit is real time from the Stopwatch, so how many frames run before it depends
            // on how long each runSeconds call takes.
            if (clock.Elapsed.TotalSeconds > 30)
            {
                Console.WriteLine("Timed out waiting for " + text);
                return;
            }
            runSeconds(1f / 30f);
        }
    }

    /// <summary>What the console has shown, for await.</summary>
    public static StringBuilder Output = new StringBuilder();

    /// <summary>Calls a public method of a script on the active object of that name, as an NGUI button would: not when all its buttons are disabled.</summary>
    static void Tap(string objectName, string method)
    {
        GameObject target = GameObject.Find(objectName);
        if (target == null)
        {
            Console.WriteLine("No active object " + objectName);
            return;
        }
        List<UIButton> buttons = new List<UIButton>();
        FindButtons(target.transform, buttons);
        // UIButtons are gathered from the object and all its descendants. The tap is refused only
        // when there is at least one and every one is disabled. An object with no UIButton is
        // always called, and one enabled button among several is enough.
        if (buttons.Count > 0 && buttons.All(b => !b.enabled))
        {
            Console.WriteLine("Disabled: " + objectName + " sends no click");
            return;
        }
        foreach (MonoBehaviour script in target.GetComponents(typeof(MonoBehaviour)))
        {
            // Only public instance methods taking no parameters match; overloads with parameters
            // are passed over.
            MethodInfo m = script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
            if (m == null) continue;
            try
            {
                // The first script that has the method is invoked and the search ends there, even
                // when the call throws.
                m.Invoke(script, null);
            }
            catch (TargetInvocationException e)
            {
                // An exception thrown inside the method arrives wrapped in
                // TargetInvocationException, so its inner exception is printed and the program
                // goes on.
                Console.WriteLine("Exception: " + e.InnerException);
            }
            return;
        }
        Console.WriteLine("No method " + method + " on " + objectName);
    }

    /// <summary>The UIButtons on the object and under it.</summary>
    static void FindButtons(Transform node, List<UIButton> buttons)
    {
        // GetComponents returns plain Components; Cast turns each into a UIButton for the list.
        buttons.AddRange(node.gameObject.GetComponents(typeof(UIButton)).Cast<UIButton>());
        // The search is depth first, visiting children in transform order.
        foreach (Transform child in node) FindButtons(child, buttons);
    }

    /// <summary>For each active UI object, its labels' texts and its sprites' names; then what is in play.</summary>
    public static string Look()
    {
        StringBuilder screen = new StringBuilder();
        GameObject ui = GameObject.Find("UIManager");
        if (ui != null)
        {
            foreach (Transform view in ui.transform)
            {
                // Only direct children of UIManager count as views, and each needs
                // activeInHierarchy to get a "== name" heading.
                if (!view.gameObject.activeInHierarchy) continue;
                screen.AppendLine("== " + view.name);
                Describe(view, "  ", screen);
            }
        }
        List<string> world = new List<string>();
        GameObject play = GameObject.Find("SingleGameManager");
        // Without a SingleGameManager there is no balloon list and no play line.
        List<BalloonView> balloons = play == null ? null : play.GetComponent<SingleGameManagerScript>().UsingBalloon;
        if (balloons != null)
        {
            foreach (BalloonView balloon in balloons)
                world.Add(string.Format("balloon {0}{1} at y {2:F1}", balloon.Type, balloon.ItemType == ItemTypes.None ? "" : " with " + balloon.ItemType, balloon.transform.position.y));
        }
        if (world.Count > 0) screen.AppendLine("== play: " + string.Join(", ", world));
        return screen.ToString();
    }

    static void Describe(Transform node, string indent, StringBuilder screen)
    {
        foreach (Transform child in node)
        {
            // An inactive child is skipped along with its whole subtree, because the recursion
            // below is never reached for it.
            if (!child.gameObject.activeSelf) continue;
            List<string> parts = new List<string>();
            UILabel label = child.GetComponent<UILabel>();
            if (label != null) parts.Add("\"" + label.text + "\"");
            UISprite sprite = child.GetComponent<UISprite>();
            if (sprite != null)
            {
                parts.Add("[" + sprite.spriteName + "]");
                // White adds nothing, exactly Color.gray prints "grey", and any other colour
                // prints through Color's ToString.
                if (sprite.color != Color.white) parts.Add(sprite.color == Color.gray ? "grey" : "tint " + sprite.color);
                // Fill is shown only below 1, with two decimals; for example, 0.25 prints "fill
                // 0.25".
                if (sprite.fillAmount < 1f) parts.Add("fill " + sprite.fillAmount.ToString("F2"));
            }
            UIButton button = child.GetComponent<UIButton>();
            if (button != null && !button.enabled) parts.Add("(disabled)");
            // A child with nothing to show still prints "name:" when it has children, so its
            // nested lines stay under a heading. A leaf with nothing to show is left out.
            if (parts.Count > 0) screen.AppendLine(indent + child.name + ": " + string.Join(" ", parts));
            else if (child.childCount > 0) screen.AppendLine(indent + child.name + ":");
            // Each level of depth adds two spaces of indent.
            Describe(child, indent + "  ", screen);
        }
    }

    /// <summary>Keeps what is written to the console for await.</summary>
    public class Recorder : System.IO.TextWriter
    {
        /// <summary>
        /// The wrapped writer receives every character after it has been recorded.
        /// </summary>
        System.IO.TextWriter m_out;

        public Recorder(System.IO.TextWriter output)
        {
            m_out = output;
        }

        public override Encoding Encoding { get { return m_out.Encoding; } }

        public override void Write(char value)
        {
            // This is the same lock that Seen takes to read Output.
            lock (Output) Output.Append(value);
            m_out.Write(value);
        }

        public override void Write(string value)
        {
            lock (Output) Output.Append(value);
            m_out.Write(value);
        }

        public override void WriteLine(string value)
        {
            // WriteLine routes through Write(string), so the line break is recorded and passed on
            // with the text.
            Write(value + Environment.NewLine);
        }
    }
}
