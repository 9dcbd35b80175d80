// The host's part: what Unity's player does around the scripts. It takes typed clicks, keys and
// contacts, runs frames, and shows what the scene holds.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Turns one text command at a time into engine input and frames; every member is static, and all
/// state lives in Engine, so commands act on whatever scene the last frame left loaded.
/// </summary>
public static class Host
{
    // The setting OFFLINE makes the host report no internet connection.
    public static void Start()
    {
        if (Environment.GetEnvironmentVariable("OFFLINE") != null)
        {
            Application.internetReachability = NetworkReachability.NotReachable;
        }
        Scenes.Register();
        // LoadScene only marks "MainMenu" as pending, and the switch happens at the end of a
        // frame, so without the Frame call after it no objects would exist before the first
        // command.
        SceneManager.LoadScene("MainMenu");
        Engine.Frame();
    }

    public static void Run(string line)
    {
        // The count of 3 keeps everything after the second word as one string, so "type
        // Login.userName John Smith" gives ["type", "Login.userName", "John Smith"]; a blank line
        // gives no words, and FirstOrDefault then yields null.
        string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        string rest = words.Length > 2 ? words[2] : null;
        switch (words.FirstOrDefault())
        {
            case "click":
                Click(words[1], rest);
                break;
            case "type":
                // Only a public field holding a Text is written; any other field type, or an
                // unknown script or field, changes nothing, and no frame runs.
                if (Field(words[1]) is Text box)
                {
                    box.text = rest ?? "";
                }
                break;
            case "key":
                // The whole line is split again so that every key after the command is taken, not
                // just two; each name must match a KeyCode member exactly, since Enum.Parse here
                // is case-sensitive.
                foreach (string key in line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Skip(1))
                {
                    Engine.keys.Add(Enum.Parse<KeyCode>(key));
                }
                // The keys count as pressed for this one frame only, because Frame clears
                // Engine.keys at its end.
                Engine.Frame();
                break;
            case "hit":
            case "leave":
                Contact(words[1], rest, words[0] == "hit" ? "OnCollisionEnter2D" : "OnCollisionExit2D");
                break;
            case "wait":
                // Seconds are turned into frames of 0.02 s, so "wait 1" runs 50 frames and "wait
                // 0.5" runs 25; the frame count does not depend on timeScale, but with timeScale 0
                // game time does not advance.
                for (int i = (int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) / Engine.step); i > 0; i--)
                {
                    Engine.Frame();
                }
                break;
            case "show":
                Show();
                break;
            case null:
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    // A method with a value takes arg; else arg names the button object the click selects.
    static void Click(string target, string arg)
    {
        // The target has the form Class.Method; only scripts on live objects are searched, so a
        // script on an inactive object reports "no active".
        Component script = Script(target.Split('.')[0]);
        // GetMethod without binding flags finds public instance or static methods only.
        MethodInfo method = script?.GetType().GetMethod(target.Split('.')[1]);
        if (method == null)
        {
            Console.WriteLine("no active " + target);
            return;
        }
        ParameterInfo[] parameters = method.GetParameters();
        // Only the first parameter gets a value, converted from the text with the invariant
        // culture, so "3.5" parses the same on any machine.
        object[] args = parameters.Length == 0 ? null : new[] { Convert.ChangeType(arg, parameters[0].ParameterType, CultureInfo.InvariantCulture) };
        if (parameters.Length == 0 && arg != null)
        {
            // The selection is set before the frame, so the called method can read which button
            // was pressed; an unknown path leaves the selection null and prints "no object".
            EventSystem.current.currentSelectedGameObject = Find(arg);
        }
        // The call runs as the frame's input step, after any pending Start and before FixedUpdate
        // and Update.
        Engine.Frame(() => Engine.Send(script, method.Name, args));
    }

    static void Contact(string a, string b, string message)
    {
        GameObject self = Find(a), other = Find(b);
        if (self != null && other != null)
        {
            // Every MonoBehaviour on the first object gets the message with the second object as
            // the contact; the second object receives nothing.
            Engine.Frame(() => self.components.OfType<MonoBehaviour>().ToList().ForEach(s => Engine.Send(s, message, new Collision2D(other))));
        }
    }

    /// <summary>
    /// The match is on the simple type name, and the first live component in object order wins.
    /// </summary>
    static Component Script(string className) => Engine.Live<Component>().FirstOrDefault(c => c.GetType().Name == className);

    static object Field(string target)
    {
        Component script = Script(target.Split('.')[0]);
        return script?.GetType().GetField(target.Split('.')[1])?.GetValue(script);
    }

    // An object's name, or parent/child.
    static GameObject Find(string path)
    {
        string[] names = path.Split('/');
        // The first name is looked up only among the engine's object list, and each later name
        // only among the live children of the object found so far.
        GameObject found = Engine.objects.FirstOrDefault(o => o.Live && o.name == names[0]);
        foreach (string name in names.Skip(1))
        {
            found = found?.children.FirstOrDefault(c => c.Live && c.name == name);
        }
        if (found == null)
        {
            Console.WriteLine("no object " + path);
        }
        return found;
    }

    static void Show()
    {
        Console.WriteLine("scene " + Engine.sceneName + ", timeScale " + Number(Time.timeScale));
        foreach (GameObject o in Engine.objects.Where(o => o.Live))
        {
            var parts = new List<string>();
            Vector3 position = o.transform.position;
            // A position at the origin is left out to keep lines short.
            if (position.x != 0 || position.y != 0)
            {
                parts.Add("at " + Pair(position.x, position.y));
            }
            foreach (Component c in o.components)
            {
                switch (c)
                {
                    case Text text:
                        parts.Add("text \"" + text.text + "\"");
                        break;
                    case Image image:
                        // A null entry means nothing to show and is removed before printing, so a
                        // sprite appears only when one is set, and a fill only when it is below 1.
                        parts.Add(image.sprite == null ? null : "sprite " + image.sprite.name);
                        parts.Add(image.fillAmount == 1 ? null : "fill " + Number(image.fillAmount));
                        break;
                    case Slider slider:
                        parts.Add("value " + Number(slider.value));
                        break;
                    // These guards let a source that is not playing, a clip that is not playing,
                    // or an animator that has no bools yet fall through and print nothing.
                    case AudioSource source when source.isPlaying:
                        parts.Add("plays " + source.clip?.name);
                        break;
                    case Animation animation when animation.IsPlaying(animation.clip):
                        parts.Add("clip " + animation.clip);
                        break;
                    case Animator animator when animator.bools != null:
                        // Only bools that are currently true appear, as their bare names.
                        parts.AddRange(animator.bools.Where(b => b.Value).Select(b => b.Key));
                        break;
                    case Rigidbody2D body:
                        parts.Add("velocity " + Pair(body.velocity.x, body.velocity.y));
                        break;
                }
            }
            parts.RemoveAll(p => p == null);
            // For example, a child "Score" of "Canvas" placed at (1, 2) prints as "  Canvas/Score:
            // at (1, 2)".
            Console.WriteLine("  " + PathOf(o) + (parts.Count > 0 ? ": " + string.Join(", ", parts) : ""));
        }
    }

    static string PathOf(GameObject o) => o.parent == null ? o.name : PathOf(o.parent) + "/" + o.name;
    /// <summary>
    /// Prints at most two decimals and drops trailing zeros: 1 gives "1", 1.5 gives "1.5", and
    /// 0.333 gives "0.33".
    /// </summary>
    static string Number(float f) => f.ToString("0.##", CultureInfo.InvariantCulture);
    static string Pair(float x, float y) => "(" + Number(x) + ", " + Number(y) + ")";
}
