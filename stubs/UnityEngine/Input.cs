// Stand-in for Unity's Input and the GUI's Event: keys and input buttons held and released by the
// host, Down and Up true only in the frame of the change, axes and joystick names set by the host.
// Not Unity itself.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>();
        static readonly HashSet<string> down = new HashSet<string>();
        static readonly HashSet<string> up = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly List<Event> guiEvents = new List<Event>();
        static string[] joysticks = new string[0];

        internal static void Reset()
        {
            held.Clear(); down.Clear(); up.Clear(); axes.Clear(); guiEvents.Clear();
            joysticks = new string[0];
        }

        /// <summary>A KeyCode and its input name ("joystick button 0" for JoystickButton0) are one key.</summary>
        static string Id(KeyCode key)
        {
            string name = key.ToString();
            return name.StartsWith("JoystickButton") ? "joystick button " + name.Substring("JoystickButton".Length) : name;
        }

        /// <summary>A key by its KeyCode name, else an input button by its name.</summary>
        static string Identify(string name, out KeyCode key, out bool isKey)
        {
            isKey = Enum.TryParse(name, out key) && Enum.IsDefined(typeof(KeyCode), key) && !name.All(char.IsDigit);
            return isKey ? Id(key) : name;
        }

        /// <summary>Holds a key by its KeyCode name, or an input button by its name.</summary>
        public static void Press(string name)
        {
            string id = Identify(name, out KeyCode key, out bool isKey);
            if (!held.Add(id)) return;
            down.Add(id);
            if (isKey) guiEvents.Add(new Event { type = EventType.KeyDown, keyCode = key });
        }

        public static void Release(string name)
        {
            string id = Identify(name, out KeyCode key, out bool isKey);
            if (!held.Remove(id)) return;
            up.Add(id);
            if (isKey) guiEvents.Add(new Event { type = EventType.KeyUp, keyCode = key });
        }

        public static void SetAxis(string name, float value) { axes[name] = value; }
        public static void SetJoystickNames(params string[] names) { joysticks = names; }

        internal static List<Event> TakeGuiEvents()
        {
            var events = guiEvents.ToList();
            guiEvents.Clear();
            return events;
        }

        internal static void EndFrame() { down.Clear(); up.Clear(); }

        public static bool GetKey(KeyCode key) { return held.Contains(Id(key)); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(Id(key)); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(Id(key)); }
        public static bool GetKey(string name) { return held.Contains(name); }
        public static bool GetButton(string name) { return held.Contains(name); }
        public static bool GetButtonDown(string name) { return down.Contains(name); }
        public static bool GetButtonUp(string name) { return up.Contains(name); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        public static float GetAxis(string name) { return axes.TryGetValue(name, out float v) ? v : 0; }
        public static string[] GetJoystickNames() { return joysticks; }
        public static bool anyKey { get { return held.Count > 0; } }
    }

    public enum EventType { KeyDown, KeyUp, Repaint }

    public class Event
    {
        public EventType type;
        public KeyCode keyCode;
        /// <summary>The event that OnGUI is handling now.</summary>
        public static Event current;
    }
}
