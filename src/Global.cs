/*
 * Sets up app-wide state as a singleton component. Awake records the instance, caps the frame
 * rate, hooks scene events and configures the Bugly agent. Start then loads the saved sound, music
 * and log-recording switches into static flags, picks the device name and begins buffering every
 * Unity log message. Each scene load fades a full-screen texture away in OnGUI, chooses background
 * audio and opens an analytics task named after the scene, which the matching unload closes. A
 * coroutine runs queued actions on the main thread one per frame, and SaveRecode appends buffered
 * log lines to a file that is deleted on every launch.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using TDM;

public class Global : MonoBehaviour
{
    public const string RECODE_LOG_KEY = "recodeLog";
    public const string SOUND_KEY = "sound";
    public const string MUSIC_KEY = "music";
    public const string DEVICE_NAME = "DeviceName";

    /// <summary>
    /// Only the switches stored as 0/1 ints are listed here; DEVICE_NAME holds a string and is read
    /// separately in Start.
    /// </summary>
    private List<string> keys = new List<string>()
    {
        RECODE_LOG_KEY,
        SOUND_KEY,
        MUSIC_KEY
    };

    /// <summary>
    /// These are static so any code can test the switches without the instance; they are written
    /// only through UpdateFuncByKey.
    /// </summary>
    public static bool isSound;
    public static bool isMusic;
    public static bool isRecode;

    public static string SCENE_LOGIN = "Login";
    public static string SCENE_MATCH = "Navigator";
    public static string SCENE_BATTLE = "Battle";
    public static string SCENE_STORE = "Store";
    public static string SCENE_NOVICE = "Novice";

    public static float step = 100f;
    public static float tweenValue = 300f;
    static List<string> mLines = new List<string>();
    /// <summary>
    /// HandleLog fills this with every log message, and entries leave it only when SaveRecode
    /// writes them out.
    /// </summary>
    static List<string> mWriteTxt = new List<string>();

    public string CurrentSceneName { get; set; }
    private static Global _instance;
    public static Global inst { get { return _instance; } }

    string outpath;
    private string deviceName;
    /// <summary>
    ///  进入游戏时需要进行全局初始化
    /// </summary>
    void Start()
    {
        // Set log priority.
        ITDataMaster.Instance.SetLogLevel(TLogPriority.Info);
        // Enable TDM report.
        ITDataMaster.Instance.EnableReport(true);

        // Missing prefs fall back to on for sound and music and off for log recording (see
        // GetPlayerPrefsValue). The music case calls SoundController.inst, so that instance must
        // already exist when this Start runs.
        foreach (string key in keys)
        {
            UpdateFuncByKey(key, GetPlayerPrefsValue(key));
        }

        // A name saved through DeviceName overrides the hardware identifier on every later launch.
        if(PlayerPrefs.HasKey(DEVICE_NAME))
        {
            deviceName = PlayerPrefs.GetString(DEVICE_NAME);
            CustomLogger.LogInfo("使用自定义设备号：" + deviceName);
        }
        else
        {
            deviceName = SystemInfo.deviceUniqueIdentifier;
        }

        CustomLogger.LogInfo("设备号：" + deviceName);

        outpath = Application.persistentDataPath + "/iooutLog.txt";
        
        // Clearing the file here means SaveRecode appends only this session's lines.
        if (System.IO.File.Exists((outpath)))
        {
            System.IO.File.Delete(outpath);//删除同名文件
        }

        // The handler is subscribed regardless of isRecode, so messages are buffered even when
        // recording is off.
        Application.logMessageReceived += HandleLog;
        StartCoroutine("AsyncExecute");
    }

    public string DeviceName
    {
        get
        {
            return deviceName;
        }
        // The setter saves the name at once so Start picks it up on the next launch;
        // DefaultDeviceName returns the hardware id without touching the saved value.
        set
        {
            deviceName = value;
            PlayerPrefs.SetString(DEVICE_NAME, value);
            CustomLogger.LogInfo("修改设备号：" + deviceName);
        }
    }

    public string DefaultDeviceName()
    {
        return SystemInfo.deviceUniqueIdentifier;
    }

    /// <summary>
    /// AsyncExecute drains this queue one action per frame, so queued work runs on the main thread.
    /// </summary>
    public Queue<UnityAction> AsyncOperations = new Queue<UnityAction>();

    void Awake()
    {
        // Setting the instance in Awake lets other objects' Start methods use inst; a second
        // Global would replace the first.
        _instance = this;

        Application.targetFrameRate = 45;

        SceneManager.sceneLoaded += AfterSceneLoaded;
        SceneManager.sceneUnloaded += AfterSceneUnloaded;

        BuglyAgent.ConfigDebugMode(true);
        BuglyAgent.InitWithAppId("YOUR_BUGLY_APP_ID");
        BuglyAgent.EnableExceptionHandler();
    }

    public void UpdateKey(string key, bool isOn)
    {
        // True is stored as 1 and false as 0, the same form GetPlayerPrefsValue reads back, and
        // the value is then applied at once.
        int on = (isOn == true) ? 1 : 0;
        PlayerPrefs.SetInt(key, (isOn == true) ? 1 : 0);
        UpdateFuncByKey(key, on);
    }

    private void UpdateFuncByKey(string key, int on)
    {
        // Keys outside the three constants fall through and change nothing. PlayMusic runs for
        // both on and off, after isMusic is set.
        switch (key)
        {
            case SOUND_KEY:
                isSound = (on == 1);
                break;
            case MUSIC_KEY:
                isMusic = (on == 1);
                SoundController.inst.PlayMusic();
                break;
            case RECODE_LOG_KEY:
                isRecode = (on == 1);
                CustomLogger.EnableConsolePrint = isRecode;
                break;
        }
    }

    private void HandleLog(string logString, string stackTrace, LogType type)
    {
        mWriteTxt.Add(logString);
    }

    void AfterSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        inst.CurrentSceneName = scene.name;

        // A direction of -1 lowers alpha on each repaint; with fadeSpeed 0.8 the overlay goes from
        // 1 to 0 in 1.25 seconds.
        inst.BeginFade(-1);

        if (scene.name == Global.SCENE_BATTLE)
        {
            SoundController.inst.PlayBattleBgSound();
        }
        else {
            SoundController.inst.PlayBgSound();
        }

        // The task name is, for example, "scene_Battle", and AfterSceneUnloaded ends the task with
        // the same name.
        ITDataMaster.Instance.TaskBegin("scene_" + scene.name);
    }

    void AfterSceneUnloaded(Scene scene)
    {
        ITDataMaster.Instance.TaskEnd("scene_" + scene.name, true, string.Empty);
    }

    public static UnityEngine.Object CustomInstantiate(UnityEngine.Object o)
    {
        // 返回实例化后的对象
        return UnityEngine.Object.Instantiate(o);
    }

    public static void CustomDestroy(UnityEngine.Object o)
    {
        UnityEngine.Object.Destroy(o);
    }

    public static void EnableAudioListener()
    {
        AudioListener listener = Camera.main.GetComponent<AudioListener>();
        if (listener)
        {
            listener.enabled = true;
        }
    }

    public static void DisableAudioListener()
    {
        AudioListener listener = Camera.main.GetComponent<AudioListener>();
        if (listener)
        {
            listener.enabled = false;
        }
    }

    public Texture2D fadeOutTexture;
    public float fadeSpeed = 0.8f;
    /// <summary>
    /// Lower GUI.depth values draw on top, so the fade covers other OnGUI output.
    /// </summary>
    private int drawDepth = -1000;
    public float alpha = 1;
    private int fadeDir = -1;

    private Color guiclr = new Color(0, 0, 0, 0);
    private Rect uipos = new Rect();

    void OnGUI()
    {
        // Clamped to 0..1, so alpha stops changing once it reaches either end. OnGUI runs for each
        // GUI event, several a frame, so alpha moves on the repaint alone.
        if (Event.current.type == EventType.Repaint)
        {
            alpha += fadeDir * fadeSpeed * Time.deltaTime;
            alpha = Mathf.Clamp01(alpha);
        }

        // The current GUI tint is kept, and only the fade alpha is swapped in.
        guiclr.r = GUI.color.r;
        guiclr.g = GUI.color.g;
        guiclr.b = GUI.color.b;
        guiclr.a = alpha;
        GUI.color = guiclr;
        GUI.depth = drawDepth;

        uipos.x = 0;
        uipos.y = 0;
        uipos.width = Screen.width;
        uipos.height = Screen.height;
        GUI.DrawTexture(uipos, fadeOutTexture);
    }

    /// <summary>
    /// A direction of -1 fades the overlay away and 1 brings it back; the value returned is
    /// fadeSpeed itself.
    /// </summary>
    public float BeginFade(int direction)
    {
        fadeDir = direction;
        return (fadeSpeed);
    }

    /// <summary>
    /// Async execute, send step callback to the main thread.
    /// </summary>
    /// <returns>The execute.</returns>
    IEnumerator AsyncExecute()
    {
        while (true)
        {
            if (AsyncOperations.Count != 0)
            {
                // At most one action runs per frame, and a null entry is dropped without running.
                UnityAction operation = AsyncOperations.Dequeue();

                if (operation != null)
                {
					operation();
                }
            }

            yield return null;
        }
    }

    public void SaveRecode()
    {
        if (mWriteTxt.Count > 0)
        {
            // The loop iterates a copy because it removes items from mWriteTxt. Remove takes the
            // first equal string, so duplicates are removed one per pass.
            string[] writeTxt = mWriteTxt.ToArray();
            foreach (string message in writeTxt)
            {
                // The file is reopened in append mode as UTF-8 for every message.
                using (System.IO.StreamWriter writer = new System.IO.StreamWriter(outpath, true, System.Text.Encoding.UTF8))
                {
                    writer.WriteLine(message);
                }
                mWriteTxt.Remove(message);
            }
            FloatTips.inst.ShowMessage("保存成功", true);
        }
    }

    public int GetPlayerPrefsValue(string key)
    {
        // The default is 1, except for RECODE_LOG_KEY, which defaults to 0; a stored value, such
        // as music saved as 0, overrides it.
        int value = 0;
        if (key != RECODE_LOG_KEY)
        {
            value = 1;
        }

        if (PlayerPrefs.HasKey(key))
        {
            value = PlayerPrefs.GetInt(key);
        }

        return value;
    }
}
