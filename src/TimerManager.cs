/*
 * Frame-driven timers: setTimeout and setInterval store a TimerData under the lowest free id in
 * one static dictionary, and the Update of a TimerManager component advances each by
 * Time.deltaTime and fires its callback, so nothing fires unless such a component is active. Ended
 * timers are swept out on the following Update; clearTimeout removes an entry at once, while
 * clearInterval only marks it ended. The component also runs delayed actions as coroutines and
 * keeps a short text log of reported delays.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SimpleJson;

public class TimerData
{
    public uint id;
    public Action callback = null;
    public Action<JsonObject> paramCallback = null;
    public JsonObject param = null;

    public uint oneTime = 0;
    public uint intervalTime = 0;

    /// <summary>
    /// Milliseconds counted since the last firing; each frame adds deltaTime truncated to whole
    /// milliseconds, so a 16.7 ms frame adds 16.
    /// </summary>
    private uint passTime = 0;

    public bool isEnd = false;

    public void update(float deltaTime)
    {
        passTime += (uint)(deltaTime * 1000);
        // oneTime takes priority over intervalTime; with both at 0 the timer never fires or ends,
        // so setTimeout with time 0 never runs its callback.
        if (oneTime > 0 && passTime >= oneTime)
        {
            excuteCallback();
            passTime = 0;
            isEnd = true;
        }
        else if (intervalTime > 0 && passTime >= intervalTime)
        {
            excuteCallback();
            // Subtracting carries the overshoot forward, and a timer fires at most once per frame:
            // after a 2500 ms frame with a 1000 ms interval it fires once, keeps 1500 and fires
            // again next frame.
            passTime -= intervalTime;
        }
    }

    private void excuteCallback()
    {
        // callback takes precedence when both callbacks are set.
        if (callback != null)
        {
            callback();
        }
        else if (paramCallback != null)
        {
            paramCallback(param);
        }
    }

    public void clear()
    {
        callback = null;
        paramCallback = null;
        param = null;
    }
}

public class TimerManager : MonoBehaviour
{
    private static TimerManager _instance = null;

    private static Dictionary<uint, TimerData> timers = new Dictionary<uint, TimerData>();

    private float maxDealy = 0.0f;
    private bool isShow = false;
    private string logs;
    private int count = 0;

    /// <summary>
    /// 存储每次响应的时间
    /// </summary>
    private List<string> list = new List<string>();

    void Awake()
    {
        // inst stays null until a TimerManager has awoken, and the last one to wake replaces it;
        // the timer dictionary is static and shared by all.
        _instance = this;
    }

    public static TimerManager inst
    {
        get
        {
            return _instance;
        }
    }

    void Update()
    {
        if (timers.Keys.Count <= 0)
        {
            return;
        }

        float deltaTime = Time.deltaTime;

        List<uint> delIds = new List<uint>();

        // Iterating over a copy lets callbacks add or clear timers during the loop; a timer found
        // ended is recorded instead of updated, so it is removed the frame after it ends.
        List<TimerData> list = new List<TimerData>(timers.Values);

        foreach (TimerData data in list)
        {
            if (data.isEnd)
            {
                delIds.Add(data.id);
            }
            else
            {
                data.update(deltaTime);
            }
        }
        if (delIds.Count > 0)
        {
            for (int i = 0; i < delIds.Count; i++)
            {
                // An id cleared and taken again by a new timer this frame names a live timer, which stays.
                if (timers.ContainsKey(delIds[i]) && timers[delIds[i]].isEnd)
                {
                    clearTimeout(delIds[i]);
                }
            }
        }
    }

    void OnGUI()
    {
    }

    public static uint setTimeout(Action function, uint time)
    {
        TimerData data = new TimerData();
        data.callback = function;
        data.oneTime = time;
        data.id = createId();
        timers.Add(data.id, data);
        return data.id;
    }

    public static uint setTimeout(Action<JsonObject> function, JsonObject param, uint time)
    {
        TimerData data = new TimerData();
        data.paramCallback = function;
        data.param = param;
        data.oneTime = time;
        data.id = createId();
        timers.Add(data.id, data);
        return data.id;
    }

    public static void clearTimeout(uint id)
    {
        if (timers.ContainsKey(id))
        {
            TimerData data = timers[id];
            data.clear();
            data.isEnd = true;
            timers.Remove(id);
        }
    }

    public static uint setInterval(Action function, uint time)
    {
        TimerData data = new TimerData();
        data.callback = function;
        data.intervalTime = time;
        data.id = createId();
        timers.Add(data.id, data);
        return data.id;
    }

    public static uint setInterval(Action<JsonObject> function, uint time)
    {
        TimerData data = new TimerData();
        data.paramCallback = function;
        // param is never set here, so the callback receives null on every firing.
        data.intervalTime = time;
        data.id = createId();
        timers.Add(data.id, data);
        return data.id;
    }

    public static void clearInterval(uint id)
    {
        if (timers.ContainsKey(id))
        {
            TimerData data = timers[id];
            // Callbacks are dropped at once so the timer cannot fire again, but the entry and its
            // id stay taken until the next Update removes it.
            data.clear();
            data.isEnd = true;
        }
    }

    private static uint createId()
    {
        // Returns the smallest unused id from 1 upward, so removed ids are reused: with 1 and 3 in
        // use the next id is 2.
        uint id = 1;
        for (; timers.ContainsKey(id); id++) ;
        return id;
    }

    //创建一个协程
    IEnumerator DelayToInvokeDo(Action action, float delaySeconds)
    {
        yield return new WaitForSeconds(delaySeconds);
        action();
    }

    //使用该方法发起调用
    public void DelayToDo(Action action, float delaySeconds)
    {
        StartCoroutine(DelayToInvokeDo(action, delaySeconds));
    }

    internal void UpdateLog(float nowTime, float delayTime)
    {
        //容错，发送第一个数据时返回的值不准
        count++;
        if (count <= 3)
        {
            return;
        }
        //20条数据进行maxDealy计算
        if (list.Count > 20)
        {
            // Trimming happens before the add, so the list peaks at 21 entries; it also runs for
            // calls with a negative delay, which add nothing.
            list.RemoveAt(0);
        }
        // delayTime arrives in seconds and is logged in milliseconds; logs is rebuilt from the
        // whole list on each accepted call.
        delayTime *= 1000;
        if (delayTime >= 0)
        {
            string log = "收到的时间：" + nowTime + ",       延时的时间：" + delayTime + "\n";
            list.Add(log);
            if (delayTime > maxDealy)
            {
                maxDealy = delayTime;
            }
            logs = string.Empty;
            foreach (string item in list)
            {
                logs += item;
            }
        }
    }

    public void ClearTimeDelay()
    {
        maxDealy = 0;
        while (list.Count > 0)
        {
            list.RemoveAt(0);
        }
    }
}
