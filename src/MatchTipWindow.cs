/*
 * Shows the matchmaking wait panel with an elapsed-time counter and the current user's name and
 * head icon. Show restarts the counter from zero and refreshes the head, and Hide stops the
 * counter. Enabling or disabling the object sets GameData.inst.isMatch, so that flag follows the
 * panel's visibility. Closing the panel also asks the battle proxy to cancel matching.
 */
using Client.Game.Handler;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class MatchTipWindow : MonoBehaviour
{
    public Text timeLab;
    public GameObject go;
    public Transform container;

    public MainManager main;

    private int timeCount;

    private GameObject teamHead;
    List<TeamHead> heads = new List<TeamHead>();

    public void Awake()
    {
    }

    private void UpdateTeamHead()
    {
        // The head item is created once and reused on later Show calls, which only refresh its
        // name and icon.
        if (teamHead == null)
        {
            teamHead = Instantiate(go);
            teamHead.transform.SetParent(container);
            teamHead.transform.localPosition = Vector3.zero;
            teamHead.transform.localScale = Vector3.one;
        }

        var head = teamHead.GetComponent<TeamHead>();
        head.UpdateName(GameData.inst.CtxUser.UserName);
        head.UpdateHeadIcon(GameData.inst.CtxUser.HeadId);
    }

    void StartTime()
    {
        timeCount = 0;
        UpdateLab();
        // The first tick comes after one second because UpdateLab has already shown zero.
        InvokeRepeating("UpdateTime", 1.0f, 1.0f);
    }

    void StopTime()
    {
        CancelInvoke("UpdateTime");
    }

    void UpdateTime()
    {
        timeCount++;
        UpdateLab();
    }

    void UpdateLab()
    {
        timeLab.text = TimeFormat.getStringMinuteSecond(timeCount);
    }

    public void Hide()
    {
        StopTime();
        gameObject.SetActive(false);
    }

    public void Show()
    {
        gameObject.SetActive(true);
        StopTime();
        StartTime();
        UpdateTeamHead();
    }

    public void ClickCloseButton()
    {
        CustomLogger.LogInfo("取消匹配");
        Hide();
        BattleProxy.inst.CanCelMatch();
    }

    private void OnEnable()
    {
        GameData.inst.isMatch = true;
    }

    private void OnDisable()
    {
        GameData.inst.isMatch = false;
    }
}
