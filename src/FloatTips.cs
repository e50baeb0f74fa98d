using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Floating tip. inst is the FloatTips of the scene, else one made as "FloatTips" under the
/// persistent prompt layer. A message is logged and shown in the child Text "tips" for 2 s.
/// </summary>
public class FloatTips : MonoBehaviour
{
    private static FloatTips _instance;
    private Text tips;

    public static FloatTips inst
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<FloatTips>();
            }
            if (_instance == null)
            {
                GameObject go = new GameObject("FloatTips");
                go.transform.SetParent(WindowManager.instance.transform.Find(GlobalModel.PROMPT_LAYER));
                _instance = go.AddComponent<FloatTips>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// success picks the colour: green for a confirmation, red for a refusal.
    /// </summary>
    public void ShowMessage(string message, bool success)
    {
        Debug.Log("FloatTips: " + message);
        if (tips == null)
        {
            GameObject go = new GameObject("tips");
            go.transform.SetParent(transform);
            tips = go.AddComponent<Text>();
        }
        tips.text = message;
        tips.color = success ? Color.green : Color.red;
        tips.gameObject.SetActive(true);
        CancelInvoke("Hide");
        Invoke("Hide", 2f);
    }

    /// <summary>
    /// Shows the errorcode text of the code, or the code itself when it has none.
    /// </summary>
    public void ShowErrorMessage(int errcode)
    {
        ErrorCodeVO vo = ErrorCodeManager.inst.getErrorCode(errcode);
        ShowMessage(vo != null ? vo.desc : errcode.ToString(), false);
    }

    void Hide()
    {
        tips.gameObject.SetActive(false);
    }
}
