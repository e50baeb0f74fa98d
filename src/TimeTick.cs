/*
 * A lazily created singleton that keeps game time and drives countdown listeners. setServerTime or
 * setClientTime stores a base time in seconds together with the Time.time it was taken at, and
 * getCurrentTime returns that base in milliseconds plus the Time.time elapsed since, preferring
 * the server base once one is set. addListener stamps a TimeTickData with start, end and remaining
 * milliseconds, and one TimerManager interval of timerDelay ms runs onUpdate, which refreshes
 * every listener, calls its update or complete handler and drops finished ones, stopping the
 * interval when none remain.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TimeTick
{
    private static TimeTick _instance = null;
    /// <summary>
    /// Id of the running TimerManager interval, or 0 when none; TimerManager ids start at 1, so 0
    /// never names a live interval and running can test timerId &gt; 0.
    /// </summary>
    private uint timerId;
    private long clientTime;

    /** 服务器端时间 */
    private long _serverTime;

    private long lastTime;
    // Time.time when lastTime was taken, so getCurrentTime measures the elapsed time on one clock.
    private float lastTick;
    private uint timeErrorNum = 0;

    private DateTime time1970 = new DateTime(1970, 1, 1);

    public static uint DAY_SECONDS = 24 * 60 * 60;
    /// <summary>
    /// Tick period in milliseconds; a listener completes on the first tick that finds less than
    /// this much time remaining.
    /// </summary>
    private uint timerDelay = 1000;
    private List<TimeTickData> tickDataList = new List<TimeTickData>();

    public static TimeTick inst
    {
        get
        {
            if (_instance == null)
            {
                _instance = new TimeTick();
            }
            return _instance;
        }
    }

    public void addListener(TimeTickData data)
    {
        // duration is in seconds: a duration of 5 at current time 1,000,000 ms gives endTime
        // 1,005,000 and remainTime 5000. start then restarts the interval and runs onUpdate at
        // once, so every listener gets an immediate tick, and a duration of 0 completes right
        // here.
        data.startTime = getCurrentTime();
        data.endTime = data.startTime + data.duration * 1000;
        long remain = data.endTime - data.startTime;
        data.remainTime = remain > 0 ? remain : 0;
        tickDataList.Add(data);
        start();
    }

    public void removeListener(TimeTickData data)
    {
        tickDataList.Remove(data);
        if (tickDataList.Count == 0)
        {
            stop();
        }
        else
        {
            start();
        }
    }

    private void start()
    {
        stop();
        timerId = TimerManager.setInterval(onUpdate, timerDelay);
        //立即调用一次，以免出现最初TimerTickData.remainTime不准的情况
        onUpdate();
    }

    private void stop()
    {
        if (timerId > 0)
        {
            TimerManager.clearInterval(timerId);
            timerId = 0;
        }
    }

    public bool running
    {
        get { return timerId > 0; }
    }

    private void onUpdate()
    {
        long time = getCurrentTime();

        List<TimeTickData> removeDataList = new List<TimeTickData>();
        foreach (TimeTickData data in tickDataList)
        {
            data.updateCount++;
            long remain = data.endTime - time;
            data.remainTime = remain > 0 ? remain : 0;
            // Ticks come when TimerManager has counted 1000 ms of frame time, not on exact second
            // marks, so the last tick can find just under 1000 ms left and complete a listener up
            // to a second before endTime; updateCount is reset only where an updateHandler exists.
            if (data.remainTime >= timerDelay)
            {
                if (data.updateHandler != null)
                {
                    data.updateCount = 0;
                    data.updateHandler(data);
                }
            }
            else
            {
                if (data.completeHandler != null)
                {
                    data.completeHandler(data);
                }
                //这里不能调用removeListener，不能修改现有的List，否则会报异常
                removeDataList.Add(data);
            }
        }

        // Removal is deferred because tickDataList is being enumerated above. removeListener is not
        // used: its restart would rerun onUpdate on the entries still to be removed.
        if (removeDataList.Count > 0)
        {
            for (int i = 0; i < removeDataList.Count; i++)
            {
                tickDataList.Remove(removeDataList[i]);
            }
            if (tickDataList.Count == 0)
            {
                stop();
            }
        }
    }

    public void setClientTime()
    {
        long ret = (long)((DateTime.Now - time1970).TotalSeconds);
        clientTime = ret;
        lastTime = ret;
        lastTick = Time.time;
    }

    public long getClientTime()
    {
        return (long)((DateTime.Now - time1970).TotalMilliseconds);
    }

    /// <summary>
    /// 获取当前时间戳，单位为毫秒
    /// </summary>
    public long getCurrentTime()
    {
        // Time.time is seconds since startup, so the time passed is taken against lastTick, the
        // Time.time of the last setClientTime or setServerTime.
        long nowtime = (long)(Time.time * 1000);
        //流失时间
        long elapsed = nowtime - (long)(lastTick * 1000);
        long result;
        if (_serverTime > 0)
        {
            // After setServerTime(1000) at Time.time 5.0, a call at Time.time 7.5 gives 2500 +
            // 1,000,000 = 1,002,500 ms. Before either setter runs, both bases and lastTick are 0,
            // so the result is just Time.time in milliseconds.
            result = elapsed + _serverTime * 1000;
        }
        else
        {
            result = elapsed + clientTime * 1000;
        }
        return result;
    }

    /// <summary>
    /// 获取当前时间戳，单位为秒
    /// </summary>
    public long getCurrentSeconds()
    {
        // Unlike getCurrentTime, this measures elapsed time on the system clock from lastTime
        // rather than on Time.time, so the two can differ when those clocks advance at different
        // rates.
        long now = GetNowTimeStamp();
        long elapsed = now - lastTime;
        if (_serverTime > 0)
        {
            return (uint)elapsed + _serverTime;
        }
        else
        {
            return (uint)elapsed + clientTime;
        }
    }

    /** 设置服务器端时间 */
    public void setServerTime(uint sTime)
    {
        // Resets lastTime so elapsed time in getCurrentSeconds is measured from this call.
        this._serverTime = sTime;
        this.lastTime = GetNowTimeStamp();
        this.lastTick = Time.time;
    }

    /** 获取当前时间戳 秒 */
    private long GetNowTimeStamp()
    {
        return (long)((DateTime.Now - time1970).TotalSeconds);
    }

    public bool hasServerTime
    {
        get
        {
            return _serverTime > 0;
        }
    }

    /// <summary>
    /// 获得当前时间，天（20120603）
    /// </summary>
    public int currentDate
    {
        get
        {
            return 0;
        }
    }

    public uint currentWeek
    {
        get
        {
            return 0;
        }
    }

    /** 获取当前时间 分 */
    public uint currentMinute
    {
        get
        {
            return 0;
        }
    }

    /** 获取当前时间 秒 */
    public uint currentSecond
    {
        get
        {
            return 0;
        }
    }


    /** 获取当前时间 时 */
    public uint currentHours
    {
        get
        {
            return 0;
        }
    }

    /***获取当天的时刻* */
    public uint getClockTime()
    {
        // Converts milliseconds to seconds, adds a day and keeps the remainder, giving seconds
        // into the day: 90,061,000 ms gives 176461 % 86400 = 3661, which is 01:01:01.
        float cTime = (getCurrentTime() * 0.001f + DAY_SECONDS);
        float secondOfDay = cTime % DAY_SECONDS;
        uint result = Convert.ToUInt32(secondOfDay);
        return result;
    }

    public void clear()
    {
        // Drops all listeners without calling their complete handlers, then stops the interval.
        tickDataList.Clear();
        stop();
    }
}
