/*
 * Root of the battle HUD. It exposes itself through the static inst set in Awake and finds its
 * labels and wifi icon. It adds the team score panel at runtime. Most calls pass game events on to
 * an optional sub-panel and do nothing when that panel is not assigned. It also runs the match
 * countdown through a TimeTick listener and polls the battery level every 60 seconds. On destroy
 * it stops the background sound and closes any open result windows.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;
using Google.Protobuf.Collections;

public class BattleUI : MonoBehaviour
{
    /// <summary>
    /// Holds the instance that ran Awake most recently; it is not cleared on destroy.
    /// </summary>
    static BattleUI _instance;
    Text netDelayLabel;
    Text countDownLabel;
    /// <summary>
    /// The countdown listener now registered, kept so clearEndTime can remove it before a new one
    /// is added.
    /// </summary>
    TimeTickData endTimeData;

    //设置窗口
    public GameObject gameSettingWindow;

    GameObject info;
    public Image battery;
    BattleTeamScoreUI teamScoreUI;

    public BattleMiniMapUI miniMapUI;
    public BattleKillTipUI killTipUI;
    public BattleGetSkillTipUI getSkillTipUI;
    public BattleReviveUI reviceUI;
    public BattleSkillUI skillUI;
    public BattleCommandCtrl battleCommandCtrl;

    //结算
    public GameRewardUI gameRewardUI;
    public Text killText;
    public Text deathText;
	Image wifiStatus;
	/// <summary>
	/// Needs at least three sprites: index 0 is used above 200, index 1 from just over 150 up to
	/// 200, and index 2 otherwise.
	/// </summary>
	public List<Sprite> wifis = new List<Sprite>();

    public static BattleUI inst { get { return _instance; } }

    void Awake()
    {
        _instance = this;

        Transform textobj = transform.FindChild("NetDelayLabel");
        netDelayLabel = textobj.GetComponent<Text>();
        netDelayLabel.text = string.Empty;

        textobj = transform.FindChild("CountDown");
        countDownLabel = textobj.GetChild(0).GetComponent<Text>();

		Transform teamscore = transform.Find("Teamscore");
		// The component is added here, so its own Awake runs now and looks for the "score" child
		// under Teamscore.
		teamScoreUI = teamscore.gameObject.AddComponent<BattleTeamScoreUI>();
		
		info = transform.Find("info").gameObject;
		wifiStatus = info.transform.Find("wifi").GetComponent<Image>();


        StartCoroutine("UpdateBattery");
    }

    void OnDestroy()
    {
        SoundController.inst.StopBgSound();

        CancelInvoke("UpdateBattery");
        // 关闭结算ui
        if (WindowManager.instance.HasWindowOpenById(EWindowID.TEAM_GAME_OVER_WINDOW))
        {
            WindowManager.instance.CloseWindow(EWindowID.TEAM_GAME_OVER_WINDOW);
        }
        if (WindowManager.instance.HasWindowOpenById(EWindowID.GAME_REWARD))
        {
            WindowManager.instance.CloseWindow(EWindowID.GAME_REWARD);
        }
    }

    /// <summary>
    /// endTime is read on the same seconds clock as TimeTick. Example: endTime 1000 and now 940
    /// give a 60-second countdown. If endTime has already passed, no listener is added and the
    /// label is left as it was.
    /// </summary>
    public void startEndTime(uint endTime)
    {
        clearEndTime();
        uint curSecond = (uint)TimeTick.inst.getCurrentSeconds();
        if (endTime > curSecond)
        {
            uint seconds = endTime - curSecond;
            endTimeData = new TimeTickData(seconds, updateEndTime, completeEndTime);
            TimeTick.inst.addListener(endTimeData);
        }
    }

    void updateEndTime(TimeTickData data)
    {
        if (countDownLabel)
        {
            // remainTime is in milliseconds and is truncated to whole seconds: 59500 shows as 59
            // seconds.
            countDownLabel.text = TimeFormat.getStringMinuteSecond((int)(data.remainTime * 0.001f));
        }
    }

    void completeEndTime(TimeTickData data)
    {
        countDownLabel.text = string.Empty;
    }

    public void PlayKillMessage(KillRadioData data)
    {
        CustomLogger.LogInfo("播放击杀信息");
        if (killTipUI)
        {
            killTipUI.PlayKillMessage(data);
        }
    }

    public void UpdateNetWorkDelay(string data)
    {
        if (netDelayLabel)
        {
            netDelayLabel.text = data;
        }
    }

	/// <summary>
	/// Example: 180 or 200 gives wifis[1], 201 gives wifis[0] and 100 gives wifis[2].
	/// </summary>
	public void UpdateWifi(double value) {
		Sprite target;
		if (value > 200) {target = wifis[0];}
		else if (value > 150 && value <= 200) {target = wifis[1];}
		else {target = wifis[2];}

		// The sprite is only assigned when it changes.
		if (wifiStatus.sprite != target) {wifiStatus.sprite = target;}
	}

    /// <summary>
    /// endTimeData is not set to null here, so a second call removes the same listener again.
    /// </summary>
    public void clearEndTime()
    {
        if (endTimeData != null)
        {
            TimeTick.inst.removeListener(endTimeData);
        }
    }

    IEnumerator UpdateBattery()
    {
        while (true)
        {
            // Unity reports -1 when the battery level is not available; the gauge then shows full.
            if (SystemInfo.batteryLevel == -1)
                battery.fillAmount = 1.0f;
            else if (battery.fillAmount != SystemInfo.batteryLevel)
                battery.fillAmount = SystemInfo.batteryLevel;
            // The loop runs until the coroutine is stopped or the object is destroyed.
            yield return new WaitForSeconds(60);
        }
    }

    public void UpdateTeamScore(RepeatedField<uint> teamScore)
    {
        teamScoreUI.UpdateTeamScore(teamScore);
    }

    public void UpdateSkillDesUI(string desc)
    {
        if (getSkillTipUI)
        {
            getSkillTipUI.UpdateDesc(desc);
        }
    }

    public void UpdateKillerName(string killerName = "")
    {
        if (reviceUI)
        {
            reviceUI.UpdateKillerName(killerName);
        }
    }

    public void CreateMiniPoint(BattlePlayer bp)
    {
        if (miniMapUI)
        {
            miniMapUI.CreateMiniPoint(bp);
        }
    }

    public void UpdateLevel(uint lv)
    {
        if (skillUI)
        {
            skillUI.UpdateLevel(lv);
        }
    }

    public void UpdateSkillLevelPoint(uint levelPoint)
    {
        if (skillUI)
        {
            skillUI.UpdateLevelPoint(levelPoint);
        }
    }

    public bool ShowSkillUI
    {
        // This property can only be set, and the value is dropped when skillUI is not assigned.
        set { if (skillUI)skillUI.IsShow = value; }
    }

    public void OpenSettingWindow()
    {
        gameSettingWindow.SetActive(true);
    }
    /// <summary>
    /// These two setters have no null check, so deathText and killText must be assigned.
    /// </summary>
    public void UpdateDeathNum(uint num)
    {
        deathText.text = num.ToString();
    }
    public void UpdateKillNum(uint num)
    {
        killText.text = num.ToString();
    }

    public void ShowGameRewardUI(object obj)
    {
        if (gameRewardUI)
        {
            gameRewardUI.Show(obj);
        }
    }

    public void UpdateCommandColor()
    {
        if(battleCommandCtrl)
        {
            battleCommandCtrl.SetColors();
        }
    }

    public void UpdateCommandTip(string tip,int index)
    {
        if(battleCommandCtrl)
        {
            battleCommandCtrl.UpdateTips(tip, index);
        }
    }
}
