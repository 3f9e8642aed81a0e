// The host program: plays Unity's part. It loads the scenes of scenes.cs, runs the frame loop at Unity's
// fixed 0.02 s, and turns the commands typed on standard input into clicks and trigger contacts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class game
{
    /// <summary>
    /// A wait of s seconds runs round(s / frame) steps, so "wait 1" runs 50.
    /// </summary>
    const float frame = 0.02f;
    /// <summary>
    /// Set by a "bus" argument and passed to every scene build, where it selects the bus mission
    /// scripts from level 6 on.
    /// </summary>
    public static bool bus;

    /// <summary>
    /// Also serves run as the list of valid contact words.
    /// </summary>
    static readonly Dictionary<string, string> contacts = new Dictionary<string, string>
    {
        ["enter"] = "OnTriggerEnter", ["stay"] = "OnTriggerStay", ["exit"] = "OnTriggerExit",
    };

    public static void Main(string[] args)
    {
        bus = args.Contains("bus");
        load(1);
        string line;
        while (!Engine.quit_asked && (line = Console.ReadLine()) != null) run(line);
    }

    public static void load(int scene)
    {
        // PlayerPrefs survive the clear, so a level chosen in the menu reaches the level scene.
        Engine.clear();
        scenes.build(scene, bus);
    }

    /// <summary>
    /// Unlike GameObject.Find, this also finds inactive objects.
    /// </summary>
    public static GameObject find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

    public static void run(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Stays 1 unless a count parses; a count that fails to parse makes the whole command
        // unknown.
        int number = 1;
        float seconds;
        if (w.Length == 0) return;
        // Only click and stay use the optional count. Click passes it as the method's argument, or
        // null without one. Stay makes that many contacts, while enter and exit make one.
        if (w[0] == "click" && (w.Length == 3 || w.Length == 4 && int.TryParse(w[3], out number)))
            found(w[1])?.SendMessage(w[2], w.Length == 4 ? number : null);
        else if (w[0] == "trigger" && (w.Length == 4 || w.Length == 5 && int.TryParse(w[4], out number)) && contacts.ContainsKey(w[1]))
            trigger(w[1], found(w[2]), found(w[3]), w[1] == "stay" ? number : 1);
        else if (w[0] == "wait" && w.Length == 2 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
            for (int i = 0; i < Math.Round(seconds / frame) && !Engine.quit_asked; i++) step();
        else if (w[0] == "show" && w.Length <= 2)
            show(w.Length == 2 ? w[1] : null);
        else if (w[0] == "prefs" && w.Length == 1)
            Console.WriteLine(string.Join(", ", PlayerPrefs.values.Select(p => p.Key + " " + p.Value)));
        else if (w[0] == "prefs" && w.Length == 3 && int.TryParse(w[2], out number))
            PlayerPrefs.SetInt(w[1], number);
        else
            Console.WriteLine("unknown command: " + line);
        // Loads a scene asked for by this command, such as a click that reaches
        // Application.LoadLevel, before the next line is read.
        load_asked();
    }

    static GameObject found(string name)
    {
        var o = find(name);
        if (o == null) Console.WriteLine("no object named " + name);
        return o;
    }

    static void step()
    {
        Engine.step(frame);
        // Checked after each frame, so the rest of a wait runs in the newly loaded scene.
        load_asked();
    }

    static void load_asked()
    {
        if (Engine.scene_asked is int scene)
        {
            Engine.scene_asked = null;
            load(scene);
        }
    }

    // A physics contact as Unity reports it: only while the other object is active and its collider enabled.
    static void trigger(string contact, GameObject o, GameObject other, int frames)
    {
        // A missing object stops the loop at once. Each stay contact is followed by one frame:
        // "trigger stay car cube 3" gives three contacts and three frames.
        for (int i = 0; i < frames && o != null && other != null; i++)
        {
            var collider = other.GetComponent<Collider>();
            if (o.activeSelf && other.activeSelf && collider != null && collider.enabled)
                o.SendMessage(contacts[contact], collider, SendMessageOptions.DontRequireReceiver);
            if (contact == "stay") step();
        }
    }

    static void show(string name)
    {
        // Without a name, only the active objects are listed.
        var o = name == null ? null : found(name);
        if (name == null) Console.WriteLine(string.Join(", ", Engine.objects.Where(a => a.activeSelf).Select(a => a.name)));
        if (o == null) return;
        Console.WriteLine(o.name + (o.activeSelf ? " (active)" : " (inactive)") + ", tag " + o.tag);
        foreach (var c in o.components)
            Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", (c is Behaviour b ? new[] { "enabled " + b.enabled } : new string[0])
                .Concat(c.GetType().GetFields().Where(f => f.DeclaringType != typeof(Component)).Select(f => f.Name + " " + text(f.GetValue(c))))));
    }

    /// <summary>
    /// The string case comes before IEnumerable, since a string is enumerable and would otherwise
    /// print as a list of characters.
    /// </summary>
    static string text(object value) => value switch
    {
        null => "none",
        GameObject g => g.name,
        Component c => c.name,
        string s => "\"" + s + "\"",
        IEnumerable e => "[" + string.Join(", ", e.Cast<object>().Select(text)) + "]",
        _ => value.ToString(),
    };
}
