// Stand-in for the Unity engine's immediate-mode GUI and its input: each control drawn is recorded
// in Host.Controls, a click is a point given for one frame, and keys, touches, tilt and axes are
// set through Host.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public string name;
        public GUIStyleState normal = new GUIStyleState();

        public GUIStyle(string name) { this.name = name; }
    }

    public static class GUIUtility
    {
        public static int hotControl;
    }

    public static class GUI
    {
        public static bool Button(Rect position, string text) { return Button(position, text, null); }

        // True for the first control drawn this frame whose rect holds the click.
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Draw("Button", position, text, style == null ? null : style.name);
            if (!Take(position)) return false;
            GUIUtility.hotControl = 1;
            return true;
        }

        public static void Box(Rect position, string text) { Draw("Box", position, text, null); }

        public static void Label(Rect position, string text, GUIStyle style) { Draw("Label", position, text, style.name); }

        public static void DrawTexture(Rect position, Texture image) { Draw("Texture", position, "", image.name); }

        // The value at the click's place across the slider, else the value given.
        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            Draw("Slider", position, value.ToString("0.##"), null);
            float x = Host.click == null ? 0 : Host.click.Value.x;
            return Take(position) ? leftValue + (rightValue - leftValue) * (x - position.x) / position.width : value;
        }

        static void Draw(string kind, Rect position, string text, string style)
        {
            Host.Controls.Add(new GuiControl { Kind = kind, Rect = position, Text = text, Style = style });
        }

        static bool Take(Rect position)
        {
            if (Host.click == null || !position.Contains(Host.click.Value.x, Host.click.Value.y)) return false;
            Host.click = null;
            return true;
        }
    }

    public enum KeyCode { Escape }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static readonly HashSet<string> keys = new HashSet<string>();
        internal static readonly HashSet<string> keysDown = new HashSet<string>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static bool mouseDown;
        internal static Touch touch;

        public static int touchCount { get; internal set; }
        public static Vector3 acceleration { get; internal set; }

        public static bool GetKey(string name) { return keys.Contains(name); }
        public static bool GetKeyDown(string name) { return keysDown.Contains(name); }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key.ToString().ToLowerInvariant()); }
        /// <summary>
        /// Buttons other than 0 always give false here, unlike Unity.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        /// <summary>
        /// The index is ignored and every index gives the same touch, unlike Unity, which keeps one
        /// touch per finger.
        /// </summary>
        public static Touch GetTouch(int index) { return touch; }

        public static float GetAxis(string axisName)
        {
            float value;
            return axes.TryGetValue(axisName, out value) ? value : 0;
        }

        internal static void Clear()
        {
            keys.Clear();
            keysDown.Clear();
            axes.Clear();
            mouseDown = false;
            touchCount = 0;
            acceleration = new Vector3(0, 0, 0);
        }
    }
}
