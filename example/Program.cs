// The start: does the engine's part and no more. Loads scene 0, reads one command a line, runs the
// frames, and prints what the frames printed and then the screen the last frame drew.
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        // Each "--platform NAME" pair sets the platform that the scripts read, and a later pair
        // overwrites an earlier one; "--platform Android", for example, sets
        // RuntimePlatform.Android before any scene is built.
        for (int i = 0; i + 1 < args.Length; i++)
            if (args[i] == "--platform")
                Application.platform = Enum.Parse<RuntimePlatform>(args[i + 1]);
        // Register must come first, because Host.LoadLevel calls the scene builder that Register
        // installs.
        Scenes.Register();
        Host.LoadLevel(0);
        string line;
        // Application.Quit sets QuitRequested during a frame, so a quit from inside the game ends
        // the loop before the next line is read; end of input ends it too.
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // A blank line runs no frame and prints nothing.
            if (words.Length == 0) continue;
            if (words[0] == "quit") break;
            string answer = Run(words);
            // Lines the frames printed come before the answer and the screen, and the list is
            // cleared so the next command shows only its own.
            foreach (string printed in Host.Printed)
                Console.WriteLine(printed);
            Host.Printed.Clear();
            // Empty parts are skipped: a command that returns null shows only the screen.
            foreach (string shown in new[] { answer, ScreenText() })
                if (!string.IsNullOrEmpty(shown))
                    Console.WriteLine(shown);
        }
        return 0;
    }

    // Runs one command; gives what to show before the screen, or null.
    public static string Run(string[] words)
    {
        // A missing argument throws IndexOutOfRangeException and a bad number FormatException;
        // both fall to the usage line, as does an unknown command.
        try
        {
            switch (words[0])
            {
                case "frames": Host.Frames(Number(words[1])); return null;
                case "click":
                    GuiControl control = Find(words[1]);
                    if (control == null) return "no control " + words[1];
                    // The optional fraction picks the point across the control, and the default is
                    // its middle: a control at x 100, width 200, with fraction 0.25 is clicked at
                    // x 150, at half its height.
                    float across = words.Length > 2 ? float.Parse(words[2], CultureInfo.InvariantCulture) : 0.5f;
                    Host.Click(control.Rect.x + control.Rect.width * across, control.Rect.y + control.Rect.height / 2);
                    return null;
                case "tap": Host.Tap(); return null;
                case "touch": Host.Touch(Number(words[1])); return null;
                case "key": Host.Key(words[1], words.Length > 2 ? Number(words[2]) : 1); return null;
                case "tilt": Host.Tilt(float.Parse(words[1], CultureInfo.InvariantCulture)); return null;
                case "mouse":
                    GameObject target = GameObject.Find(words[1]);
                    if (target == null) return "no object " + words[1];
                    Host.MouseDown(target);
                    return null;
                case "pause": Host.Pause(); return null;
                case "objects":
                    return string.Join(Environment.NewLine, Host.Active()
                        .Where(g => words.Length == 1 || g.name == words[1] || g.tag == words[1])
                        .Select(g => g.name + " " + g.tag + " " + g.transform.position));
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
        }
        return "commands: frames N | click C [F] | tap | touch N | key K [N] | tilt X | mouse NAME | pause | objects [NAME] | quit";
    }

    static int Number(string word) { return int.Parse(word, CultureInfo.InvariantCulture); }

    // A control of the last screen by its number, its style or texture name, or its text.
    public static GuiControl Find(string name)
    {
        int number;
        // Numbers count from 1, as ScreenText lists them; 0 or a number past the count gives null,
        // and a numeric name is never matched against style or text.
        if (int.TryParse(name, out number))
            return number >= 1 && number <= Host.Controls.Count ? Host.Controls[number - 1] : null;
        // The first match in draw order wins; style is compared as drawn, text after Text has
        // cleaned it.
        return Host.Controls.FirstOrDefault(c => c.Style == name || Text(c) == name);
    }

    public static string Text(GuiControl control)
    {
        // Rich-text tags are dropped and newlines become spaces: "<b>Play\nNow</b>" gives "Play
        // Now".
        return Regex.Replace(control.Text, "<[^>]*>", "").Replace("\n", " ").Trim();
    }

    public static string ScreenText()
    {
        // One line per control, such as "3 Button play Start", with null or empty parts left out.
        return string.Join(Environment.NewLine, Host.Controls.Select((c, i) =>
            string.Join(" ", new[] { (i + 1).ToString(), c.Kind, c.Style, Text(c) }.Where(s => !string.IsNullOrEmpty(s)))));
    }
}
