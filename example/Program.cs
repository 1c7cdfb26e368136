// The host's part of the game: what Unity does when it starts it. It builds the scene, then runs
// frames at 30 a second while it reads commands, one a line, from standard input or from the file
// named by the first argument ('#' starts a comment). The save folder comes from --save DIR or the
// GAME_SAVE_DIR environment variable; --seed N (or GAME_SEED) fixes the random numbers.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    static int Main(string[] args)
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        string script = null;
        string save = Environment.GetEnvironmentVariable("GAME_SAVE_DIR");
        string seed = Environment.GetEnvironmentVariable("GAME_SEED");
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--save" && i + 1 < args.Length)
            {
                save = args[++i];
            }
            else if (args[i] == "--seed" && i + 1 < args.Length)
            {
                seed = args[++i];
            }
            else
            {
                script = args[i];
            }
        }
        if (!string.IsNullOrEmpty(save))
        {
            Host.SetPersistentDataPath(save);
        }
        if (!string.IsNullOrEmpty(seed))
        {
            UnityEngine.Random.InitState(int.Parse(seed));
        }
        Scene.Load();
        TextReader input = script == null ? Console.In : new StreamReader(script);
        string line;
        while (!Host.QuitRequested && (line = input.ReadLine()) != null)
        {
            int hash = line.IndexOf('#');
            string command = (hash >= 0 ? line.Substring(0, hash) : line).Trim();
            if (command.Length == 0)
            {
                continue;
            }
            if (!Run(command))
            {
                break;
            }
        }
        Host.SendToAll("OnApplicationQuit");
        return 0;
    }

    static void Say(string text)
    {
        Console.WriteLine("> " + text);
    }

    /// <summary>
    /// Runs one command; false ends the program.
    /// </summary>
    static bool Run(string command)
    {
        string[] parts = command.Split(' ', 2);
        string arg = parts.Length > 1 ? parts[1].Trim() : string.Empty;
        switch (parts[0])
        {
            case "wait":
                int frames = (int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) * Host.FrameRate);
                for (int i = 0; i < frames && !Host.QuitRequested; i++)
                {
                    Host.Frame();
                }
                break;
            case "click":
                Click(arg);
                break;
            case "drag":
                float[] xy = arg.Split(' ').Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
                if (!Input.GetKey(KeyCode.Mouse0))
                {
                    // The finger goes down at the screen's centre, then moves to the point.
                    Host.SetPointer(new Vector2(Screen.width / 2, Screen.height / 2), false);
                    Host.SetKey(KeyCode.Mouse0, true);
                    Host.Frame();
                }
                Host.SetPointer(new Vector2(xy[0], xy[1]), false);
                Host.Frame();
                break;
            case "hunt":
                Hunt(float.Parse(arg, CultureInfo.InvariantCulture));
                break;
            case "release":
                Host.SetKey(KeyCode.Mouse0, false);
                Host.Frame();
                break;
            case "key":
                KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), arg);
                Host.SetKey(key, true);
                Host.Frame();
                Host.SetKey(key, false);
                Host.Frame();
                break;
            case "type":
                Type(arg);
                break;
            case "open":
                // Opens a panel by name as the game's code does; the win popup leads on to the next
                // level.
                AUIBase panel = UIManager.Instance.GetUI(arg, true);
                if (panel is UI_Win win)
                {
                    win.Init(GameMain.Instance.NextLevel);
                }
                Host.Frame();
                break;
            case "show":
                Show(arg);
                break;
            case "inspect":
                Inspect(arg);
                break;
            case "pause":
                Host.SendToAll("OnApplicationPause", true);
                break;
            case "resume":
                Host.SendToAll("OnApplicationPause", false);
                Host.Frame();
                break;
            case "sleep":
                System.Threading.Thread.Sleep((int)(float.Parse(arg, CultureInfo.InvariantCulture) * 1000));
                break;
            case "quit":
                return false;
            default:
                Say("unknown command: " + command);
                break;
        }
        return true;
    }

    /// <summary>
    /// For the given seconds, steers as a player would by sight: away from a bigger ball that is
    /// close, else toward a smaller ball nearby, else toward food it can eat close by, else toward
    /// a smaller ball further off, else toward any food.
    /// </summary>
    static void Hunt(float seconds)
    {
        var center = new Vector2(Screen.width / 2, Screen.height / 2);
        if (!Input.GetKey(KeyCode.Mouse0))
        {
            Host.SetPointer(center, false);
            Host.SetKey(KeyCode.Mouse0, true);
            Host.Frame();
        }
        var foods = (Food[])UnityEngine.Object.FindObjectsOfType(typeof(Food));
        for (int i = 0; i < seconds * Host.FrameRate && !Host.QuitRequested; i++)
        {
            Ball player = GameMain.Instance.Player;
            if (player != null)
            {
                Vector3 at = player.transform.position;
                var others = GameMain.Instance.allBall.Where(b => b != null && b != player && b.Alive).OrderBy(b => (b.transform.position - at).magnitude).ToList();
                Ball threat = others.FirstOrDefault(b => b.Radius >= player.Radius && (b.transform.position - at).magnitude < 20 + b.Radius);
                Ball prey = others.FirstOrDefault(b => b.Radius < player.Radius && (b.transform.position - at).magnitude < 40);
                Food food = foods.Where(f => f != null && f.gameObject.activeInHierarchy && !f.used && f.Radius < player.Radius)
                    .OrderBy(f => (f.transform.position - at).magnitude).FirstOrDefault();
                Ball far = others.FirstOrDefault(b => b.Radius < player.Radius);
                Vector3 toward = threat != null ? at - threat.transform.position
                    : prey != null ? prey.transform.position - at
                    : food != null && (far == null || (food.transform.position - at).magnitude < 30 && others.Any(b => b.Radius >= player.Radius)) ? food.transform.position - at
                    : far != null ? far.transform.position - at : Vector3.zero;
                Host.SetPointer(center + new Vector2(toward.x, toward.z).normalized * 270, false);
            }
            Host.Frame();
        }
    }

    /// <summary>
    /// The object at a path from a root of the scene, active or not.
    /// </summary>
    static GameObject Find(string path)
    {
        string[] names = path.Trim('/').Split('/', 2);
        GameObject root = Scene.Roots.FirstOrDefault(r => r != null && r.name == names[0]);
        if (root == null)
        {
            return null;
        }
        Transform found = names.Length == 1 ? root.transform : root.transform.Find(names[1]);
        return found == null ? null : found.gameObject;
    }

    static string PathOf(Transform t)
    {
        return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
    }

    /// <summary>
    /// Presses the button as the event system does: the pointer is over the UI during the frame.
    /// </summary>
    static void Click(string path)
    {
        GameObject go = Find(path);
        Button button = go == null ? null : go.GetComponent<Button>();
        if (button == null)
        {
            Say("no button at " + path);
            return;
        }
        if (!go.activeInHierarchy)
        {
            Say(path + " is inactive");
            return;
        }
        if (!button.interactable)
        {
            Say(path + " is not interactable");
            return;
        }
        Host.SetPointer(Input.mousePosition, true);
        button.onClick.Invoke();
        Host.Frame();
        Host.SetPointer(Input.mousePosition, false);
    }

    /// <summary>
    /// Types the text into the input field and leaves it.
    /// </summary>
    static void Type(string arg)
    {
        string[] parts = arg.Split(' ', 2);
        GameObject go = Find(parts[0]);
        InputField field = go == null ? null : go.GetComponent<InputField>();
        if (field == null || !go.activeInHierarchy)
        {
            Say("no active input field at " + parts[0]);
            return;
        }
        string text = parts.Length > 1 ? parts[1] : string.Empty;
        field.text = text;
        field.onEndEdit.Invoke(text);
        Host.Frame();
    }

    /// <summary>
    /// Prints what the scene holds at the path: whether it is active, where it is, and the state of
    /// the components a player would see.
    /// </summary>
    static void Inspect(string path)
    {
        GameObject go = Find(path);
        if (go == null)
        {
            Say("nothing at " + path);
            return;
        }
        var parts = new System.Collections.Generic.List<string> { "active=" + go.activeInHierarchy, "pos=" + go.transform.localPosition, "scale=" + go.transform.localScale };
        Image image = go.GetComponent<Image>();
        if (image != null)
        {
            parts.Add("sprite=" + (image.sprite == null ? "none" : image.sprite.name));
            parts.Add("fill=" + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
        }
        CanvasGroup group = go.GetComponent<CanvasGroup>();
        if (group != null)
        {
            parts.Add("alpha=" + group.alpha.ToString("0.00", CultureInfo.InvariantCulture));
        }
        MeshFilter filter = go.GetComponentInChildren<MeshFilter>();
        if (filter != null && filter.sharedMesh != null)
        {
            parts.Add("mesh=" + filter.sharedMesh.name);
        }
        cakeslice.Outline outline = go.GetComponentInChildren<cakeslice.Outline>();
        if (outline != null)
        {
            parts.Add("outline=" + outline.enabled);
        }
        InputField field = go.GetComponent<InputField>();
        if (field != null)
        {
            parts.Add("text=" + field.text);
        }
        var children = go.transform.Cast<Transform>().Where(c => c.gameObject.activeSelf).Select(c => c.name + "@" + c.position);
        parts.Add("children=[" + string.Join(" ", children) + "]");
        Say(path + ": " + string.Join(" ", parts));
    }

    static void Show(string path)
    {
        GameObject go = Find(path);
        if (go == null || !go.activeInHierarchy)
        {
            Say("nothing active at " + path);
            return;
        }
        foreach (Text text in go.GetComponentsInChildren<Text>())
        {
            Say(PathOf(text.transform) + ": " + text.text.Replace("\n", "\\n"));
        }
    }
}
