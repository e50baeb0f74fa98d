/*
 * Static helpers that split second, millisecond or epoch-second counts into clock fields with
 * integer arithmetic and pass each field to NumberUtils.getCompletionNumber with a width of 2 or
 * 3. getStringHourMinuteSecond wraps its input to one day using TimeTick.DAY_SECONDS; the other
 * formatters read no shared state.
 */
using System;
using UnityEngine;

public class TimeFormat
{
    /// <summary>
    /// 返回NN:NN:NN
    /// </summary>
    public static string getStringHourMinuteSecond(long seconds)
    {
        // 计算时分秒
        long leave = seconds % TimeTick.DAY_SECONDS;
        // leave / 60 is already integer division, so Floor leaves it unchanged: 3725 seconds gives
        // minute 62 and second 5, then hour 1 and minute 2. Inputs of a full day or more wrap, so
        // 90000 formats like 3600.
        int minute = (int)Mathf.Floor(leave / 60);
        int second = (int)leave % 60;
        int hour = (int)Mathf.Floor(minute / 60);

        minute = minute - hour * 60;

        return NumberUtils.getCompletionNumber(hour, 2)
            + ":" + NumberUtils.getCompletionNumber(minute, 2)
            + ":" + NumberUtils.getCompletionNumber(second, 2);
    }

    /// <summary>
    /// 返回 00:00:000
    /// </summary>
    public static string getStringMinuteSecondMillisecond(long milliseconds)
    {
        // 计算时分秒
        long leave = milliseconds % 3600000;
        // Input is milliseconds wrapped to one hour, so 65123 gives 01:05:123.
        int minute = (int)Mathf.Floor(leave / (60 * 1000));    // 时间的分
        long mseconds = (long)Mathf.Floor(leave - minute * 60 * 1000);
        int second = (int)mseconds / 1000;                     // 时间的秒
        int millisecond = (int)leave - minute * 60 * 1000 - second * 1000;     // 时间的毫秒
 
        return NumberUtils.getCompletionNumber(minute, 2)
             + ":" + NumberUtils.getCompletionNumber(second, 2)
             + ":" + NumberUtils.getCompletionNumber(millisecond, 3);
    }

    /// <summary>
    /// 返回 2014/12/26 12:21:44
    /// </summary>
    public static string getStringDateTime(long time)
    {
        // Counts time as seconds after midnight of 1 January 1970 with no time zone conversion, so
        // 86400 gives 1970, month 1, day 2, hour 0; the year is not passed to getCompletionNumber.
        DateTime dt = new DateTime(1970, 1, 1);
        dt = dt.AddSeconds(time);
        string strYear = dt.Year + "";
        string strMonth = NumberUtils.getCompletionNumber(dt.Month, 2);
        string strDay = NumberUtils.getCompletionNumber(dt.Day, 2);
        string strMinute = NumberUtils.getCompletionNumber(dt.Minute, 2);
        string strSecond = NumberUtils.getCompletionNumber(dt.Second, 2);
        string strHour = NumberUtils.getCompletionNumber(dt.Hour, 2);
        return strYear + "/" + strMonth + "/" + strDay + " " + strHour + ":" + strMinute + ":" + strSecond;
    }

    /// <summary>
    /// 返回 20:12
    /// </summary>
    public static string getStringMinuteSecond(int time)
    {
        // Minutes are not wrapped at an hour: 125 gives minute 2 and second 5, while 3725 gives
        // minute 62.
        int minute = (int)Mathf.Floor(time / 60);    // 时间的分
        int second = time - minute * 60;                     // 时间的秒

        return NumberUtils.getCompletionNumber(minute, 2)
               + ":" + NumberUtils.getCompletionNumber(second, 2);
    }
}
