// Does the engine's part: runs frames at a fixed step, feeds typed input, prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// The only state held here is the output writer. Frames, quit state, input and the scene tree all
/// live in the static Runtime and UnityEngine.Input, which every method reads or changes.
/// </summary>
public class Host
{
    /// <summary>
    /// Every frame advances by this fixed step, so times are counted in frames: one second is 30
    /// frames.
    /// </summary>
    public const float Step = 1f / 30f;
    readonly TextWriter output;

    public Host(TextWriter output) { this.output = output; }

    /// <summary>
    /// This turns false once a quit has been requested, for example by the quit command's
    /// Application.Quit. Frames, Command and Run all stop on it.
    /// </summary>
    public bool Running { get { return !Runtime.QuitRequested; } }

    /// <summary>
    /// Runs up to count frames and stops early on quit. After each frame the mouse keeps its
    /// position with all three flags cleared, and Escape is released, so a press, release or back
    /// set before the call is seen by one frame only.
    /// </summary>
    public void Frames(int count)
    {
        for (int i = 0; i < count && Running; i++)
        {
            Runtime.Frame(Step);
            UnityEngine.Input.SetMouse(UnityEngine.Input.mousePosition, false, false, false);
            UnityEngine.Input.SetEscape(false);
        }
    }

    /// <summary>
    /// Rounds to whole frames and runs at least one. For example, 0.5 s gives 15 frames, 0.01 s
    /// rounds to 0 and so runs 1, and a negative time also runs 1.
    /// </summary>
    public void Wait(float seconds) { Frames(Math.Max(1, (int)Math.Round(seconds / Step))); }

    /// <summary>Runs one typed command; false once the program is to end.</summary>
    public bool Command(string line)
    {
        // A null separator array splits on any whitespace, and empty entries are dropped, so runs
        // of spaces or tabs act like a single space.
        var words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines whose first word starts with # are skipped without running any
        // frame.
        if (words.Length == 0 || words[0].StartsWith("#")) return Running;
        // The first three catches print a one-line "?" message; Find's InvalidOperationException
        // lands in the third. Any other exception is added to Runtime.errors and printed in full
        // after "!". Reading goes on in every case.
        try
        {
            // Arguments are read by index, so a missing one throws IndexOutOfRangeException and a
            // bad number throws FormatException. Words beyond the needed ones are ignored, except
            // for set, which joins everything after the name into its value. click, set and back
            // run two frames afterwards; tap, drag and wait run their own.
            switch (words[0])
            {
                case "click": Click(words[1]); Frames(2); break;
                case "set": Set(words[1], string.Join(" ", words.Skip(2))); Frames(2); break;
                case "tap": Tap(F(words[1]), F(words[2])); break;
                case "drag": Drag(F(words[1]), F(words[2]), F(words[3]), F(words[4])); break;
                case "back": UnityEngine.Input.SetEscape(true); Frames(2); break;
                case "wait": Wait(F(words[1])); break;
                case "show": output.Write(Screen()); break;
                case "quit": Application.Quit(); break;
                default: output.WriteLine("? unknown command: " + words[0]); break;
            }
        }
        catch (IndexOutOfRangeException) { output.WriteLine("? missing argument: " + line); }
        catch (FormatException) { output.WriteLine("? not a number: " + line); }
        catch (InvalidOperationException e) { output.WriteLine("? " + e.Message); }
        catch (Exception e) { Runtime.errors.Add(e); output.WriteLine("! " + e); }
        return Running;
    }

    /// <summary>
    /// The invariant culture means decimals always take a dot: "0.5" parses, and "0,5" throws
    /// FormatException on any machine.
    /// </summary>
    static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>
    /// Yields the object, then each child's whole subtree in child order, a recursive depth-first
    /// preorder that includes inactive objects.
    /// </summary>
    static IEnumerable<GameObject> All(GameObject go)
    {
        yield return go;
        for (int i = 0; i < go.transform.childCount; i++)
            foreach (var c in All(go.transform.GetChild(i).gameObject)) yield return c;
    }

    static IEnumerable<GameObject> Live()
    {
        // Only objects active in the hierarchy are kept, so an object under an inactive parent is
        // dropped even if its own flag is on.
        return Runtime.Roots.SelectMany(All).Where(g => g.activeInHierarchy);
    }

    /// <summary>
    /// Climbs the parents and inserts each name at the front, giving a root-first path such as
    /// main/MainCityUI/adsCtrlUI.
    /// </summary>
    static string PathOf(GameObject go)
    {
        var parts = new List<string>();
        for (var t = go.transform; t != null; t = t.parent) parts.Insert(0, t.name);
        return string.Join("/", parts);
    }

    /// <summary>
    /// Whether the object's path ends with the given names; a name may carry "[TEXT]": that object
    /// holds a label reading TEXT (as a day cell holds its day) or a sprite of that name.
    /// </summary>
    static bool Matches(GameObject go, string name)
    {
        // Segments are compared from the last one while t climbs one parent per step, so the name
        // only has to match the end of the path. Both "MainCityUI/adsCtrlUI" and "adsCtrlUI" fit
        // main/MainCityUI/adsCtrlUI.
        var segments = name.Split('/');
        var t = go.transform;
        for (int i = segments.Length - 1; i >= 0; i--, t = t.parent)
        {
            // More segments than the path has levels means no match.
            if (t == null) return false;
            var seg = segments[i];
            int open = seg.IndexOf('[');
            if (open < 0) { if (t.name != seg) return false; continue; }
            // For "day[5]" the name part is "day" and the text is "5"; all trailing ] are trimmed.
            var text = seg.Substring(open + 1).TrimEnd(']');
            // Because && binds tighter than ||, this fails when the name differs, or when neither
            // a UILabel nor a UISprite on the object or beneath it carries the text. One of the
            // two is enough.
            if (t.name != seg.Substring(0, open)
                || !t.GetComponentsInChildren<UILabel>().Any(l => l.text == text) && !t.GetComponentsInChildren<UISprite>().Any(p => p.spriteName == text))
                return false;
        }
        return true;
    }

    /// <summary>The active object whose path ends with the given name (or name path).</summary>
    static GameObject Find(string name, Func<GameObject, bool> fits)
    {
        // The fits test comes first, so same-named objects that lack the wanted component never
        // make a name ambiguous.
        var found = Live().Where(g => fits(g) && Matches(g, name)).ToList();
        if (found.Count == 0) throw new InvalidOperationException("nothing active named " + name);
        // The ambiguous case lists every full path, so a longer name path or a [TEXT] can be typed
        // instead.
        if (found.Count > 1)
            throw new InvalidOperationException(name + " is ambiguous: " + string.Join(", ", found.Select(PathOf)));
        return found[0];
    }

    public void Click(string name)
    {
        // Only objects whose listener has an onClick handler count. The handler is called directly
        // with the object, not through mouse input.
        var go = Find(name, g => g.GetComponent<UIEventListener>() != null && g.GetComponent<UIEventListener>().onClick != null);
        go.GetComponent<UIEventListener>().onClick(go);
    }

    /// <summary>
    /// The popup list receives the value text unchanged, spaces included, since Command joins all
    /// the remaining words.
    /// </summary>
    public void Set(string name, string value)
    {
        // Any of the three controls qualifies. On an object with several, a toggle wins, then a
        // slider, then a popup list.
        var go = Find(name, g => g.GetComponent<UIToggle>() != null || g.GetComponent<UISlider>() != null || g.GetComponent<UIPopupList>() != null);
        var toggle = go.GetComponent<UIToggle>();
        var slider = go.GetComponent<UISlider>();
        var listener = go.GetComponent<UIEventListener>();
        // Only "on", "true" and "1" switch a toggle on; "off" or any other text switches it off.
        if (toggle != null) toggle.value = value == "on" || value == "true" || value == "1";
        else if (slider != null)
        {
            // The value is set between a press and a release on the listener, when it has onPress,
            // so code that reacts to the end of a press sees the new value.
            if (listener != null && listener.onPress != null) listener.onPress(go, true);
            slider.value = F(value);
            if (listener != null && listener.onPress != null) listener.onPress(go, false);
        }
        else go.GetComponent<UIPopupList>().value = value;
    }

    public void Tap(float x, float y)
    {
        var p = new Vector3(x, y, 0);
        // Runtime.Frame is called directly so the press frame and the release frame keep their
        // flags. The final Frames(1) clears them after a third frame.
        UnityEngine.Input.SetMouse(p, true, true, false); Runtime.Frame(Step);
        UnityEngine.Input.SetMouse(p, false, false, true); Runtime.Frame(Step);
        Frames(1);
    }

    public void Drag(float x1, float y1, float x2, float y2)
    {
        // The sequence is one press frame, eight held move frames, one release frame and one
        // settling frame, 11 in all. From (0,0) to (80,40) the held points are (10,5), (20,10)
        // through to (80,40).
        const int steps = 8;
        UnityEngine.Input.SetMouse(new Vector3(x1, y1, 0), true, true, false); Runtime.Frame(Step);
        for (int i = 1; i <= steps; i++)
        {
            float t = (float)i / steps;
            UnityEngine.Input.SetMouse(new Vector3(x1 + (x2 - x1) * t, y1 + (y2 - y1) * t, 0), false, true, false);
            Runtime.Frame(Step);
        }
        UnityEngine.Input.SetMouse(new Vector3(x2, y2, 0), false, false, true); Runtime.Frame(Step);
        Frames(1);
    }

    /// <summary>What a player sees: the open screens and dialogs, their labels and buttons, the cards.</summary>
    public string Screen()
    {
        var sb = new StringBuilder();
        sb.AppendLine("== scene " + Runtime.CurrentScene);
        foreach (var root in Runtime.Roots) Describe(root, 0, sb);
        Scenes.DescribeCards(sb);
        return sb.ToString();
    }

    /// <summary>
    /// Returns whether this object or anything beneath it was printed. Inactive subtrees and cards
    /// are skipped whole; Scenes.DescribeCards lists the cards.
    /// </summary>
    static bool Describe(GameObject go, int depth, StringBuilder sb)
    {
        if (!go.activeInHierarchy || go.GetComponent<PockerCardUI>() != null) return false;
        var parts = new List<string>();
        var label = go.GetComponent<UILabel>();
        if (label != null && !string.IsNullOrEmpty(label.text)) parts.Add("\"" + label.text + "\"");
        var toggle = go.GetComponent<UIToggle>();
        if (toggle != null) parts.Add("toggle " + (toggle.value ? "on" : "off"));
        var slider = go.GetComponent<UISlider>();
        if (slider != null) parts.Add("slider " + slider.value.ToString("0.00", CultureInfo.InvariantCulture));
        var popup = go.GetComponent<UIPopupList>();
        if (popup != null) parts.Add("list " + popup.value + " of [" + string.Join(", ", popup.items) + "]");
        var sprite = go.GetComponent<UISprite>();
        if (sprite != null && !string.IsNullOrEmpty(sprite.spriteName)) parts.Add("sprite " + sprite.spriteName);
        if (go.GetComponent<NcDrawFpsRect>() != null) parts.Add("frame-rate readout");
        var listener = go.GetComponent<UIEventListener>();
        bool clickable = listener != null && listener.onClick != null;
        // Only what shows something (a label, a control, a button) is printed, under its screens.
        var inner = new StringBuilder();
        // A bare object or a lone sprite is a mark the game turns on and off: a red dot, an icon, a cell's colour.
        var comps = go.GetComponents<Component>();
        // comps holds every component, so one means nothing was added and two with a sprite means
        // a lone sprite. Either counts only on an object without children.
        bool mark = go.transform.childCount == 0 && (comps.Length == 1 || comps.Length == 2 && sprite != null);
        bool own = parts.Count > 0 || clickable || mark;
        bool any = false;
        // Children are written into inner first, so the parent's line can be placed ahead of them
        // only when something here or below shows.
        for (int i = 0; i < go.transform.childCount; i++)
            any |= Describe(go.transform.GetChild(i).gameObject, depth + 1, inner);
        if (!own && !any) return false;
        // Each depth adds two spaces of indent. A clickable object's name goes in brackets, the
        // name that click accepts.
        sb.Append(new string(' ', depth * 2)).Append(clickable ? "[" + go.name + "]" : go.name);
        if (parts.Count > 0) sb.Append(": ").Append(string.Join(" ", parts));
        sb.AppendLine().Append(inner);
        return true;
    }

    /// <summary>Reads commands until quit or the end of input, then shuts the engine down.</summary>
    public void Run(TextReader input, bool prompt)
    {
        // Three frames run before the first command is read.
        Frames(3);
        while (Running)
        {
            // The prompt is flushed so it shows before ReadLine waits.
            if (prompt) { output.Write("> "); output.Flush(); }
            var line = input.ReadLine();
            // ReadLine gives null at end of input, which ends the loop as quit does; Shutdown runs
            // either way.
            if (line == null) break;
            Command(line);
            output.Flush();
        }
        Runtime.Shutdown();
    }
}
