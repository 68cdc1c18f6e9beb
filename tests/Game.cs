using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as a new run of the example would, with its saved state in a temporary file,
// and drives it through the example's commands.
static class Game
{
    public static string Prefs;

    public static void Start(string prefs = "", RuntimePlatform platform = RuntimePlatform.LinuxPlayer, bool keepPrefs = false)
    {
        Host.Reset();
        Application.platform = platform;
        Globals.rockets = 92;
        Globals.lockedLevels = new UnityScript.Lang.Array();
        Globals.bonusRocketDay = Globals.bonusRocketMonth = Globals.bonusRocketYear = 0;
        RunnerScript.gamestate = 0;
        RunnerScript.showingMenuOnMainMenu = 0;
        if (!keepPrefs)
        {
            Prefs = Path.GetTempFileName();
            File.WriteAllText(Prefs, prefs);
        }
        PlayerPrefs.path = Prefs;
        Scenes.Register();
        Host.LoadLevel(0);
        Host.Frames(2);
    }

    // Saved state of a player who has had today's bonus.
    public static string Today(string more = "")
    {
        DateTime d = DateTime.Now;
        return $"accelerationFactor=1\nmusicVolume=1\nbonusRocketYear={d.Year}\nbonusRocketMonth={d.Month}\nbonusRocketDay={d.Day}\n{more}";
    }

    public static RunnerScript Runner { get { return GameObject.Find("Justin").GetComponent<RunnerScript>(); } }
    public static Transform Justin { get { return GameObject.Find("Justin").transform; } }
    public static int State { get { return RunnerScript.gamestate; } }

    public static void Do(string command) { Assert.Null(Program.Run(command.Split(' '))); }

    public static bool Shows(string name) { return Program.Find(name) != null; }

    public static string Saved(string key)
    {
        return File.ReadAllLines(Prefs).Where(l => l.StartsWith(key + "=")).Select(l => l.Split('=')[1]).FirstOrDefault();
    }

    // Opens level n from the level menu; a locked one is bought first.
    public static void Open(int level)
    {
        if (Convert.ToBoolean(Globals.lockedLevels[level - 1]))
        {
            Do("click " + (level + 1));
            Buy("buyDollar199");
            Do("click messageBGStyle");
        }
        Do("click " + (level + 1));
        Host.Frames(2);
    }

    // Clicks a buy button with billing made to answer paid for that purchase alone.
    public static void Buy(string button)
    {
        Purchaser.paid = true;
        try { Do("click " + button); }
        finally { Purchaser.paid = false; }
    }

    public static void Play(int level)
    {
        Open(level);
        Host.Tap();
        Do("click playButtonStyle");
    }

    // The objects tagged tag, nearest the level start first.
    public static GameObject[] Tagged(string tag)
    {
        return GameObject.FindGameObjectsWithTag(tag).OrderBy(g => g.transform.position.z).ToArray();
    }

    public static void MoveJustin(float x, float z)
    {
        Justin.position = new Vector3(x, Justin.position.y, z);
    }
}
