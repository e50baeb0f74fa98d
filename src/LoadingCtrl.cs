/*
 * Drives a loading screen. UpdateLoadingPercentage caches the value and shows it in a text label
 * and a slider, and Progress returns the cached value. Start shows one random tip.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Script.vo;

public class LoadingCtrl : MonoBehaviour
{
    public TextMesh txtProgress;
    public TextMesh txtTips;
    public Slider slider;

    /// <summary>
    /// 进度缓存..
    /// </summary>
    int progress = 0;

    public Dictionary<string, int> PreloadingAssets = new Dictionary<string, int>()
    {

    };

    void Start()
    {
        this.UpdateTipText();
    }

    /// <summary>
    /// Updates the loading percentage.
    /// </summary>
    /// <param name="displayProgress">Progress.</param>
    public void UpdateLoadingPercentage(int displayProgress)
    {
        progress = displayProgress;
        txtProgress.text = displayProgress + " %";
        // The value is a whole percent, so the slider's range must be 0 to 100 for the bar to
        // match the text.
        slider.value = displayProgress;
    }

    public int Progress()
    {
        return progress;
    }

    private void UpdateTipText()
    {
        // The tip label is optional; with no txtTips assigned, nothing is shown.
        if (txtTips)
        {
            LoadingTipVo tip = LoadingTipManager.inst.getVoRandom();
            if(tip != null)
            txtTips.text = LoadingTipManager.inst.getVoRandom().key;
            else
            txtTips.text = "提示：策划很懒没有配提示信息";
        }
    }
}
