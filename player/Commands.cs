// The typed commands that stand in for the touch screen: click PATH, type PATH TEXT, wait SECONDS,
// dump [PATH], quit. A PATH names objects from a scene root down ("UIRoot/btnEnterGame"); an error
// in a command is printed and the player goes on.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TornevexPlayer
{
    public class Commands
    {
        readonly TextWriter output;

        public bool Quit { get; private set; }

        public Commands(TextWriter output) { this.output = output; }

        public void Run(string line)
        {
            string[] words = line.Trim().Split(' ', line.TrimStart().StartsWith("type ") ? 3 : 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#")) return;
            try
            {
                switch (words[0])
                {
                    case "click": Click(Find(Arg(words, 1))); break;
                    case "type": TypeText(Find(Arg(words, 1)), words.Length > 2 ? words[2] : ""); break;
                    case "wait": PlayerLoop.Run(float.Parse(Arg(words, 1), CultureInfo.InvariantCulture)); break;
                    case "dump":
                        if (words.Length > 1) Dump(Find(words[1]).transform, 0);
                        else foreach (GameObject root in PlayerLoop.Roots()) if (root.activeSelf) Dump(root.transform, 0);
                        break;
                    case "quit": Quit = true; break;
                    default: output.WriteLine("commands: click PATH, type PATH TEXT, wait SECONDS, dump [PATH], quit"); break;
                }
            }
            catch (ArgumentException e) { output.WriteLine("error: " + e.Message); }
            catch (FormatException e) { output.WriteLine("error: " + e.Message); }
            catch (Exception e)
            {
                output.WriteLine("error: " + (e is System.Reflection.TargetInvocationException && e.InnerException != null ? e.InnerException : e));
            }
        }

        static string Arg(string[] words, int i)
        {
            if (words.Length <= i) throw new ArgumentException(words[0] + " needs an argument");
            return words[i];
        }

        // The first active object at that path (names may repeat: every branch is tried).
        public static GameObject Find(string path)
        {
            string[] parts = path.Trim('/').Split('/');
            foreach (GameObject root in PlayerLoop.Roots())
            {
                Transform t = Find(root.transform, parts, 0);
                if (t != null) return t.gameObject;
            }
            throw new ArgumentException("nothing active at " + path);
        }

        static Transform Find(Transform t, string[] parts, int i)
        {
            if (t.name != parts[i] || !t.gameObject.activeInHierarchy) return null;
            if (i == parts.Length - 1) return t;
            for (int c = 0; c < t.childCount; c++)
            {
                Transform found = Find(t.GetChild(c), parts, i + 1);
                if (found != null) return found;
            }
            return null;
        }

        // A tap: a button presses, a toggle flips, an event trigger gets down, up and click.
        void Click(GameObject go)
        {
            bool done = false;
            EventSystem.current.currentSelectedGameObject = go;
            foreach (Button b in go.GetComponents<Button>()) { b.Press(); done = true; }
            foreach (Toggle t in go.GetComponents<Toggle>()) { t.isOn = !t.isOn; done = true; }
            foreach (EventTrigger e in go.GetComponents<EventTrigger>())
            {
                PointerEventData data = new PointerEventData { pointerPress = go, selectedObject = go };
                e.Fire(EventTriggerType.PointerDown, data);
                e.Fire(EventTriggerType.PointerUp, data);
                e.Fire(EventTriggerType.PointerClick, data);
                done = true;
            }
            if (!done) output.WriteLine("nothing to click at " + go.name);
        }

        void TypeText(GameObject go, string text)
        {
            InputField[] fields = go.GetComponents<InputField>();
            if (fields.Length == 0) throw new ArgumentException("no input field at " + go.name);
            fields[0].text = text;
            fields[0].onEndEdit.Invoke(text);
        }

        void Dump(Transform t, int depth)
        {
            string line = new string(' ', depth * 2) + t.name;
            GameObject go = t.gameObject;
            foreach (Text x in go.GetComponents<Text>()) if (x.text.Length > 0) line += " \"" + x.text.Replace("\n", "\\n") + "\"";
            foreach (InputField x in go.GetComponents<InputField>()) line += " [input \"" + x.text + "\"]";
            foreach (Toggle x in go.GetComponents<Toggle>()) line += x.isOn ? " [on]" : " [off]";
            foreach (Slider x in go.GetComponents<Slider>()) line += " [slider " + x.value.ToString(CultureInfo.InvariantCulture) + "]";
            foreach (Image x in go.GetComponents<Image>()) if (x.sprite != null) line += " [image " + x.sprite.name + "]";
            if (go.GetComponents<Button>().Length > 0 || go.GetComponents<EventTrigger>().Length > 0) line += " [click]";
            output.WriteLine(line);
            for (int c = 0; c < t.childCount; c++)
                if (t.GetChild(c).gameObject.activeSelf) Dump(t.GetChild(c), depth + 1);
        }
    }
}
