/*
 * Runs the game from a console: unless a redirect is already set, a local HTTP server is started
 * for the news requests, then Game.Start boots the engine and each line read is passed to
 * Commands.Run until input ends or the game asks to quit. Commands splits a line into a verb and
 * the rest, then drives keys, axes, pads, pointer handlers, buttons, toggles, sliders, dropdowns
 * and 2D touches, or prints an object's state through reflection. Shutdown runs in the reverse
 * order: engine first, then the server.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Host
{
    /// <summary>Starts a run of the game, as the player does.</summary>
    public static class Game
    {
        /// <summary>
        /// Handed to Engine.Boot as the assembly that holds the game's scripts.
        /// </summary>
        public static Assembly Scripts { get { return typeof(TitleScreen).Assembly; } }

        /// <summary>A fresh engine at firstScene; dataPath (else the setting) holds the saves and prefs.</summary>
        public static void Start(string firstScene = "Setup", string dataPath = null)
        {
            Engine.Reset(dataPath);
            // Install subscribes Build to sceneLoaded before Boot loads firstScene, so that first
            // scene is built too.
            Scenes.Install();
            Engine.Boot(firstScene, Scripts);
        }
    }

    /// <summary>The typed commands, one a line.</summary>
    public static class Commands
    {
        /// <summary>
        /// Printed once at start and again for any unknown verb.
        /// </summary>
        public const string Help = "commands: frames N | click NAME | set NAME VALUE | press KEY | release KEY | tap KEY | touch A B [stay] | show NAME | scene | pref KEY | axis NAME VALUE | pads [NAME, NAME...] | quit";

        /// <summary>Runs one command; false once the game has quit.</summary>
        public static bool Run(string line)
        {
            line = line.Trim();
            if (line.Length == 0) return true;
            // The verb ends at the first space and the rest is trimmed; "set Music Volume 0.8"
            // gives verb "set" and rest "Music Volume 0.8". An empty line does nothing and keeps
            // the loop going.
            int space = line.IndexOf(' ');
            string verb = space < 0 ? line : line.Substring(0, space);
            string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
            switch (verb)
            {
                // rest must be an integer; int.Parse throws otherwise.
                case "frames": Engine.Frames(int.Parse(rest)); break;
                case "click": Click(rest); break;
                case "set": SetValue(rest); break;
                case "press": Hold(rest, true); break;
                case "release": Hold(rest, false); break;
                // The key is held for exactly one frame.
                case "tap": Hold(rest, true); Engine.Frames(1); Hold(rest, false); break;
                case "touch": Touch(rest); break;
                case "show": Show(rest); break;
                case "scene": Console.WriteLine("scene: " + SceneManager.GetActiveScene().name); break;
                case "pref": Pref(rest); break;
                // The axis name may hold spaces; the value is the last word, parsed with invariant
                // culture, so rest needs at least one space.
                case "axis": Input.SetAxis(rest.Substring(0, rest.LastIndexOf(' ')), float.Parse(rest.Substring(rest.LastIndexOf(' ') + 1), CultureInfo.InvariantCulture)); break;
                // Names are comma-separated and trimmed; no names sets an empty list.
                case "pads": Input.SetJoystickNames(rest.Length == 0 ? new string[0] : rest.Split(',').Select(n => n.Trim()).ToArray()); break;
                case "quit": Application.Quit(); break;
                default: Console.WriteLine(Help); break;
            }
            // False once quit has been requested, which ends the loop in Main.
            return !Engine.quitRequested;
        }

        static GameObject Named(string name)
        {
            // Find is tried first; failing that, the first object in Engine.AllObjects with this
            // exact name is taken, so show and set can reach objects Find misses.
            GameObject go = GameObject.Find(name) ?? Engine.AllObjects.FirstOrDefault(g => g.name == name);
            if (go == null) Console.WriteLine("no object \"" + name + "\"");
            return go;
        }

        /// <summary>A button's onClick, a toggle's flip, or a finger down and up on the active object's pointer handlers.</summary>
        static void Click(string name)
        {
            GameObject go = GameObject.Find(name);
            if (go == null) { Console.WriteLine("no active object \"" + name + "\""); return; }
            var button = go.GetComponent<Button>();
            var toggle = go.GetComponent<Toggle>();
            // Pointer down and up come first, then onClick or the toggle, so one click can fire
            // both kinds of handler.
            bool pointer = go.GetComponents<IPointerDownHandler>().Length > 0 && Pointer(go, true);
            if (pointer) Pointer(go, false);
            if (button != null && button.enabled && button.interactable) button.onClick.Invoke();
            else if (toggle != null && toggle.interactable) toggle.isOn = !toggle.isOn;
            else if (!pointer) Console.WriteLine("\"" + name + "\" can't be clicked");
        }

        /// <summary>A key by its KeyCode name or an input button, else a finger held on or lifted from the active object's pointer handlers.</summary>
        static void Hold(string name, bool down)
        {
            // A name that parses as a KeyCode always goes to Input, even when an object has that
            // name; a numeric string parses as well.
            GameObject go = Enum.TryParse(name, out KeyCode _) ? null : GameObject.Find(name);
            // Unknown names and objects without pointer-down handlers are treated as input button
            // names.
            if (go == null || go.GetComponents<IPointerDownHandler>().Length == 0)
            {
                if (down) Input.Press(name);
                else Input.Release(name);
            }
            else if (!Pointer(go, down)) Console.WriteLine("\"" + name + "\" is hidden");
        }

        /// <summary>A finger down where the object's image shows (none: anywhere on it), or lifted; false where it can't go down.</summary>
        static bool Pointer(GameObject go, bool down)
        {
            Image image = go.GetComponent<Image>();
            // Only going down is refused on a hidden image; lifting always goes through, so a held
            // finger can still be released.
            if (down && image != null && !image.enabled) return false;
            var data = new PointerEventData(EventSystem.current);
            if (down) foreach (var p in go.GetComponents<IPointerDownHandler>()) p.OnPointerDown(data);
            else foreach (var p in go.GetComponents<IPointerUpHandler>()) p.OnPointerUp(data);
            return true;
        }

        static void SetValue(string rest)
        {
            // The value is the last word and the name is everything before it; with no space
            // nothing is looked up and nothing is printed.
            int split = rest.LastIndexOf(' ');
            GameObject go = split < 0 ? null : Named(rest.Substring(0, split));
            if (go == null) return;
            string value = rest.Substring(split + 1);
            var slider = go.GetComponent<Slider>();
            var dropdown = go.GetComponent<Dropdown>();
            // The slider is checked first; with neither component the ?. gives null, not false, so
            // the chain falls through to the last message.
            if ((slider ?? (Selectable)dropdown)?.interactable == false) Console.WriteLine("\"" + go.name + "\" can't be used");
            else if (slider != null) slider.value = float.Parse(value, CultureInfo.InvariantCulture);
            else if (dropdown != null) dropdown.value = int.Parse(value);
            else Console.WriteLine("\"" + go.name + "\" has no slider or dropdown");
        }

        /// <summary>Names may be quoted; unquoted, the split that names two objects is taken.</summary>
        static void Touch(string rest)
        {
            // Five characters is the length of " stay".
            bool stay = rest.EndsWith(" stay");
            if (stay) rest = rest.Substring(0, rest.Length - 5).Trim();
            var quoted = Regex.Matches(rest, "\"([^\"]+)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            string unquoted = Regex.Replace(rest, "\"[^\"]+\"", " ").Trim();
            // With one quoted name, the unquoted text becomes the other, in the order written: for
            // "\"Real Companion\" Firewall" the line starts with a quote, so "Firewall" is
            // inserted second.
            if (quoted.Count == 1 && unquoted.Length > 0) quoted.Insert(rest.StartsWith("\"") ? 1 : 0, unquoted);
            string[] words = rest.Split(' ');
            // Otherwise every split of the words is tried, shortest first name first, and the
            // first split where both halves are found wins; "Real Companion Firewall" fails at
            // "Real" and succeeds at "Real Companion".
            for (int i = 1; quoted.Count < 2 && i < words.Length; i++)
            {
                string a = string.Join(" ", words.Take(i)), b = string.Join(" ", words.Skip(i));
                if (GameObject.Find(a) != null && GameObject.Find(b) != null) quoted = new List<string> { a, b };
            }
            GameObject first = quoted.Count == 2 ? GameObject.Find(quoted[0]) : null, second = quoted.Count == 2 ? GameObject.Find(quoted[1]) : null;
            if (first == null || second == null) { Console.WriteLine("touch needs two active objects"); return; }
            Physics2D.Touch(first, second, stay);
        }

        static void Pref(string key)
        {
            if (!PlayerPrefs.HasKey(key)) Console.WriteLine(key + ": (none)");
            else Console.WriteLine(key + ": " + (PlayerPrefs.GetString(key, null) ?? PlayerPrefs.GetInt(key).ToString()));
        }

        /// <summary>The object's state, and its components' public fields.</summary>
        public static void Show(string name)
        {
            GameObject go = Named(name);
            if (go == null) return;
            Transform t = go.transform;
            // activeInHierarchy is printed, so an object under an inactive parent shows as
            // inactive.
            Console.WriteLine("\"" + go.name + "\" " + (go.activeInHierarchy ? "active" : "inactive") + ", tag " + go.tag +
                ", position " + t.position + ", scale " + t.localScale + ", rotation " + t.eulerAngles);
            foreach (Component c in Engine.ComponentsOf(go).Skip(1))
                Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", Fields(c)));
        }

        static IEnumerable<string> Fields(Component c)
        {
            // The walk stops before the engine base classes, so only members declared by the
            // component's own types are listed, most-derived type first.
            for (Type t = c.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    yield return f.Name + "=" + Format(f.GetValue(c));
                foreach (PropertyInfo p in t.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    if (p.CanRead && p.GetIndexParameters().Length == 0 && t.Assembly == typeof(Engine).Assembly)
                        yield return p.Name + "=" + Format(p.GetValue(c));
            }
            // enabled is declared on Behaviour, which the walk leaves out, so it is added only
            // when false.
            if (c is Behaviour b && !b.enabled) yield return "enabled=False";
        }

        static string Format(object value)
        {
            // Checked before null: a destroyed object tests false and prints null, a live one
            // prints its quoted name.
            if (value is UnityEngine.Object o) return o ? "\"" + o.name + "\"" : "null";
            if (value == null) return "null";
            if (value is string s) return "\"" + s + "\"";
            // Up to three decimals: 0.12345f gives "0.123", 2f gives "2".
            if (value is float f) return f.ToString("0.###", CultureInfo.InvariantCulture);
            // Collections show at most twelve items, each formatted by this same method.
            if (value is IEnumerable items && !(value is string)) return "[" + string.Join(", ", items.Cast<object>().Take(12).Select(Format)) + "]";
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }

    public static class Program
    {
        public static int Main()
        {
            // The server starts before the game, so the redirect variable is set by the time the
            // game runs.
            Process news = StartNewsServer();
            Game.Start();
            Console.WriteLine(Commands.Help);
            string line;
            while ((line = Console.ReadLine()) != null && Commands.Run(line)) { }
            Engine.Shutdown();
            StopNewsServer(news);
            return 0;
        }

        /// <summary>
        /// Unless PROGRAM_WEB_REDIRECT is set: the news host's stand-in, python3's http.server over the
        /// news folder copied from stubs/news, on a free loopback port, and the variable pointing there.
        /// Its shell stops it when the host's end of its input closes, also when the host is killed.
        /// </summary>
        public static Process StartNewsServer()
        {
            // With the variable already set nothing is started and null is returned, which
            // StopNewsServer ignores.
            if (Environment.GetEnvironmentVariable(UnityEngine.Networking.UnityWebRequest.RedirectVariable) != null) return null;
            // Port 0 lets the system pick a free loopback port; it is read and released so the
            // server can bind it.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            string loopback = IPAddress.Loopback.ToString();
            free.Stop();
            var start = new ProcessStartInfo("sh") { RedirectStandardInput = true };
            // The shell starts the server in the background and blocks in read; when its input
            // closes, read returns and kill stops the server. Loopback, port and folder are passed
            // as separate arguments, with "sh" as $0, so a path with spaces stays one argument.
            foreach (string a in new[] { "-c", "python3 -m http.server --bind \"$1\" \"$2\" --directory \"$3\" >/dev/null 2>&1 & read x; kill $!", "sh", loopback, port.ToString(), Path.Combine(AppContext.BaseDirectory, "news") })
                start.ArgumentList.Add(a);
            Process server = Process.Start(start);
            // Polls up to 100 times, 50 ms apart, about five seconds, for the port to accept; if
            // it never does, startup goes on anyway.
            for (int i = 0; i < 100; i++)
            {
                try { new TcpClient(loopback, port).Dispose(); break; }
                catch (SocketException) { Thread.Sleep(50); }
            }
            // Maps the news address to the local server's address and port.
            Environment.SetEnvironmentVariable(UnityEngine.Networking.UnityWebRequest.RedirectVariable, "https://game-news.example=http://" + loopback + ":" + port);
            return server;
        }

        /// <summary>Stops a server that StartNewsServer started (null: none), and clears the variable it set.</summary>
        public static void StopNewsServer(Process server)
        {
            if (server == null) return;
            // Closing input ends the shell's read, which kills the server; WaitForExit waits for
            // the shell to finish.
            server.StandardInput.Close();
            server.WaitForExit();
            Environment.SetEnvironmentVariable(UnityEngine.Networking.UnityWebRequest.RedirectVariable, null);
        }
    }
}
