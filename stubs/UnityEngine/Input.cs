// Stand-in for the Unity engine: Input. There is no device: nothing is pressed and there are no
// touches unless EngineDriver sets them (key presses last one frame).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Escape = 27,
        Space = 32,
        Alpha0 = 48,
        F1 = 282, F2 = 283, F3 = 284, F4 = 285, F5 = 286, F6 = 287,
        F7 = 288, F8 = 289, F9 = 290, F10 = 291, F11 = 292, F12 = 293,
    }

    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4,
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> s_down = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> s_up = new HashSet<KeyCode>();
        internal static readonly List<Touch> s_touches = new List<Touch>();
        internal static readonly Dictionary<string, float> s_axes = new Dictionary<string, float>();

        public static Vector3 mousePosition { get; internal set; }
        public static Vector3 acceleration { get; internal set; }
        public static int touchCount { get { return s_touches.Count; } }

        public static Touch GetTouch(int index) { return s_touches[index]; }
        public static bool GetKeyDown(KeyCode key) { return s_down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return s_up.Contains(key); }
        /// <summary>
        /// GetKey, GetMouseButtonDown and GetButton always give false in this stub, unlike Unity,
        /// which reports the device state.
        /// </summary>
        public static bool GetKey(KeyCode key) { return false; }
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetButton(string buttonName) { return false; }
        public static float GetAxis(string axisName) { return s_axes.TryGetValue(axisName, out float v) ? v : 0f; }

        /// <summary>Clears the one-frame key presses (after each frame).</summary>
        internal static void EndFrame() { s_down.Clear(); s_up.Clear(); }

        internal static void Reset()
        {
            EndFrame(); s_touches.Clear(); s_axes.Clear();
            mousePosition = Vector3.zero; acceleration = Vector3.zero;
        }
    }
}
