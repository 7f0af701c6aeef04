/*
 * Turns one typed command into simulated player input or a printout. The line is split on spaces
 * and the first word picks the action. The actions are a message sent to a named object, a toggle
 * state, a key press, a two-finger touch, a trigger or collision message between two objects, a
 * run of engine time, or a print of every object with a given name. Find turns names into objects
 * and throws when none matches. Any failure is printed as "can't:" followed by the line, and the
 * loop goes on.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays one command of the player's input: the taps, keys, touches, contacts and waits that the
/// engine would deliver to the scripts, and a look at what the player sees.
/// </summary>
public static class Host
{
    public static void Do(string line)
    {
        // RemoveEmptyEntries keeps repeated spaces from making empty words, so a blank line
        // returns here without output.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        try
        {
            // A command whose SendMessage gives false, or an unknown first word, clears this so
            // the line is reported as not done.
            bool done = true;
            switch (words[0])
            {
                case "click":
                    // The form is "click object method [argument]"; without a fourth word the
                    // method gets null. Find is told not to require the object to be active.
                    done = Find(words[1], false).SendMessage(words[2], words.Length > 3 ? words[3] : null);
                    break;
                case "toggle":
                    // Any word other than "on" turns the toggle off.
                    Find(words[1], false).GetComponent<Toggle>().isOn = words[2] == "on";
                    break;
                case "key":
                    Input.PressKey(Enum.Parse<KeyCode>(words[1]));
                    break;
                case "touch":
                    // Eight numbers are expected: position x, y and delta x, y for each of two
                    // fingers. Fewer throw an index error, which the catch reports. Parsing uses
                    // the invariant culture, so "1.5" reads the same everywhere.
                    float[] numbers = words.Skip(1).Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
                    Input.SetTouches(
                        new Touch { position = new Vector2(numbers[0], numbers[1]), deltaPosition = new Vector2(numbers[2], numbers[3]) },
                        new Touch { position = new Vector2(numbers[4], numbers[5]), deltaPosition = new Vector2(numbers[6], numbers[7]) });
                    break;
                case "enter":
                    // Both objects must be active; the first receives the second's Collider.
                    done = Find(words[1], true).SendMessage("OnTriggerEnter", Find(words[2], true).GetComponent<Collider>());
                    break;
                case "stay":
                    done = Find(words[1], true).SendMessage("OnTriggerStay", Find(words[2], true).GetComponent<Collider>());
                    break;
                case "hit":
                    // A collision carries the other object's collider wrapped in a Collision.
                    done = Find(words[1], true).SendMessage("OnCollisionEnter", new Collision { collider = Find(words[2], true).GetComponent<Collider>() });
                    break;
                case "wait":
                    Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                    break;
                case "show":
                    // This matches inactive objects too, so hidden panels can be inspected.
                    foreach (GameObject shown in Engine.Objects.Where(o => o.name == words[1]).ToList())
                        Console.WriteLine(Show(shown));
                    break;
                default:
                    done = false;
                    break;
            }
            if (!done)
                Console.WriteLine("can't: " + line);
        }
        catch (Exception e)
        {
            // A TargetInvocationException is unwrapped to report its inner exception's message.
            Console.WriteLine("can't: " + line + " (" + (e is TargetInvocationException ? e.InnerException : e).Message + ")");
        }
    }

    static GameObject Find(string name, bool activeOnly)
    {
        // With activeOnly false, this takes the first object with the name in Engine.Objects,
        // whatever its active state.
        GameObject found = activeOnly ? GameObject.Find(name) : Engine.Objects.FirstOrDefault(o => o.name == name);
        // A missing object throws, and Do reports the line as "can't".
        return found ?? throw new ArgumentException("no object " + name);
    }

    /// <summary>The object as a player sees it: shown or not, where, and its visible parts.</summary>
    public static string Show(GameObject shown)
    {
        string seen = shown.name + (shown.activeSelf ? " active" : " inactive") + " at " + shown.transform.position +
                      " rotation " + shown.transform.rotation;
        Text text = shown.GetComponent<Text>();
        Image image = shown.GetComponent<Image>();
        Toggle toggle = shown.GetComponent<Toggle>();
        LineRenderer line = shown.GetComponent<LineRenderer>();
        Animator animator = shown.GetComponent<Animator>();
        Camera camera = shown.GetComponent<Camera>();
        BoxCollider box = shown.GetComponent<BoxCollider>();
        if (text != null)
            seen += " text \"" + text.text + "\"";
        if (image != null)
            seen += " sprite " + image.sprite.name;
        if (toggle != null)
            seen += " toggle " + (toggle.isOn ? "on" : "off");
        if (line != null)
            seen += " line " + (line.enabled ? "on" : "off");
        if (animator != null)
            seen += " animator " + string.Join(" ", animator.flags.Select(p => p.Key + "=" + p.Value)) + " speed " + animator.speed;
        if (camera != null)
            seen += camera.orthographic ? " size " + camera.orthographicSize : " fov " + camera.fieldOfView;
        if (box != null)
            seen += " box " + box.size;
        return seen;
    }
}
