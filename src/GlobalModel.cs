/// <summary>
/// Holds shared string constants: paths to UI prefabs, each built from one root folder, plus the
/// names of the main UI base and its layers.
/// </summary>
public class GlobalModel
{
    public static readonly string PREFAB_ROOT_PATH = "UIPrefab";
    /// <summary>
    /// Initializers run in declaration order, so the root must stay above these paths. Moved below
    /// them, the root would still be null and give "/MainUIPrefab".
    /// </summary>
    public static readonly string MAINUI_PREFAB_PATH = PREFAB_ROOT_PATH + "/" + "MainUIPrefab";
    public static readonly string WINDOW_PREFAB_PATH = PREFAB_ROOT_PATH + "/" + "WindowNormalPrefab";
    public static readonly string ALERT_PREFAB_PATH = PREFAB_ROOT_PATH + "/" + "WindowAlertPrefab";
    public static readonly string PROMPT_PREFAB_PATH = PREFAB_ROOT_PATH + "/" + "WindowPromptPrefab";
    public static readonly string FULLVIEW_PREFAB_PATH = PREFAB_ROOT_PATH + "/" + "FullViewPrefab";
    /// <summary>
    /// These names stand alone and are not joined to the prefab root.
    /// </summary>
    public static readonly string MAINUI_BASE_PATH = "MainUI";
    public static readonly string BASE_LAYER = "BaseLayer";
    public static readonly string WINDOW_LAYER = "WindowLayer";
    public static readonly string ALERT_LAYER = "AlertLayer";
    public static readonly string PROMPT_LAYER = "PromptLayer";
    public static readonly string LOADING_LAYER = "LoadingLayer";
}
