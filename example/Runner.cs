// The host's part: registers the four scenes, starts at build index 0, runs frames and reads the
// player's commands (see README), printing what the game logs.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Building a Runner wipes the engine's objects, scenes, prefs and input, so a second Runner
    /// begins a fresh game rather than continuing the first.
    /// </summary>
    public class Runner
    {
        readonly TextWriter output;

        public Runner(TextWriter output)
        {
            this.output = output;
            // Reset must come first because it empties the scene table, so scenes registered
            // before it would be lost.
            EngineHost.Reset();
            // A new start has the game's statics as a fresh process has them.
            LoadingManager.indexScene = 1;
            EngineHost.Output = line => output.WriteLine(line);
            EngineHost.RegisterScene("LoadingScreen", 0, LoadingScreenScene.Build);
            EngineHost.RegisterScene("MainMenu", 1, MainMenuScene.Build);
            EngineHost.RegisterScene("Game", 2, GameScene.Build);
            EngineHost.RegisterScene("GameOverScene", 3, GameOverScene.Build);
            // An int argument is matched against build indexes, so 0 loads LoadingScreen; its
            // Awake calls run now and its Start calls on the first frame.
            EngineHost.LoadScene(0);
        }

        public void RunAll(TextReader input)
        {
            // Each line runs on its own, and Run catches its errors, so a bad line prints an error
            // and the next line still runs.
            for (string line; (line = input.ReadLine()) != null;) Run(line);
        }

        public void Run(string line)
        {
            // Everything from the first '#' is dropped, so no name or value can contain '#'.
            int hash = line.IndexOf('#');
            if (hash >= 0) line = line.Substring(0, hash);
            // Only spaces split words and empty entries are dropped, so runs of spaces count as
            // one while tabs stay inside words.
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return;
            string rest = string.Join(" ", words.Skip(1));
            try
            {
                switch (words[0])
                {
                    // A numeric argument is boxed as int so it selects a build index: "scene 2"
                    // and "scene Game" load the same scene, and a scene whose name is all digits
                    // can't be named.
                    case "scene": EngineHost.LoadScene(int.TryParse(rest, out int index) ? index : (object)rest); break;
                    case "frames": Frames(int.Parse(rest)); break;
                    // Converted at 60 frames per second and rounded: "seconds 1.5" runs 90 frames,
                    // and "seconds 0.01" rounds 0.6 up to 1 frame.
                    case "seconds": Frames((int)Math.Round(Number(rest) * 60)); break;
                    case "key": EngineHost.Press(Key(rest)); break;
                    case "hold": EngineHost.Hold(Key(rest)); break;
                    case "release": EngineHost.Release(Key(rest)); break;
                    // The axis name is every word between the command and the last, so "axis Mouse
                    // X 0.5" sets "Mouse X" to 0.5.
                    case "axis": EngineHost.SetAxis(Head(words, 1), Number(words[^1])); break;
                    case "click": Click(words[1], words.Length > 2 ? words[2] : null); break;
                    // "mouse down NAME" sends OnMouseDown and any other second word sends
                    // OnMouseDrag; the name is every word after that one.
                    case "mouse": Mouse(Head(words, 0, 2), words[1] == "down" ? "OnMouseDown" : "OnMouseDrag"); break;
                    // The object name is only the second word, while the value is all the words
                    // after it, so a text may contain spaces.
                    case "set": Set(words[1], Head(words, 0, 2)); break;
                    case "event": Event(words); break;
                    // The last three words are x, y and z, and the words before them form the
                    // object's name.
                    case "move": Find(Head(words, 3)).transform.position = Vector(words); break;
                    case "look": Find(Head(words, 3)).transform.LookAt(Vector(words)); break;
                    case "show": Show(rest); break;
                    case "prefs": output.WriteLine(rest + " = " + (PlayerPrefs.Peek(rest) is object v ? Format(v) : "none")); break;
                    default: output.WriteLine("unknown command: " + line.Trim()); break;
                }
            }
            catch (Exception e)
            {
                // Reflection wraps a called method's exception in TargetInvocationException, so
                // the inner message is shown when there is one.
                output.WriteLine("error: " + line.Trim() + ": " + (e.InnerException ?? e).Message);
            }
        }

        static void Frames(int count)
        {
            for (int i = 0; i < count; i++) EngineHost.Frame();
        }

        /// <summary>
        /// Invariant culture makes "0.5" parse the same whatever the machine's locale.
        /// </summary>
        static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);
        /// <summary>
        /// Enum.Parse is case-sensitive here, so the name must match a KeyCode member exactly; a
        /// number string is also accepted.
        /// </summary>
        static KeyCode Key(string name) => (KeyCode)Enum.Parse(typeof(KeyCode), name);
        static Vector3 Vector(string[] w) => new Vector3(Number(w[^3]), Number(w[^2]), Number(w[^1]));

        /// <summary>The words after the command, less the last <paramref name="dropLast"/>.</summary>
        static string Head(string[] words, int dropLast, int skip = 1) => string.Join(" ", words.Skip(skip).Take(words.Length - skip - dropLast));

        void Click(string target, string arg)
        {
            // The last dot splits type from method: "Menu.Open" calls Open on an enabled Menu of
            // an active object. A target without a dot makes Substring throw, which Run reports.
            int dot = target.LastIndexOf('.');
            var component = FindComponent(target.Substring(0, dot), true) ?? throw new Exception("no active " + target.Substring(0, dot));
            var method = component.GetType().GetMethod(target.Substring(dot + 1), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?? throw new Exception("no method " + target);
            var ps = method.GetParameters();
            // Only the first parameter is filled, from the third word; with no third word a string
            // parameter gets null, and an int, float or bool one makes Parse throw.
            object[] args = ps.Length == 0 ? null : new[] { Parse(arg, ps[0].ParameterType) };
            try
            {
                // Invoking a method that returns an IEnumerator only builds the iterator, so it is
                // handed to StartCoroutine to advance with frames; an exception inside the method
                // is logged through Debug instead of reported by Run.
                if (method.Invoke(component, args) is IEnumerator routine && component is MonoBehaviour mb) mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        /// <summary>Unity sends mouse messages only to an active object whose enabled collider is under the pointer.</summary>
        void Mouse(string name, string message)
        {
            var go = Find(name);
            if (go != null && go.activeInHierarchy && go.GetComponents<Collider>().Any(c => c.enabled)) Send(go, message, null);
            else output.WriteLine("nothing to touch at " + name);
        }

        /// <summary>What a touch or typing does: the control's value changes (its onValueChanged follows), or the text.</summary>
        static void Set(string name, string value)
        {
            // Controls are tried as Dropdown, Slider, Toggle, then Text, so an object with several
            // is set through the first found.
            var go = Find(name) ?? throw new Exception("not found");
            if (go.GetComponent<Dropdown>() is Dropdown dropdown) dropdown.value = int.Parse(value, CultureInfo.InvariantCulture);
            else if (go.GetComponent<Slider>() is Slider slider) slider.value = Number(value);
            else if (go.GetComponent<Toggle>() is Toggle toggle) toggle.isOn = bool.Parse(value);
            else if (go.GetComponent<Text>() is Text text) text.text = value;
            else throw new Exception("no control on " + name);
        }

        static object Parse(string text, Type type)
        {
            if (type == typeof(bool)) return bool.Parse(text);
            if (type == typeof(int)) return int.Parse(text, CultureInfo.InvariantCulture);
            if (type == typeof(float)) return Number(text);
            // Any other parameter type gets the raw string unchanged.
            return text;
        }

        /// <summary>event NAME METHOD [ARG]: the last word is an argument when the words before it name an object.</summary>
        static void Event(string[] words)
        {
            // With four or more words, the words before the last two are first tried as an object:
            // "event Big Box Open" sends Box with argument Open to "Big" if it exists, else Open
            // to "Big Box".
            var withArg = words.Length > 3 ? Find(Head(words, 2)) : null;
            var go = withArg ?? Find(Head(words, 1)) ?? throw new Exception("not found");
            // The argument stays a string here; EngineHost.Send converts it to the method's
            // parameter type.
            Send(go, withArg != null ? words[^2] : words[^1], withArg != null ? words[^1] : null);
        }

        static void Send(GameObject go, string method, object arg)
        {
            if (go == null) throw new Exception("not found");
            if (!EngineHost.Send(go, method, arg)) throw new Exception("no method " + method);
        }

        /// <summary>An object by name (active ones first), or the object of a component type's first active component.</summary>
        static GameObject Find(string name)
        {
            var all = EngineHost.SceneObjects().ToList();
            // An active object with the name wins over an inactive one, so move and show also
            // reach hidden objects; failing both, the name is taken as a component type and any
            // such component gives its object.
            return all.FirstOrDefault(g => g.name == name && g.activeInHierarchy) ?? all.FirstOrDefault(g => g.name == name)
                ?? (FindComponent(name, false) as Component)?.gameObject;
        }

        static object FindComponent(string typeName, bool activeOnly)
        {
            // The first match wins, in creation order; with activeOnly, inactive objects and
            // disabled behaviours are skipped, while components that are not behaviours always
            // count.
            foreach (var go in EngineHost.SceneObjects())
                if (!activeOnly || go.activeInHierarchy)
                    foreach (var c in go.GetComponents<Component>())
                        if (c.GetType().Name == typeName && (!activeOnly || !(c is Behaviour b) || b.enabled)) return c;
            return null;
        }

        void Show(string what)
        {
            var parts = what.Split('.');
            // A plain name prints the object's state and world position, e.g. "Player active (0,
            // 1, 0)".
            if (parts.Length == 1)
            {
                var go = Find(what);
                output.WriteLine(go == null ? what + " not found" : what + (go.activeInHierarchy ? " active " : " inactive ") + Format(go.transform.position));
                return;
            }
            // Through Find, a component type name in the first part resolves to that component's
            // object; each further part then reads a member of the value so far.
            object value = (object)Find(parts[0]) ?? FindComponent(parts[0], true) ?? FindComponent(parts[0], false);
            foreach (var member in parts.Skip(1))
            {
                if (value == null) throw new Exception(what + ": null before " + member);
                value = Member(value, member);
            }
            output.WriteLine(what + " = " + Format(value));
        }

        static object Member(object target, string name)
        {
            // At each level a field is looked up before a property, from the runtime type up
            // through its bases, so private members of base classes are reached too.
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                const BindingFlags all = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                if (t.GetField(name, all) is FieldInfo f) return f.GetValue(target);
                if (t.GetProperty(name, all) is PropertyInfo p) return p.GetValue(target);
            }
            // On an object, a part that is not a member of GameObject may name one of its
            // components, or a public member of one, read from the first component that has it.
            if (target is GameObject go)
                foreach (var c in go.GetComponents<Component>())
                {
                    if (c.GetType().Name == name) return c;
                    if (c.GetType().GetField(name) != null || c.GetType().GetProperty(name) != null) return Member(c, name);
                }
            throw new Exception("no member " + name + " on " + target.GetType().Name);
        }

        static string Format(object value)
        {
            switch (value)
            {
                case null: return "null";
                // A destroyed object tests false and prints "null", as a missing one does.
                case UnityEngine.Object o: return o ? o.name : "null";
                // Floats are rounded to four places, so 0.123456 prints 0.1235.
                case float f: return Math.Round(f, 4).ToString(CultureInfo.InvariantCulture);
                case Vector3 v: return "(" + Format(v.x) + ", " + Format(v.y) + ", " + Format(v.z) + ")";
                case Quaternion q: return Format(q.eulerAngles);
                case Color c: return "(" + Format(c.r) + ", " + Format(c.g) + ", " + Format(c.b) + ", " + Format(c.a) + ")";
                // A string is matched before IEnumerable, which it also is, so it prints whole
                // instead of as a list of characters.
                case string s: return s;
                // Each item goes through Format, so a list of floats is rounded too.
                case IEnumerable list: return "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]";
                case IFormattable n: return n.ToString(null, CultureInfo.InvariantCulture);
                default: return value.ToString();
            }
        }
    }
}
