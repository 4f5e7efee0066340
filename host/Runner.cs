// The host's commands: each turns into the input Unity would deliver, runs frames, and prints what
// changed (saved values, the scene, the activity's calls, errors).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Runs each command in three steps: it acts on the scene, runs frames, and then calls
/// PlayerPrefs.Save. Afterwards Run compares the saved values and the scene with how they were
/// before and prints what changed.
/// </summary>
public class Runner
{
    /// <summary>
    /// Seconds per frame. With this value, "wait 1" runs Math.Round(1 / 0.05) = 20 frames, and
    /// "wait 0.02" runs none.
    /// </summary>
    public const float Step = 0.05f;
    const string Help = "commands: wait SECONDS | tap NAME | click PATH | send PATH METHOD [ARG] | trigger PATH OTHER | "
        + "drag PATH DX DY | key NAME | anim PATH STATE | show PATH | prefs KEY... | pause SECONDS | scene | quit";
    /// <summary>
    /// Holds every line Say prints during one Run call, so Run can return it. It is cleared at the
    /// start of each Run.
    /// </summary>
    readonly StringBuilder printed = new StringBuilder();
    public bool Quit { get; private set; }
    public Action<string> Print = Console.WriteLine;

    /// <summary>Starts the player on the save file and loads the first scene, "loading".</summary>
    public Runner(string saveFile)
    {
        // The engine is reset and the recorded activity calls are cleared first, so each new
        // Runner starts from empty state. The scene loader and the prefabs are set up before
        // LoadScene("loading"), because loading the scene goes through Scenes.Build.
        EngineLoop.Reset();
        AndroidJavaObject.Calls.Clear();
        PlayerPrefs.FilePath = saveFile;
        EngineLoop.Output = Say;
        EngineLoop.SceneLoader = Scenes.Build;
        Scenes.Prefabs();
        // When the game quits, Quit is set. This ends the frame loop below and the input loop in
        // Main.
        Application.OnQuit = () => Quit = true;
        EngineLoop.LoadScene("loading");
        Frames(1);
    }

    void Say(string line) { printed.AppendLine(line); Print(line); }

    /// <summary>
    /// Stops early once Quit is set, so a quit during a "wait" skips the frames that are left.
    /// </summary>
    public void Frames(int n) { for (int i = 0; i < n && !Quit; i++) EngineLoop.Frame(Step); }

    /// <summary>Runs one command line and returns what it printed.</summary>
    public string Run(string line)
    {
        printed.Clear();
        // A path with spaces is quoted ("Canvas/Select/Scroll View"); a command of one path takes the rest of the line.
        string[] a = Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray();
        if (a.Length == 0 || a[0].StartsWith("#")) return "";
        // Without quotes, "show Canvas/Select/Scroll View" would split into three parts. This line
        // joins them back into one path.
        if (a.Length > 2 && (a[0] == "tap" || a[0] == "click" || a[0] == "show")) a = new[] { a[0], string.Join(" ", a.Skip(1)) };
        string scene = EngineLoop.ActiveScene;
        // Snapshots are taken before the command so the diff below can print only what the command
        // changed.
        Dictionary<string, string> before = Saved();
        // Only argument, format and index errors become "error:" lines; any other exception
        // escapes Run. A missing argument, such as a bare "wait", reads past the end of a and is
        // reported here.
        try { Execute(a); }
        catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
        {
            Say("error: " + e.Message);
        }
        // A key is printed when its value is new or different; "(was ...)" appears only if the key
        // had a value before. A key that disappears is not printed.
        foreach (KeyValuePair<string, string> kv in Saved())
            if (!before.TryGetValue(kv.Key, out string old) || old != kv.Value)
                Say("saved " + kv.Key + " = " + kv.Value + (old == null ? "" : " (was " + old + ")"));
        if (EngineLoop.ActiveScene != scene) Say("scene " + EngineLoop.ActiveScene);
        return printed.ToString();
    }

    static Dictionary<string, string> Saved()
    {
        // Reads each saved key through CryptoPrefs, so the diff and the output compare decrypted
        // values.
        return EngineLoop.SavedKeys.ToDictionary(k => k, k => CryptoPrefs.GetString(k, ""));
    }

    void Execute(string[] a)
    {
        switch (a[0])
        {
            case "help": Say(Help); break;
            case "wait": Frames((int)Math.Round(Number(a[1]) / Step)); break;
            case "tap": Tap(Object(a[1])); break;
            case "click": Click(Object(a[1])); break;
            case "send":
                // The command is refused here, before any object lookup.
                if (a[2] == "paycallback") { Say("refused: only the store sends paycallback, and it answers unpaid"); break; }
                // Every argument after the method name becomes one string, joined with spaces.
                Send(Object(a[1]), a[2], a.Length > 3 ? string.Join(" ", a.Skip(3)) : null);
                Frames(1);
                break;
            case "trigger": Trigger(Object(a[1]), Object(a[2])); break;
            case "drag": Drag(Object(a[1]), Number(a[2]), Number(a[3])); break;
            // KeyCode names are parsed without regard to case. An unknown name throws
            // ArgumentException and is reported as an error.
            case "key": Input.keysDown.Add(Enum.Parse<KeyCode>(a[1], true)); Frames(1); break;
            case "anim":
                Object(a[1]).GetComponent<Animator>().state = a[2];
                Say(a[1] + " animator in " + a[2]);
                Frames(1);
                break;
            case "show": Say(Show(a[1], Object(a[1]))); break;
            case "prefs": foreach (string k in a.Skip(1)) Say(k + " = " + CryptoPrefs.GetString(k, "(none)")); break;
            case "pause": Pause(Number(a[1])); break;
            case "scene": Say("scene " + EngineLoop.ActiveScene); break;
            case "quit": Quit = true; break;
            default: throw new ArgumentException("unknown command " + a[0] + "; " + Help);
        }
        // This is reached only when Execute does not throw, so a command that fails is not saved.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Uses the invariant culture, so "0.5" parses the same way under any system locale.
    /// </summary>
    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>The object at PATH as the code writes it ("Canvas/MainUI/gold/Text"); the first part may
    /// be a root or any object of that name. Unlike the game's lookups, this one never creates.</summary>
    public static GameObject Object(string path)
    {
        string[] parts = path.Split('/');
        // Roots named like the first part come first, then matching objects at any depth under any
        // root. The stable sort puts active objects first but keeps that order within each group.
        // The first start from which the whole path resolves wins.
        IEnumerable<GameObject> starts = EngineLoop.Roots.Where(r => r.name == parts[0])
            .Concat(EngineLoop.Roots.SelectMany(r => All(r.transform)).Where(g => g.name == parts[0]));
        foreach (GameObject start in starts.OrderBy(g => g.activeInHierarchy ? 0 : 1))
        {
            Transform t = start.transform;
            for (int i = 1; i < parts.Length && t != null; i++)
                t = Nth(t, parts[i]);
            if (t != null) return t.gameObject;
        }
        throw new ArgumentException("no object " + path);
    }

    /// <summary>The child NAME, or with NAME#N the Nth child of that name (clones of one prefab share a name).</summary>
    static Transform Nth(Transform t, string part)
    {
        // "Item#2" picks the second child named Item, and a plain name picks the first. "#0" asks
        // for index -1, which gives null, so the lookup fails.
        Match m = Regex.Match(part, "^(.+)#(\\d+)$");
        string name = m.Success ? m.Groups[1].Value : part;
        int n = m.Success ? int.Parse(m.Groups[2].Value) : 1;
        return Children(t).Where(c => c.name == name).ElementAtOrDefault(n - 1);
    }

    static IEnumerable<Transform> Children(Transform t)
    {
        for (int i = 0; i < t.childCount; i++) yield return t.GetChild(i);
    }

    static IEnumerable<GameObject> All(Transform t)
    {
        // Depth-first: each child comes before its own descendants, then the next child follows.
        return Children(t).SelectMany(c => new[] { c.gameObject }.Concat(All(c)));
    }

    void Tap(GameObject target)
    {
        // The tap target's collider is what the physics raycast will report. OnMouseDown is sent
        // directly, then the button goes down for one frame and up for the next.
        Physics.TapTarget = target.GetComponent<Collider>();
        Input.mousePosition = target.transform.position;
        Input.buttonDown[0] = true;
        Send(target, "OnMouseDown", null);
        Frames(1);
        Input.buttonUp[0] = true;
        Frames(1);
    }

    void Click(GameObject target)
    {
        if (!target.activeInHierarchy) Say("note: " + target.name + " is hidden");
        Button b = target.GetComponents<Button>().FirstOrDefault();
        if (b == null) throw new ArgumentException(target.name + " has no button");
        b.onClick.Invoke();
        Frames(1);
    }

    void Send(GameObject target, string method, string arg)
    {
        bool any = false;
        foreach (MonoBehaviour mb in target.GetComponents<MonoBehaviour>())
            any |= arg == null ? EngineLoop.Call(mb, method) : EngineLoop.Call(mb, method, arg);
        // Tap sends OnMouseDown to every target, so a missing handler for it is not reported.
        if (!any && method != "OnMouseDown") Say("no " + method + " on " + target.name);
    }

    void Trigger(GameObject target, GameObject other)
    {
        Collider c = other.GetComponent<Collider>();
        bool any = false;
        foreach (MonoBehaviour mb in target.GetComponents<MonoBehaviour>())
            any |= EngineLoop.Call(mb, "OnTriggerEnter", c);
        if (!any) Say("no OnTriggerEnter on " + target.name);
        Frames(1);
    }

    void Drag(GameObject target, float dx, float dy)
    {
        Vector2 delta = new Vector2(dx, dy);
        PointerEventData e = new PointerEventData { delta = delta };
        // The mouse axes get a tenth of the drag. For example, "drag X 50 0" sets Mouse X to 0.5
        // and Mouse Y to 0.
        Input.axes["Mouse X"] = dx * 0.1f;
        Input.axes["Mouse Y"] = dy * 0.1f;
        // As Unity does, drag events skip disabled components.
        foreach (IDragHandler h in Enabled<IDragHandler>(target)) h.OnDrag(e);
        foreach (IEndDragHandler h in Enabled<IEndDragHandler>(target)) h.OnEndDrag(e);
        Frames(1);
    }

    /// <summary>
    /// Components that are not Behaviours have no enabled flag and are always included.
    /// </summary>
    static IEnumerable<T> Enabled<T>(GameObject g) { return g.GetComponents<T>().Where(h => !(h is Behaviour b) || b.enabled); }

    void Pause(float seconds)
    {
        // The phone's clock goes on while the game is paused, so the pause is real time.
        foreach (GameObject g in EngineLoop.Roots.ToArray().SelectMany(r => new[] { r }.Concat(All(r.transform))))
            foreach (MonoBehaviour mb in g.GetComponents<MonoBehaviour>()) EngineLoop.Call(mb, "OnApplicationPause", true);
        Thread.Sleep(TimeSpan.FromSeconds(seconds));
        foreach (GameObject g in EngineLoop.Roots.ToArray().SelectMany(r => new[] { r }.Concat(All(r.transform))))
            foreach (MonoBehaviour mb in g.GetComponents<MonoBehaviour>()) EngineLoop.Call(mb, "OnApplicationPause", false);
        Frames(1);
    }

    static string Show(string path, GameObject g)
    {
        // "hidden (parent hidden)" means the object itself is active but an ancestor is not.
        StringBuilder s = new StringBuilder(path + ": " + (g.activeInHierarchy ? "shown" : g.activeSelf ? "hidden (parent hidden)" : "hidden"));
        Text text = g.GetComponents<Text>().FirstOrDefault();
        if (text != null) s.Append(" text=\"" + text.text + "\"");
        Image image = g.GetComponents<Image>().FirstOrDefault();
        // The fill is printed with at most two decimals: 0.333 prints as 0.33, and 1 prints as 1.
        if (image != null) s.Append(" sprite=" + (image.sprite == null ? "none" : image.sprite.name) + " fill=" + image.fillAmount.ToString("0.##", CultureInfo.InvariantCulture));
        Animator anim = g.GetComponents<Animator>().FirstOrDefault();
        if (anim != null) s.Append(" animator=" + anim.state);
        AudioSource audio = g.GetComponents<AudioSource>().FirstOrDefault();
        if (audio != null) s.Append(" audio=" + (audio.enabled ? "on" : "off"));
        return s.ToString();
    }
}
