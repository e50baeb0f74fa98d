/*
 * Countdown state for one TimeTick listener: the caller supplies duration in seconds and the two
 * handlers, and TimeTick fills startTime, endTime and remainTime in milliseconds and counts
 * updateCount.
 */
using System;

public class TimeTickData
{
	public long startTime;
	public long endTime;
	public long remainTime;

	public uint duration;
	public uint delay;

	public Action<TimeTickData> updateHandler;
	public Action<TimeTickData> completeHandler;

	public uint updateCount;

	public TimeTickData(uint duration, Action<TimeTickData> updateHandler, Action<TimeTickData> completeHandler)
	{
		this.duration = duration;
		this.updateHandler = updateHandler;
		this.completeHandler = completeHandler;
	}
}
