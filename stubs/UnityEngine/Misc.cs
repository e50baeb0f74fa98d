// Stand-in for the Unity engine: Application, Debug, Time, Screen, Input, SystemInfo, PlayerPrefs, Resources, yield instructions, GUI, Android
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal System.Collections.IEnumerator m_Routine;
        internal object m_Wait;
        internal double m_ResumeAt;
        internal int m_Frame;
        internal bool m_Done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        internal float m_Progress;
        internal bool m_Done;
        public bool isDone { get { return m_Done; } }
        public float progress { get { return m_Progress; } }
        internal AsyncOperation() { }
    }

    public static class Time
    {
        public static float time { get { return (float)Engine.time; } }
        public static float deltaTime { get { return Engine.deltaTime; } }
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        public static void Log(object message) { Write(LogType.Log, message, ""); }
        public static void LogWarning(object message) { Write(LogType.Warning, message, ""); }
        public static void LogError(object message) { Write(LogType.Error, message, ""); }

        public static void LogException(Exception exception)
        {
            Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "");
        }

        static readonly object consoleLock = new object();

        // Printed on stdout, one line; logMessageReceived is raised on the main thread only, as Unity does.
        static void Write(LogType type, object message, string stackTrace)
        {
            string text = message == null ? "Null" : message.ToString();
            string prefix = type == LogType.Log ? "" : type == LogType.Warning ? "[Warning] " : type == LogType.Exception ? "[Exception] " : "[Error] ";
            string where = "";
            if (type == LogType.Exception && stackTrace.Length > 0)
                where = " (" + stackTrace.Split('\n')[0].Trim() + ")";
            lock (consoleLock) Console.WriteLine(prefix + text + where);
            if (Engine.mainThread == 0 || Engine.mainThread == Thread.CurrentThread.ManagedThreadId)
                Application.RaiseLog(text, stackTrace, type);
        }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public sealed class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            var handler = logMessageReceived;
            if (handler == null) return;
            try { handler(condition, stackTrace, type); }
            catch (Exception e) { Console.WriteLine("[Exception] in logMessageReceived: " + e.Message); }
        }

        internal static void Reset() { logMessageReceived = null; targetFrameRate = -1; }

        public static string persistentDataPath { get { return EngineHost.DataPath; } }
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// This is a fixed value here; Unity reports the device's actual connection.
        /// </summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            EngineHost.QuitRequested = true;
        }

        /// <summary>
        /// This only logs the address, while Unity opens it in the system browser.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }

        // An empty file under persistentDataPath.
        public static void CaptureScreenshot(string filename) { File.WriteAllBytes(Path.Combine(persistentDataPath, filename), new byte[0]); }
    }

    public sealed class Screen
    {
        /// <summary>
        /// Fixed at 1920 by 1080 here; Unity reports the actual screen or window size.
        /// </summary>
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public sealed class Input
    {
        /// <summary>
        /// No input ever arrives: both calls give false for any name, where Unity reads the device
        /// and throws for a button not set up in its input manager.
        /// </summary>
        public static bool GetButtonDown(string buttonName) { return false; }
        public static bool GetButtonUp(string buttonName) { return false; }
    }

    public enum DeviceType { Unknown, Handheld, Console, Desktop }

    public sealed class SystemInfo
    {
        static string idPath, id;

        // Generated once per data folder and kept in a file there.
        public static string deviceUniqueIdentifier
        {
            get
            {
                // Unity takes this identifier from the device; here it comes from a file in the
                // data folder, so a new data folder gives a new id.
                var file = Path.Combine(EngineHost.DataPath, "device-id.txt");
                if (file != idPath)
                {
                    idPath = file;
                    id = File.Exists(file) ? File.ReadAllText(file).Trim() : null;
                    if (string.IsNullOrEmpty(id))
                    {
                        id = Guid.NewGuid().ToString("N");
                        File.WriteAllText(file, id);
                    }
                }
                return id;
            }
        }

        /// <summary>
        /// These are fixed values here, not read from the machine as Unity does; batteryLevel is
        /// always full.
        /// </summary>
        public static string deviceModel { get { return "StandIn Phone"; } }
        public static DeviceType deviceType { get { return DeviceType.Handheld; } }
        public static string operatingSystem { get { return "Android OS 8.0.0 / API-26"; } }
        public static float batteryLevel { get { return 1f; } }
    }

    // Kept in DataPath/playerprefs.txt, one "kind key value" line each (escaped), written on every change.
    public sealed class PlayerPrefs
    {
        static Dictionary<string, object> prefs;
        static readonly object sync = new object();

        static string FilePath { get { return Path.Combine(EngineHost.DataPath, "playerprefs.txt"); } }

        internal static void Unload() { lock (sync) prefs = null; }

        static Dictionary<string, object> Prefs
        {
            get
            {
                if (prefs != null) return prefs;
                prefs = new Dictionary<string, object>();
                if (!File.Exists(FilePath)) return prefs;
                foreach (var line in File.ReadAllLines(FilePath))
                {
                    var parts = line.Split(' ');
                    if (parts.Length != 3) continue;
                    string key = Uri.UnescapeDataString(parts[1]), value = Uri.UnescapeDataString(parts[2]);
                    if (parts[0] == "i") prefs[key] = int.Parse(value, CultureInfo.InvariantCulture);
                    else prefs[key] = value;
                }
                return prefs;
            }
        }

        static void Set(string key, object value) { lock (sync) { Prefs[key] = value; Save(); } }

        static T Get<T>(string key, T defaultValue)
        {
            object v;
            lock (sync) return Prefs.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
        }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static int GetInt(string key) { return Get(key, 0); }
        public static string GetString(string key) { return Get(key, ""); }
        public static bool HasKey(string key) { lock (sync) return Prefs.ContainsKey(key); }

        // Called under the lock.
        static void Save()
        {
            var sb = new StringBuilder();
            foreach (var pair in Prefs)
            {
                string value = Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
                sb.Append(pair.Value is int ? "i" : "s").Append(' ').Append(Uri.EscapeDataString(pair.Key)).Append(' ').Append(Uri.EscapeDataString(value)).Append('\n');
            }
            File.WriteAllText(FilePath, sb.ToString());
        }
    }

    // Text files under EngineHost.ResourcesPath load as TextAsset; anything else is a blank placeholder asset.
    public sealed class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        static readonly string[] textExtensions = { ".txt", ".xml", ".bytes" };

        internal static void Reset() { loaded.Clear(); }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path, Type systemTypeInstance)
        {
            var key = path + "|" + systemTypeInstance.FullName;
            Object found;
            if (loaded.TryGetValue(key, out found) && found) return found;
            string name = Path.GetFileName(path);
            if (systemTypeInstance == typeof(Object) || systemTypeInstance == typeof(TextAsset))
                foreach (var ext in textExtensions)
                {
                    var file = Path.Combine(EngineHost.ResourcesPath, path + ext);
                    if (File.Exists(file)) return loaded[key] = new TextAsset(File.ReadAllBytes(file)) { name = name };
                }
            Object asset;
            if (systemTypeInstance == typeof(Object) || systemTypeInstance == typeof(GameObject) || typeof(Component).IsAssignableFrom(systemTypeInstance))
            {
                // one prefab per path, whichever type asks
                var gkey = path + "|" + typeof(GameObject).FullName;
                var prefab = loaded.TryGetValue(gkey, out found) && found ? (GameObject)found : null;
                if (prefab == null)
                {
                    // A path with no file still gives a placeholder GameObject here, and other
                    // types get a blank new instance, where Unity returns null for anything it
                    // cannot find under a Resources folder.
                    loaded[gkey] = prefab = new GameObject(name, true) { m_Placeholder = true };
                    Action<GameObject> build;
                    if (EngineHost.prefabs.TryGetValue(path, out build)) Engine.BuildAsset(prefab, build);
                }
                asset = systemTypeInstance == typeof(Object) || systemTypeInstance == typeof(GameObject) ? (Object)prefab : prefab.GetComponent(systemTypeInstance);
            }
            else if (systemTypeInstance.IsAbstract) return null;
            else asset = (Object)Activator.CreateInstance(systemTypeInstance, true);
            if ((object)asset == null) return null;
            if (!(asset is Component)) asset.name = name;
            return loaded[key] = asset;
        }
    }

    public sealed class GUISkin : Object { }

    // The GUI event OnGUI handles: the player calls OnGUI once a frame, for the repaint.
    public enum EventType { Repaint = 7 }

    public sealed class Event
    {
        static readonly Event m_Current = new Event();
        public static Event current { get { return m_Current; } }
        /// <summary>
        /// Every event reads as Repaint here; Unity also passes layout, input and other events to
        /// OnGUI.
        /// </summary>
        public EventType type { get { return EventType.Repaint; } }
    }

    public sealed class GUI
    {
        static Color m_Color = Color.white;
        public static Color color { get { return m_Color; } set { m_Color = value; } }
        public static int depth { get; set; }
        public static GUISkin skin { get; set; }
        /// <summary>
        /// These calls draw nothing here.
        /// </summary>
        public static void DrawTexture(Rect position, Texture image) { }
        public static void Label(Rect position, string text) { }
        public static void Box(Rect position, string text) { }
    }

    // The Android host: static fields are new objects, calls are logged.
    public class AndroidJavaObject : IDisposable
    {
        readonly string className;

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            // A static field of an object type gives a new object named after the field, and any
            // other type gives its default value, where Unity reads the Java field.
            if (typeof(AndroidJavaObject).IsAssignableFrom(typeof(FieldType)))
                return (FieldType)(object)new AndroidJavaObject(className + "." + fieldName);
            return default(FieldType);
        }

        public void Call(string methodName, params object[] args)
        {
            // Only logs the call; Unity invokes the Java method.
            Debug.Log("AndroidJavaObject " + className + "." + methodName + "(" + string.Join(", ", Array.ConvertAll(args ?? new object[0], a => Convert.ToString(a))) + ")");
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
