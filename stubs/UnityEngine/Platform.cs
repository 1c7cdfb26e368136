// Stand-in for Unity's Time, Input, Screen, Application, SystemInfo, PlayerPrefs, Resources and
// Debug, written for this game. The game runs as in the editor's play mode; PlayerPrefs are kept in
// a file under persistentDataPath; TextAssets are read from the Resources folder shipped beside the
// build; the host (example/) drives frames and input through Host.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public static class Time
    {
        private static float timeScaleValue = 1;

        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static int frameCount { get; private set; }

        public static float timeScale
        {
            get { return timeScaleValue; }
            set { timeScaleValue = value; }
        }

        internal static void BeginFrame(float unscaledDelta)
        {
            frameCount++;
            deltaTime = unscaledDelta * timeScaleValue;
            time += deltaTime;
        }
    }

    public enum KeyCode
    {
        Space = 32,
        Delete = 127,
        R = 114,
        Escape = 27,
        Mouse0 = 323,
    }

    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4,
    }

    public struct Touch
    {
        public int fingerId;
        public TouchPhase phase;
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        private static HashSet<KeyCode> now = new HashSet<KeyCode>();
        private static HashSet<KeyCode> before = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; internal set; }

        public static int touchCount
        {
            // Always 0 in this stub, unlike Unity, which counts the fingers touching the screen,
            // so every GetTouch index is out of range.
            get { return 0; }
        }

        public static Touch GetTouch(int index)
        {
            throw new ArgumentException("Index out of bounds.");
        }

        internal static void SetHeld(KeyCode key, bool down)
        {
            if (down)
            {
                held.Add(key);
            }
            else
            {
                held.Remove(key);
            }
        }

        internal static void BeginFrame()
        {
            before = now;
            now = new HashSet<KeyCode>(held);
        }

        public static bool GetKey(KeyCode key)
        {
            return now.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return now.Contains(key) && !before.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return !now.Contains(key) && before.Contains(key);
        }

        public static bool GetMouseButton(int button)
        {
            // Only button 0 is mapped to a key here. Unity also reports the right (1) and middle
            // (2) buttons, which always read false in this stub.
            return button == 0 && GetKey(KeyCode.Mouse0);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && GetKeyDown(KeyCode.Mouse0);
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && GetKeyUp(KeyCode.Mouse0);
        }
    }

    public static class Screen
    {
        public static int width
        {
            // Fixed at 1080 by 1920 in this stub, whatever the window. Unity gives the current
            // screen or window size in pixels.
            get { return 1080; }
        }

        public static int height
        {
            get { return 1920; }
        }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxEditor = 16,
    }

    public enum SystemLanguage
    {
        Chinese = 6,
        English = 10,
        ChineseSimplified = 40,
        ChineseTraditional = 41,
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2,
    }

    public static class Application
    {
        private static string persistentPath;

        public static bool isEditor
        {
            // Always true here, and platform is always LinuxEditor, unlike Unity, which reports
            // where the game actually runs.
            get { return true; }
        }

        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.LinuxEditor; }
        }

        public static SystemLanguage systemLanguage
        {
            get
            {
                // Unity asks the operating system for its language. This stub reads LC_ALL, then
                // LANG, and gives ChineseSimplified for any value starting with zh, otherwise
                // English.
                string lang = Environment.GetEnvironmentVariable("LC_ALL");
                if (string.IsNullOrEmpty(lang))
                {
                    lang = Environment.GetEnvironmentVariable("LANG") ?? string.Empty;
                }
                return lang.StartsWith("zh") ? SystemLanguage.ChineseSimplified : SystemLanguage.English;
            }
        }

        public static NetworkReachability internetReachability
        {
            get { return NetworkReachability.ReachableViaLocalAreaNetwork; }
        }

        public static string persistentDataPath
        {
            get
            {
                if (persistentPath == null)
                {
                    persistentPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "BallGame");
                }
                Directory.CreateDirectory(persistentPath);
                return persistentPath;
            }
            internal set { persistentPath = value; }
        }

        public static string temporaryCachePath
        {
            get
            {
                string path = Path.Combine(persistentDataPath, "cache");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string version
        {
            // Fixed here, whereas Unity returns the version set in the project's player settings.
            get { return "1.0"; }
        }

        internal static bool quitRequested;

        public static void Quit()
        {
            // Unity ignores Quit in the editor and shuts the player down otherwise. This stub only
            // logs and raises a flag the host reads through Host.QuitRequested.
            Debug.Log("Application.Quit");
            quitRequested = true;
        }

        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL " + url);
        }
    }

    public static class SystemInfo
    {
        public static string deviceName
        {
            get { return Environment.MachineName; }
        }
    }

    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;

        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); }
        }

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                    {
                        foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
                        {
                            int tab = line.IndexOf('\t');
                            if (tab > 0)
                            {
                                values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
                            }
                        }
                    }
                }
                return values;
            }
        }

        private static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        private static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char c = s[++i];
                    sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
                }
                else
                {
                    sb.Append(s[i]);
                }
            }
            return sb.ToString();
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            // Unity keeps ints and strings apart, so a key set with SetString gives the default
            // here. This stub stores text for both, so a numeric string reads back as an int.
            return Values.TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value.ToString(CultureInfo.InvariantCulture);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out string v) ? v : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value ?? string.Empty;
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        public static void Save()
        {
            // Unity also writes preferences to disk when the application quits. In this stub they
            // reach the file only through Save or DeleteAll.
            File.WriteAllLines(FilePath, Values.Select(p => Escape(p.Key) + "\t" + Escape(p.Value)), new UTF8Encoding(false));
        }

        internal static void Reload()
        {
            values = null;
        }
    }

    public class TextAsset : Object
    {
        private readonly string m_Text;

        public TextAsset(string text)
        {
            m_Text = text;
        }

        public string text
        {
            get { return m_Text; }
        }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();
        internal static string folder = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        public static Object Load(string path, Type type)
        {
            if (registered.TryGetValue(path, out Object obj) && type.IsInstanceOfType(obj))
            {
                return obj;
            }
            if (type == typeof(TextAsset))
            {
                string file = Path.Combine(folder, path + ".txt");
                if (File.Exists(file))
                {
                    // Unity also loads text assets with other extensions, such as .json and
                    // .bytes. This stub looks only for a .txt file.
                    return new TextAsset(File.ReadAllText(file, Encoding.UTF8)) { name = Path.GetFileName(path) };
                }
            }
            if (type == typeof(Sprite))
            {
                // Any path yields a new empty Sprite here, whereas Unity returns null when no
                // sprite exists at that path.
                return new Sprite { name = path };
            }
            return null;
        }
    }

    public enum LogType
    {
        Error = 0,
    }

    public static class Debug
    {
        /// <summary>
        /// Where each log line goes; the console by default.
        /// </summary>
        internal static Action<string> output = line => Console.WriteLine(line);

        private static void Write(string prefix, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            output(prefix + text.Replace("\r", "").Replace("\n", "\\n"));
        }

        public static void Log(object message)
        {
            Write(string.Empty, message);
        }

        public static void LogWarning(object message)
        {
            Write("Warning: ", message);
        }

        public static void LogError(object message)
        {
            Write("Error: ", message);
        }

        public static void LogException(Exception exception)
        {
            string where = exception.StackTrace == null ? string.Empty : " at " + exception.StackTrace.Split('\n')[0].Trim();
            Write("Exception: ", exception.GetType().Name + ": " + exception.Message + where);
        }

        /// <summary>
        /// Draws nothing in this stub. Unity shows the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }
    }

    /// <summary>
    /// What the host program (example/) uses to play the engine's part: load the scene, register
    /// prefabs and resources, set input and run frames.
    /// </summary>
    public static class Host
    {
        public static int FrameRate = 30;

        public static bool QuitRequested
        {
            get { return Application.quitRequested; }
        }

        /// <summary>
        /// Chooses the folder PlayerPrefs and the caches live in; PlayerPrefs are read anew.
        /// </summary>
        public static void SetPersistentDataPath(string path)
        {
            Directory.CreateDirectory(path);
            Application.persistentDataPath = Path.GetFullPath(path);
            PlayerPrefs.Reload();
        }

        /// <summary>
        /// Activates the scene's root objects as a scene load does: all are marked active first,
        /// then each wakes.
        /// </summary>
        public static void LoadScene(params GameObject[] roots)
        {
            foreach (GameObject root in roots)
            {
                root.activeSelf_ = true;
            }
            foreach (GameObject root in roots)
            {
                if (root.activeInHierarchy)
                {
                    Engine.Wake(root);
                }
            }
        }

        /// <summary>
        /// Takes an object out of the scene and keeps it as a prefab asset.
        /// </summary>
        public static GameObject MakePrefab(GameObject go)
        {
            go.transform.AttachTo(null);
            Engine.Roots.Remove(go.transform);
            go.isAsset = true;
            return go;
        }

        public static void RegisterResource(string path, Object asset)
        {
            if (asset is GameObject go && !go.isAsset)
            {
                MakePrefab(go);
            }
            Resources.registered[path] = asset;
        }

        public static void Frame()
        {
            Engine.Frame(1f / FrameRate);
        }

        public static void SetKey(KeyCode key, bool held)
        {
            Input.SetHeld(key, held);
        }

        public static void SetPointer(Vector2 screenPosition, bool overUI)
        {
            Input.mousePosition = screenPosition;
            EventSystems.EventSystem.pointerOverUI = overUI;
        }

        public static void SendToAll(string message, params object[] args)
        {
            Engine.Broadcast(message, args.Length == 0 ? null : args);
        }
    }
}
