// The Unity player's part of the program: builds each scene's root objects as the scenes would hold them, runs frames,
// and reads the user's commands (click, hold, drag, type, screen, wait, quit) on standard input.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using UIFramework;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        string master = null, data = "playerdata", scene = "Logo";
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--master") master = args[i + 1];
            else if (args[i] == "--data") data = args[i + 1];
            else if (args[i] == "--scene") scene = args[i + 1];
        }
        var host = new GameHost(master, Path.GetFullPath(data));
        var lines = new BlockingCollection<string>();
        new Thread(() =>
        {
            string line;
            while ((line = Console.In.ReadLine()) != null) lines.Add(line);
            lines.Add("quit");
        }) { IsBackground = true }.Start();
        host.Run(scene, lines, Console.Out);
        return 0;
    }
}

public class GameHost
{
    readonly string master;
    double waitUntil;
    bool mouseHeld;
    GameObject held;
    double releaseAt;
    readonly Stopwatch clock = Stopwatch.StartNew();

    public GameHost(string master, string dataPath)
    {
        this.master = master;
        Directory.CreateDirectory(dataPath);
        Player.persistentDataPath = dataPath;
        Player.dataPath = AppContext.BaseDirectory;
        Player.AddScene("Logo", () => new GameObject("GameLogo").AddComponent<GameLogo>());
        Player.AddScene("Start", BuildStart);
        Player.AddScene("Login", () => new GameObject("GameLogin").AddComponent<GameLogin>());
        Player.AddScene("Main", () => { });
        Player.AddScene("Battle", BuildBattle);
        Player.AddScene("TestSkillEffect", BuildSkillPreview);
        Player.AddScene("PlotEditor", BuildPlotEditor);
    }

    static void BuildBattle()
    {
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.transform.parent = new GameObject("CameraParent").transform;
        new GameObject("BattleMap").AddComponent<BoxCollider>().size = new Vector3(100f, 0f, 100f);
    }

    /// <summary>The skill-effect preview as its editor scene holds it: a camera rig, the attacker and the defender
    /// with the card and skill effect set in their inspectors, and the preview's main object. The editor reads the
    /// resources already under the data path (no update runs), so their manifest is read first.</summary>
    static void BuildSkillPreview()
    {
        GameFramework.AssetBundleManager.instance.RecoverManifestDataFromLocal();
        new GameObject("Main Camera").AddComponent<Camera>().transform.parent = new GameObject("CameraParent").transform;
        TestSkillConfigMain attack = new GameObject("Attack").AddComponent<TestSkillConfigMain>();
        attack.技能效果配置ID = "2801";
        Place(attack, "card_1001", 3, EDirection.Right);
        Place(new GameObject("Defense").AddComponent<TestSkillConfigBase>(), "card_1002", 5, EDirection.Left);
        new GameObject("TestSkillEffectMain").AddComponent<battle.TestSkillEffectMain>();
    }

    static void Place(TestSkillConfigBase actor, string card, int x, EDirection d)
    {
        actor.配置ID = card;
        actor.x = x;
        actor.y = 3;
        actor.d = d;
    }

    /// <summary>The plot editor as its scene holds it: the UI root with the Engine in plot mode and the editor's panel
    /// (its layout is not shipped: a placeholder), the sound manager (started after the editor has read the settings),
    /// and the battle scene's camera and map.</summary>
    void BuildPlotEditor()
    {
        var root = new GameObject(UIBaseManager.UIRootName);
        root.AddComponent<UIRoot>();
        root.AddComponent<UICamera>();
        root.AddComponent<UIManager>();
        Engine engine = root.AddComponent<Engine>();
        engine.isPlot = true;
        if (master != null) engine.intranetAddress = master;
        root.AddComponent<MyUICamera>();
        GameObject editor = GameObject.CreatePlaceholder("UIPlotEdit");
        editor.transform.parent = root.transform;
        editor.AddComponent<UIPlotEditFile>();
        new GameObject("SoundMgr").AddComponent<SoundMgr>();
        BuildBattle();
    }

    void BuildStart()
    {
        var root = new GameObject(UIBaseManager.UIRootName);
        root.AddComponent<UIRoot>();
        root.AddComponent<UICamera>();
        root.AddComponent<UIManager>();
        Engine engine = root.AddComponent<Engine>();
        if (master != null) engine.intranetAddress = master;
        root.AddComponent<SoundMgr>();
        root.AddComponent<MyUICamera>();
    }

    /// <summary>Runs frames from the first scene on, taking one command whenever no wait is pending.</summary>
    public void Run(string scene, BlockingCollection<string> commands, TextWriter output)
    {
        Player.LoadSceneNow(scene);
        double last = clock.Elapsed.TotalSeconds;
        while (!Player.quitRequested)
        {
            double now = clock.Elapsed.TotalSeconds;
            bool release = mouseHeld;
            Player.Frame((float)Math.Min(now - last, 0.1));
            last = now;
            if (release)
            {
                Input.SetMouseButton(0, false);
                mouseHeld = false;
            }
            if (held != null && now >= releaseAt)
            {
                held.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
                held = null;
            }
            string line;
            if (now >= waitUntil && commands.TryTake(out line, 15))
            {
                string reply = Command(line.Trim());
                if (reply == null) break;
                if (reply.Length > 0) { output.Write(reply); output.Flush(); }
            }
            else Thread.Sleep(15);
        }
    }

    /// <summary>Carries out one command; null means quit. A click is also the mouse's press and release on the frames after it.</summary>
    public string Command(string line)
    {
        string[] parts = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0) return "";
        switch (parts[0])
        {
            case "quit":
                return null;
            case "wait":
                waitUntil = clock.Elapsed.TotalSeconds + double.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture);
                return "";
            case "screen":
                return Screen();
            case "click":
                GameObject target = Find(line.Substring(6).Trim());
                if (target == null) return "no active object at " + line.Substring(6).Trim() + "\n";
                bool ui = target.transform.root.gameObject == UIRootObject();
                // A UI click presses the mouse far above the screen, where no ray from the camera meets the map: the UI has no
                // colliders for MyUICamera.IsOverUI to hit, and this keeps what it is for (a tap on the UI is no tap on the map).
                Input.mousePosition = ui ? new Vector3(0f, 1e6f, 0f) : Camera.main.WorldToScreenPoint(target.transform.position);
                Input.SetMouseButton(0, mouseHeld = true);
                if (ui && !UICamera.Click(target)) return "nothing took the click at " + Path(target) + "\n";
                return "clicked " + Path(target) + "\n";
            case "hold":
                int cut = line.LastIndexOf(' ');
                held = cut > 5 ? Find(line.Substring(5, cut - 5).Trim()) : null;
                if (held == null) return "no active object at " + line.Substring(5).Trim() + "\n";
                if (!UICamera.Touchable(held)) { string greyed = Path(held); held = null; return "nothing took the press at " + greyed + "\n"; }
                releaseAt = clock.Elapsed.TotalSeconds + double.Parse(line.Substring(cut + 1), System.Globalization.CultureInfo.InvariantCulture);
                held.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
                return "holding " + Path(held) + "\n";
            case "drag":
                string what = line.Substring(4).Trim();
                string[] words = what.Split(' ');
                var inv = System.Globalization.CultureInfo.InvariantCulture;
                GameObject dragged = null, surface = null;
                for (int at = what.IndexOf(' '); at > 0 && surface == null; at = what.IndexOf(' ', at + 1))
                    surface = (dragged = Find(what.Substring(0, at))) == null ? null : Find(what.Substring(at + 1));
                Vector2 delta = surface == null ? Vector2.zero : (Vector2)(surface.transform.position - dragged.transform.position);
                if (surface == null && words.Length > 2 && float.TryParse(words[words.Length - 2], System.Globalization.NumberStyles.Float, inv, out delta.x)
                    && float.TryParse(words[words.Length - 1], System.Globalization.NumberStyles.Float, inv, out delta.y))
                    surface = dragged = Find(string.Join(" ", words, 0, words.Length - 2));
                if (surface == null) return "no active object at " + what + "\n";
                if (!UICamera.Drag(dragged, delta, surface)) return "nothing took the drag at " + Path(dragged) + "\n";
                Vector3 now = dragged.transform.localPosition;
                return "dragged " + Path(dragged) + " to " + now.x.ToString("0.##", inv) + "," + now.y.ToString("0.##", inv) + "\n";
            case "type":
                string rest = line.Substring(4).Trim(), text = "";
                GameObject input = Find(rest);
                for (int at = rest.Length; input == null && (at = rest.LastIndexOf(' ', at - 1)) > 0; )
                {
                    input = Find(rest.Substring(0, at));
                    text = rest.Substring(at + 1);
                }
                if (input == null) return "no active object at " + rest + "\n";
                Component[] comps = input.GetComponents<Component>();
                UIProgressBar bar = Array.Find(comps, c => c is UIProgressBar) as UIProgressBar;
                UILabel shown = Array.Find(comps, c => c is UILabel) as UILabel;
                if (bar != null) bar.value = float.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
                else if (shown != null && !Array.Exists(comps, c => c is UIInput)) shown.text = text;
                else input.GetComponent<UIInput>().value = text;
                return "typed into " + Path(input) + "\n";
            default:
                return "commands: click PATH, hold PATH SECONDS, drag PATH DX DY, drag PATH TO, type PATH TEXT, screen, wait SECONDS, quit\n";
        }
    }

    static GameObject UIRootObject() { return GameObject.Find(UIBaseManager.UIRootName); }

    /// <summary>A path of names from UI Root, else from another root of the scene (its name first); "Name[i]" is the
    /// i-th (from 0) of the siblings that share a name.</summary>
    static GameObject Find(string path)
    {
        GameObject root = UIRootObject();
        Transform t = root == null ? null : Find(root.transform, path);
        foreach (Transform other in UnityEngine.Object.FindObjectsOfType<Transform>())
            if (t == null && other.parent == null && path.StartsWith(other.name + "/")) t = Find(other, path.Substring(other.name.Length + 1));
        return t != null && t.gameObject.activeInHierarchy ? t.gameObject : null;
    }

    static Transform Find(Transform t, string path)
    {
        foreach (string part in path.Split('/'))
        {
            if (t == null) return null;
            string name = part;
            int index = 0, open = part.LastIndexOf('[');
            if (open > 0 && part.EndsWith("]") && int.TryParse(part.Substring(open + 1, part.Length - open - 2), out index))
                name = part.Substring(0, open);
            Transform next = null;
            foreach (Transform child in t)
                if (child.name == name && index-- == 0) { next = child; break; }
            t = next;
        }
        return t;
    }

    static string Name(Transform t)
    {
        if (t.parent == null) return t.name;
        int index = 0, count = 0;
        foreach (Transform sibling in t.parent)
        {
            if (sibling.name != t.name) continue;
            if (sibling == t) index = count;
            count++;
        }
        return count > 1 ? t.name + "[" + index + "]" : t.name;
    }

    static string Path(GameObject go)
    {
        GameObject root = UIRootObject();
        string path = Name(go.transform);
        for (Transform t = go.transform.parent; t != null && t.gameObject != root; t = t.parent) path = Name(t) + "/" + path;
        return path;
    }

    /// <summary>Every active object under UI Root: its path, and what its label, sprite, input or toggle shows; then those
    /// on the battle map (cards, move and attack tiles), each placed one with its tile as the game counts it.</summary>
    static string Screen()
    {
        var text = new StringBuilder("scene " + Player.sceneName + "\n");
        GameObject root = UIRootObject();
        if (root != null)
            foreach (Transform child in root.transform) List(child, Name(child), text);
        GameObject map = GameObject.Find("BattleMap");
        if (map != null) List(map.transform, map.name, text);
        return text.Append('\n').ToString();
    }

    static void List(Transform t, string path, StringBuilder text)
    {
        if (!t.gameObject.activeSelf) return;
        text.Append(path);
        foreach (Component c in t.gameObject.GetComponents<Component>())
        {
            if (c is UILabel label) text.Append(" label \"" + label.text + "\"");
            else if (c is UISprite sprite) text.Append(" sprite " + sprite.spriteName);
            else if (c is UIInput input) text.Append(" input \"" + input.value + "\"");
            else if (c is UIToggle toggle) text.Append(" toggle " + (toggle.value ? "on" : "off"));
        }
        if (t.root.name == "BattleMap" && t.localPosition != Vector3.zero) text.Append(" at " + ((int)t.position.x + 1) + "," + ((int)t.position.z + 1));
        text.Append('\n');
        foreach (Transform child in t) List(child, path + "/" + Name(child), text);
    }
}
