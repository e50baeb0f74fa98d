/*
 * Shows a timed tip banner that slides in, counts down once per second and then slides out before
 * closing. ShowMessage sets the remaining seconds, which default to three, and then restarts the
 * repeating countdown and fills the text. Each tick writes the remaining time, and once the count
 * is used up it starts the exit tween, whose completion calls Close. Any running tween is killed
 * before a new one starts, so a repeated ShowMessage or an early exit does not leave two tweens
 * moving the window.
 */
using Client.Game.Handler;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GlobalPrompt : BaseWindow
{
    private Text tips;
    /// <summary>
    /// 显示的时间
    /// </summary>
    private int duration;
    private Text durationLab;
    private Tweener tweener;

    private Transform bg;

    protected override void Awake()
    {
        windowPath = GlobalModel.PROMPT_PREFAB_PATH;
        parentPath = GlobalModel.PROMPT_LAYER;
        base.Awake();
        window.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        bg = window.transform.Find("bg");
        tips = this.bg.Find("tips").GetComponent<Text>();
        durationLab = this.bg.Find("durationLab").GetComponent<Text>();
        ResetTips();
        isMuch = true;
    }

    protected override void Start()
    {
        base.Start();
    }

    public override void Show()
    {
        base.Show();
        if (tweener != null)
        {
            tweener.Kill();
        }
        if (window)
        {
            Vector3 pos = new Vector3();
            CustomLogger.LogInfo("before" + pos);
            pos.y = -100;
            CustomLogger.LogInfo("after" + pos);
            window.transform.localPosition = pos;
            tweener = window.transform.DOMoveY(Screen.height * 0.5f, 0.5f);
        }
    }

    public override void Close()
    {
        base.Close();
    }

    private void ResetTips()
    {
        tips.text = string.Empty;
    }

    public void ShowMessage(string tip)
    {
        duration = 3;
        StartRepeatLeftTime(tip);
    }

    private void StartRepeatLeftTime(string tip)
    {
        // Cancelling first keeps a second call from adding a parallel countdown.
        CancelInvoke("RepeatLeftTime");
        Show();
        tips.text = tip;
        InvokeRepeating("RepeatLeftTime", 0.0f, 1.0f);
    }

    public void ShowMessage(string tip, int duration)
    {
        this.duration = duration;
        StartRepeatLeftTime(tip);
    }

    private void RepeatLeftTime()
    {
        this.durationLab.text = "剩余显示时间" + this.duration + "秒";
        // The check uses the value before decrementing. With duration 3, the ticks at 0, 1, 2 and
        // 3 seconds show 3, 2, 1 and 0, and the tick that shows 0 cancels the countdown and starts
        // closing.
        if (this.duration-- <= 0)
        {
            CancelInvoke("RepeatLeftTime");
            BeforeClose();
        }
    }

    public override void BeforeClose()
    {
        base.BeforeClose();
        if (tweener != null)
        {
            tweener.Kill();
        }
        tweener = window.transform.DOMoveY(Screen.height + 100, 0.5f);
        tweener.onComplete = () =>
        {
            Close();
        };
    }
}
