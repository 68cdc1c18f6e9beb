// Stand-in for the Unity engine's player loop, not an engine API: the scene's objects, the frames,
// the scripts' callbacks found by name, level loading, and the lines the frames print. The example
// and the tests drive it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GuiControl
    {
        public string Kind, Text, Style;
        public Rect Rect;
    }

    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static int pendingLevel = -1;
        internal static Vector3? click;

        // Set by the example: the build's scene names, and what builds the scene of a build index.
        public static string[] SceneNames = new string[0];
        public static Action<int> SceneBuilder;

        public static readonly List<string> Printed = new List<string>();
        public static List<GuiControl> Controls = new List<GuiControl>();
        public static bool QuitRequested;

        public static void Print(string line) { Printed.Add(line); }

        public static IEnumerable<GameObject> Active() { return objects.Where(g => g.activeInHierarchy).ToList(); }

        // Back to a fresh start, as a new run of the program.
        public static void Reset()
        {
            objects.Clear();
            destroyed.Clear();
            Printed.Clear();
            Controls.Clear();
            pendingLevel = -1;
            QuitRequested = false;
            Time.timeScale = 1;
            Application.platform = RuntimePlatform.LinuxPlayer;
            Input.Clear();
            Physics.touching.Clear();
            Purchaser.paid = false;
            Purchaser.bought.Clear();
        }

        public static void LoadLevel(int level)
        {
            objects.Clear();
            destroyed.Clear();
            Controls.Clear();
            Physics.touching.Clear();
            Application.loadedLevel = level;
            Time.timeSinceLevelLoad = 0;
            SceneBuilder(level);
        }

        // One frame: new scripts' Start, physics, Update, OnGUI, pending Destroy, pending level load.
        public static void Frame()
        {
            Time.deltaTime = 0.04f * Time.timeScale;
            Time.timeSinceLevelLoad += Time.deltaTime;
            GUIUtility.hotControl = 0;
            foreach (MonoBehaviour script in Scripts())
                if (!script.started && Live(script))
                {
                    script.started = true;
                    Call(script, "Start", null);
                }
            Physics.Step(Time.deltaTime);
            foreach (MonoBehaviour script in Scripts())
                if (script.started && Live(script))
                    Call(script, "Update", null);
            // A click is handled in its own pass; the screen is what the pass after it draws.
            if (click != null)
                Gui();
            Gui();
            foreach (GameObject gone in destroyed)
                Remove(gone);
            destroyed.Clear();
            if (pendingLevel >= 0)
            {
                int level = pendingLevel;
                pendingLevel = -1;
                LoadLevel(level);
            }
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count && !QuitRequested; i++)
                Frame();
        }

        // Holds a key for a number of frames; GetKeyDown is true on the first.
        public static void Key(string key, int frames)
        {
            for (int i = 0; i < frames; i++)
            {
                Input.keys.Add(key);
                if (i == 0) Input.keysDown.Add(key);
                Frame();
                Input.keysDown.Clear();
            }
            Input.keys.Clear();
        }

        // A click at a point of the screen, one frame.
        public static void Click(float x, float y)
        {
            click = new Vector3(x, y, 0);
            Input.mouseDown = true;
            Frame();
            Input.mouseDown = false;
        }

        // A touch and a mouse press on no control, one frame.
        public static void Tap()
        {
            Input.mouseDown = true;
            Touch(1);
            Input.mouseDown = false;
        }

        // A touch held for a number of frames: Began, then Stationary.
        public static void Touch(int frames)
        {
            for (int i = 0; i < frames; i++)
            {
                Input.touch.phase = i == 0 ? TouchPhase.Began : TouchPhase.Stationary;
                Input.touchCount = 1;
                Frame();
            }
            Input.touchCount = 0;
        }

        public static void Tilt(float x) { Input.acceleration = new Vector3(x, 0, 0); }

        public static void Axis(string name, float value) { Input.axes[name] = value; }

        // The mouse pressed on an object: OnMouseDown, then a frame.
        public static void MouseDown(GameObject target)
        {
            Send(target, "OnMouseDown", null);
            Frame();
        }

        // The app goes to the background: OnApplicationPause(true) to every script, then a frame.
        public static void Pause()
        {
            foreach (GameObject g in Active())
                Send(g, "OnApplicationPause", true);
            Frame();
        }

        static List<MonoBehaviour> Scripts()
        {
            return Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }

        static bool Live(MonoBehaviour script)
        {
            return script.enabled && script.gameObject.activeInHierarchy;
        }

        static void Remove(GameObject gone)
        {
            objects.Remove(gone);
            foreach (Transform child in gone.transform)
                Remove(child.gameObject);
        }

        static void Gui()
        {
            Controls = new List<GuiControl>();
            foreach (MonoBehaviour script in Scripts())
                if (script.started && Live(script))
                    Call(script, "OnGUI", null);
            click = null;
        }

        // Calls the method on each script of the object; false when none has it.
        internal static bool Send(GameObject target, string method, object value)
        {
            bool received = false;
            foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToList())
                received |= Call(script, method, value);
            return received;
        }

        // Callbacks are found by name, public or not; one that takes an argument gets it. An
        // exception is printed and the frame goes on.
        static bool Call(MonoBehaviour script, string method, object value)
        {
            MethodInfo info = null;
            for (Type t = script.GetType(); info == null && t != null; t = t.BaseType)
                info = t.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (info == null)
                return false;
            try
            {
                info.Invoke(script, info.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Print("error: " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
            return true;
        }
    }
}
