// Stand-in for the Unity engine's Application, SceneManager, Time, Screen, Debug and PlayerPrefs,
// written from the scripts' calls.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum RuntimePlatform { LinuxPlayer, WindowsEditor, Android, IPhonePlayer, WP8Player, BlackBerryPlayer }

    public static class Application
    {
        /// <summary>
        /// Settable here, and Program sets it from "--platform"; Unity's Application.platform is
        /// read-only and reports the real player.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static int loadedLevel;
        public static string loadedLevelName { get { return Host.SceneNames[loadedLevel]; } }

        // The level is loaded at the end of the frame.
        public static void LoadLevel(int index) { Host.pendingLevel = index; }

        public static void Quit() { Host.QuitRequested = true; }
    }

    namespace SceneManagement
    {
        public struct Scene
        {
            public string name;
        }

        public static class SceneManager
        {
            public static Scene GetActiveScene() { return new Scene { name = Application.loadedLevelName }; }
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1080 by 1920 in this stub; Unity reports the actual display size.
        /// </summary>
        public static int width = 1080;
        public static int height = 1920;
    }

    public static class Debug
    {
        public static void Log(object message) { Host.Print("log: " + message); }
    }

    // A plain text file, one key a line, read at first use and written by Save.
    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in a text file named by path, in the working folder; Unity keeps PlayerPrefs in a
        /// per-platform store.
        /// </summary>
        static string file = "playerprefs.txt";
        static Dictionary<string, string> values;

        public static string path
        {
            get { return file; }
            set { file = value; values = null; }
        }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(file)
                        ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
                        : new Dictionary<string, string>();
                return values;
            }
        }

        public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }
        public static void SetFloat(string key, float value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }

        public static int GetInt(string key)
        {
            string v;
            return Values.TryGetValue(key, out v) ? int.Parse(v, CultureInfo.InvariantCulture) : 0;
        }

        public static float GetFloat(string key)
        {
            string v;
            return Values.TryGetValue(key, out v) ? float.Parse(v, CultureInfo.InvariantCulture) : 0;
        }

        public static void Save() { File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value)); }
    }
}
