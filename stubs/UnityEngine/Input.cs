// Stand-in for the engine's UnityEngine.Input (with Touch, TouchPhase): the player and the tests set
// keys, mouse buttons, axes and touches; each frame (EngineLoop.RunFrame) reads them once, and the
// Down/Up forms are true in the one frame in which the state changed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static Touch[] heldTouches = new Touch[0];
        static HashSet<KeyCode> now = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
        static Dictionary<string, float> frameAxes = new Dictionary<string, float>();
        static Touch[] frameTouches = new Touch[0];
        static bool cleared;

        public static Gyroscope gyro { get; private set; } = new Gyroscope();

        public static void SetKey(KeyCode key, bool down)
        {
            if (down) held.Add(key);
            else held.Remove(key);
        }

        public static void SetMouseButton(int button, bool down) { SetKey(KeyCode.Mouse0 + button, down); }
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
        public static void SetTouches(params Touch[] touches) { heldTouches = touches; }

        internal static void NewFrame()
        {
            before = now;
            now = new HashSet<KeyCode>(held);
            frameAxes = new Dictionary<string, float>(axes);
            frameTouches = (Touch[])heldTouches.Clone();
            cleared = false;
        }

        internal static void Reset()
        {
            held.Clear();
            axes.Clear();
            heldTouches = frameTouches = new Touch[0];
            now = new HashSet<KeyCode>();
            before = new HashSet<KeyCode>();
            frameAxes = new Dictionary<string, float>();
            cleared = false;
            gyro = new Gyroscope();
        }

        public static bool GetKey(KeyCode key) { return !cleared && now.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return GetKey(key) && !before.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return !cleared && !now.Contains(key) && before.Contains(key); }
        public static bool GetKey(string name) { return GetKey(KeyFromName(name)); }
        public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }
        public static bool anyKey { get { return !cleared && now.Count > 0; } }
        public static bool anyKeyDown { get { return now.Any(GetKeyDown); } }

        public static float GetAxis(string axisName)
        {
            float value;
            // An axis that was never set gives 0 here, while the engine throws an
            // ArgumentException for an axis that is not set up in its input settings.
            return !cleared && frameAxes.TryGetValue(axisName, out value) ? value : 0f;
        }

        /// <summary>
        /// Here this gives the same unsmoothed value that was last set, as GetAxis does, while the
        /// engine smooths GetAxis over frames and only GetAxisRaw is unsmoothed.
        /// </summary>
        public static float GetAxisRaw(string axisName) { return GetAxis(axisName); }
        public static int touchCount { get { return frameTouches.Length; } }
        public static Touch[] touches { get { return (Touch[])frameTouches.Clone(); } }
        /// <summary>
        /// Always empty here, while the engine lists the connected joysticks.
        /// </summary>
        public static string[] GetJoystickNames() { return new string[0]; }

        // Keys and axes read as released for the rest of this frame.
        public static void ResetInputAxes() { cleared = true; }

        // The engine's key names: "a", "1", "[1]", "space", "left shift", "right ctrl", "up", "f1"...
        static KeyCode KeyFromName(string name)
        {
            string n = name.ToLowerInvariant();
            KeyCode key;
            if (n.Length == 1 && char.IsDigit(n[0])) return KeyCode.Alpha0 + (n[0] - '0');
            if (n.Length == 3 && n[0] == '[' && char.IsDigit(n[1])) return KeyCode.Keypad0 + (n[1] - '0');
            if (n == "up" || n == "down" || n == "left" || n == "right") n += "arrow";
            if (n == "enter") return KeyCode.KeypadEnter;
            n = n.Replace(" ", "").Replace("ctrl", "control").Replace("cmd", "command");
            if (!Enum.TryParse(n, true, out key) || char.IsDigit(n[0])) throw new ArgumentException("Input Key named: " + name + " is unknown");
            return key;
        }
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4
    }
}
