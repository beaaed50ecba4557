/*
 * Provides a static instance, set by OnInit, that reports the current time as whole seconds since
 * the Unix epoch.
 */
using System;
using UnityEngine;

/// <summary>
/// 时间管理器，方便做时间校验
/// </summary>
public class AppTimeMgr
{
	public AppTimeMgr ()
	{
	}

    public static AppTimeMgr Inst {
        get {
            return _inst;
        }
    }

	public void OnInit ()
    {
        _inst = this;
    }

    public void OnRelease ()
	{
		_inst = null;
	}

	/// <summary>
	/// 获取当前系统的时间戳
	/// </summary>
	/// <returns></returns>
	public uint GetCurrentTimeStamp()
	{
		DateTime localTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));		//  此时获取的是本机的当地时间

		// Both operands are local times, so the difference counts seconds since the epoch. The
		// cast drops the fraction, so 90.7 becomes 90.
		uint sec = (uint)(DateTime.Now - localTime).TotalSeconds;

		return sec;
	}

    static AppTimeMgr _inst = null;
}
