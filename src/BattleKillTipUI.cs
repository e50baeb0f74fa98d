/*
 * Plays kill announcements one at a time from a queue. PlayKillMessage adds an entry and calls
 * PlayTip, which starts the oldest entry only when nothing is playing. PlayEffect shows the killer
 * and victim names in team colors, plays the animation and sound, and starts a 2-second countdown.
 * When Update finishes that countdown, it hides the panel and calls AnimaStop, which clears
 * isPlaying and starts the next entry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BattleKillTipUI : MonoBehaviour
{

    Text deather;
    Text killer;
    Text desc;
    Action callback;

    Animation anima;

    float duration;

    bool isDuration;

    List<KillRadioData> killTipsList; //击杀提示列表

    bool isPlaying;
    void Start()
    {
    }

    void Awake()
    {
        deather = transform.FindChild("deather").FindChild("name").GetComponent<Text>();
        killer = transform.FindChild("killer").FindChild("name").GetComponent<Text>();
        desc = transform.FindChild("jishabg").FindChild("desc").GetComponent<Text>();

        anima = GetComponent<Animation>();
        anima.Stop();
        
        // The panel starts hidden, so Update does not run until PlayEffect activates the object.
        this.gameObject.SetActive(false);

        killTipsList = new List<KillRadioData>();
    }

    void Update()
    {
        // The 2-second countdown runs from PlayEffect; Stop (an animation event) also sets
        // isDuration but does not restart it.
        if (isDuration)
        {
            duration -= Time.deltaTime;
            if (duration < 0)
            {
                duration = 0;
                isDuration = false;
                this.gameObject.SetActive(false);

                if (callback != null)
                {
                    callback();
                }
            }
        }
    }

    public void PlayKillMessage(KillRadioData data)
    {
        // A null entry is skipped, but the queue is still tried.
        if (data != null)
        {
            killTipsList.Add(data);
        }
        PlayTip();
    }

    public void PlayEffect(KillRadioData data, Action callback)
    {
        this.gameObject.SetActive(true);
        anima.Play();
        duration = 2;
        isDuration = true;
        this.callback = callback;
        killer.text = data.killer.userName;
       
        killer.color = GameDictionary.GetNoticeColorByTeam(data.killer.team);
        deather.text = data.deather.userName;
        deather.color = GameDictionary.GetNoticeColorByTeam(data.deather.team);
        desc.text = data.vo.desc;
        // Appending string.Empty turns a null sound URL into an empty string.
        SoundController.inst.PlayAudio(data.vo.soundUrl + string.Empty, null, 0, true);
    }

    public void Stop()
    {
        isDuration = true;
        anima.Stop();
    }

    void AnimaStop()
    {
        isPlaying = false;
        PlayTip();
    }

    void PlayTip()
    {

        if (killTipsList.Count > 0 && isPlaying == false)
        {
            // Once the game is over, queued announcements are dropped and none is shown.
            if (GameData.inst.isGameOver)
            {
                killTipsList.Clear();
                return;
            }
            KillRadioData data = killTipsList[0];
            killTipsList.RemoveAt(0);
            isPlaying = true;
            PlayEffect(data, AnimaStop);
        }
    }
}
