// The start: a console program that plays Unity's part. It loads scene 0, reads one command a line
// from standard input, runs frames on the stand-in engine and prints what a player sees and hears.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// GUI drawings collected over every frame that one command runs, so something drawn early in a
    /// long wait still reaches the report; Frame appends only strings not yet collected, and Report
    /// empties the list.
    /// </summary>
    static readonly List<string> drawn = new List<string>();
    /// <summary>
    /// Fingers still held between commands, keyed by fingerId; Frame turns each into Stationary
    /// after one frame and drops those that ended.
    /// </summary>
    static readonly Dictionary<int, Touch> fingers = new Dictionary<int, Touch>();

    public static void Main()
    {
        Console.WriteLine(Start("PlayerPrefs.txt"));
        string line;
        // Stops at the end of input or once the game has asked to quit; blank lines and lines
        // starting with # are skipped, so a[0] in Run always exists.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            if ((line = line.Trim()) != "" && !line.StartsWith("#"))
                Console.WriteLine(Run(line));
        PlayerPrefs.Save();
    }

    /// <summary>Reads the saved prefs, registers the scenes, loads scene 0 and runs its first frame.</summary>
    public static string Start(string prefsFile)
    {
        // Makes float.Parse of command arguments and the numbers printed in reports use a dot,
        // whatever the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Reset empties the scene list, so Start can run again; without it, Register would append
        // a second copy of every scene.
        Engine.Reset();
        drawn.Clear();
        fingers.Clear();
        PlayerPrefs.Open(prefsFile);
        Scenes.Register();
        Engine.Load(0);
        // Load only wakes the scripts; Start, the first updates and OnGUI run in this frame, so
        // the first report shows what a player first sees.
        Frame();
        return Report();
    }

    public static string Run(string command)
    {
        var a = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Everything after the command word, rejoined with single spaces, so "load Game Over"
        // finds the scene whose name holds a space.
        string rest = string.Join(" ", a.Skip(1));
        switch (a[0])
        {
            case "wait":
                // Engine.Frame advances 1/60 s, so "wait 60" is one second of game time when
                // timeScale is 1.
                for (int i = int.Parse(a[1]); i > 0; i--) Frame();
                break;
            case "key":
                // Case is ignored, so "key escape" works; the key counts as down in one frame and
                // up in the next, because Frame clears both sets after each frame.
                var key = Enum.Parse<KeyCode>(a[1], true);
                Input.down.Add(key);
                Frame();
                Input.up.Add(key);
                Frame();
                break;
            case "touch": Finger(a, TouchPhase.Began); break;
            case "move": Finger(a, TouchPhase.Moved); break;
            case "lift": Finger(a, TouchPhase.Ended); break;
            case "click":
                // Coordinates count from the bottom left, as Input.mousePosition does, and
                // GUI.Button flips y against Screen.height; the press lasts one frame.
                Input.mousePosition = new Vector3(float.Parse(a[1]), float.Parse(a[2]));
                Input.mouseDown = true;
                Frame();
                break;
            case "ui":
                // The first behaviour whose own class declares a public method of that name
                // (inherited ones don't count); that method is called with no arguments, as a
                // button click would.
                var target = Engine.objects.SelectMany(g => g.GetComponents<Component>()).OfType<MonoBehaviour>().FirstOrDefault(b => b.GetType().GetMethod(rest)?.DeclaringType == b.GetType());
                if (target == null) Debug.Log("no button calls " + rest);
                else target.GetType().GetMethod(rest).Invoke(target, null);
                Frame();
                break;
            case "toggle":
            case "slide":
                // Sets the control and then calls its handler directly, since the stub Toggle and
                // Slider raise no events; "toggle on" makes isOn true and any other word makes it
                // false.
                var settings = Engine.objects.Select(g => g.GetComponent<MenuControl>()).FirstOrDefault(m => m != null);
                if (settings == null) Debug.Log("no settings in this scene");
                else if (a[0] == "toggle") { settings.SoundButton.isOn = rest == "on"; settings.Mute(); }
                else { settings.ControlVolumen.value = float.Parse(rest); settings.Volume(); }
                Frame();
                break;
            // No frame runs here, and the new size applies only when a scene next loads.
            case "screen": Screen.SetResolution(int.Parse(a[1]), int.Parse(a[2]), true); break;
            case "load":
                Application.LoadLevel(rest);
                Frame();
                break;
            // No frame runs, and the report's buffers keep their contents for the next command.
            case "look": return Look(rest);
            case "prefs": return PlayerPrefs.Dump();
            default: return "unknown command: " + command;
        }
        return Report();
    }

    /// <summary>A finger goes down, moves or goes up, for one frame; after that it stays put.</summary>
    static void Finger(string[] a, TouchPhase phase)
    {
        int id = int.Parse(a[1]);
        // A held finger keeps its last position when move or lift gives no coordinates; a new
        // finger without coordinates starts at the origin.
        var t = fingers.TryGetValue(id, out var held) ? held : new Touch { fingerId = id };
        if (a.Length > 3) t.position = new Vector2(float.Parse(a[2]), float.Parse(a[3]));
        t.phase = phase;
        fingers[id] = t;
        Frame();
    }

    static void Frame()
    {
        Input.touches = fingers.Values.ToArray();
        Engine.Frame();
        // Except drops both what was already collected and repeats within this frame, so a label
        // drawn on every frame appears once.
        drawn.AddRange(Engine.gui.Except(drawn));
        Input.down.Clear();
        Input.up.Clear();
        Input.mouseDown = false;
        // Copied to a list because the loop removes and replaces entries of the dictionary it
        // walks.
        foreach (var t in fingers.Values.ToList())
            if (t.phase == TouchPhase.Ended) fingers.Remove(t.fingerId);
            else fingers[t.fingerId] = new Touch { fingerId = t.fingerId, position = t.position, phase = TouchPhase.Stationary };
    }

    /// <summary>The scene, then what a player saw and heard since the last line.</summary>
    static string Report()
    {
        var items = new List<string>();
        foreach (var c in Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Component>()))
            if (c is Text text && text.enabled && text.text != "") items.Add(text.text);
            else if (c is GUITexture image && image.enabled && image.texture) items.Add("image " + image.texture.name);
        items.AddRange(drawn.Select(d => "gui " + d));
        items.AddRange(Engine.played.Select(p => "sound " + p));
        if (Engine.url != null) items.Add("url " + Engine.url);
        items.AddRange(Engine.log.Select(l => "log " + l));
        if (Engine.quit) items.Add("quit");
        drawn.Clear();
        Engine.played.Clear();
        Engine.log.Clear();
        Engine.url = null;
        return "[" + Application.loadedLevelName + "] " + string.Join(" | ", items);
    }

    /// <summary>Each object of that name, clones too: where it is and what its components hold.</summary>
    static string Look(string name)
    {
        // Instantiate copies carry the "(Clone)" suffix; templates held back by Engine.Prefab are
        // not in objects, so they never show here.
        var lines = Engine.objects.Where(g => g.name == name || g.name == name + "(Clone)").Select(g =>
        {
            var s = g.name + " at " + g.transform.position;
            foreach (var c in g.GetComponents<Component>())
            {
                if (c is Behaviour b && !b.enabled) s += "; " + c.GetType().Name + " disabled";
                if (c is Animator an && an.parameterValues.Count > 0) s += "; " + string.Join(", ", an.parameterValues.Select(p => p.Key + "=" + p.Value));
                if (c is AudioSource au) s += "; volume " + au.volume + " mute " + au.mute;
                if (c is Rigidbody2D rb) s += "; velocity " + rb.velocity;
                if (c is Text t) s += "; size " + t.fontSize;
                if (c is Toggle to) s += "; on " + to.isOn;
                if (c is Slider sl) s += "; value " + sl.value;
            }
            return s;
        }).ToList();
        return lines.Count > 0 ? string.Join(Environment.NewLine, lines) : "nothing named " + name;
    }
}
