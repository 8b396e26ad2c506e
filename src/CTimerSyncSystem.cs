/*
 * Derives the offset between the local clock and the server clock from heartbeat replies, and
 * converts between Unix seconds and local DateTime. Every update compares the local date with the
 * date last seen and broadcasts OnCrossDay once per change.
 */
using System;
using UnityEngine;
using cs;

public class CTimerSyncSystem : CGameSystem
{
    public static CTimerSyncSystem instance;

    /// <summary>
    /// Positive means the local clock runs ahead: local 12:00:10 against server 12:00:00 gives 10,
    /// and GetCurrSrvTime subtracts it.
    /// </summary>
    int m_DeltaTimeSec = 0; //服务器校准后的时间差

    private string m_strToday = DateTime.Now.ToShortDateString();
    
    public override void SysInitial()
    {
        instance = this;
        szSysName = GetType().ToString();
        IsSysEnable = true;
        m_GameEventDispatcher.RegistEventListener((int) CS_CMD_TYPE.CS_CMD_HEARTBEAT, OnHeartBeat);
    }

    public override void SysUpdate()
    {
        CheckIsNextDay();
    }

    private HandleEventReturns OnHeartBeat(EventBase eventBase)
    {
        CSSvrPkgBody svrPkgBody = eventBase.eventValue as CSSvrPkgBody;

        int dwSvrTime = (int) svrPkgBody.stHeartbeat.dwSvrTime; //从1970年1月1日到现在的秒数
        // Zero or negative timestamps leave the previous offset in place.
        if (dwSvrTime > 0)
        {
            DateTime serverTime = GetDateTimeWithTimestamp(dwSvrTime.ToString());
            m_DeltaTimeSec = (int) DateTime.Now.Subtract(serverTime).TotalSeconds;
        }

        return HandleEventReturns.EVENT_CONTINUE;
    }

    public int GetDeltaSecond()
    {
        return m_DeltaTimeSec;
    }

    public DateTime GetCurrSrvTime()
    {
        return DateTime.Now.AddSeconds(-m_DeltaTimeSec);
    }

    public DateTime GetDateTimeWithTimestamp(string timeStamp)
    {
        DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        // Appending seven zeros turns seconds into 100-ns ticks: "5" becomes 50,000,000 ticks,
        // which is 5 seconds.
        long lTime = long.Parse(timeStamp + "0000000");
        TimeSpan toNow = new TimeSpan(lTime);
        return dtStart.Add(toNow);
    }

    public DateTime GetDateTimeWithTimestamp(long timeStamp)
    {
        return GetDateTimeWithTimestamp(timeStamp.ToString());
    }

    public int ConvertDateTimeInt(System.DateTime time)
    {
        System.DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        return (int) (time - startTime).TotalSeconds;
    }

    //跨天检测
    public void CheckIsNextDay()
    {
        DateTime previousDay = Convert.ToDateTime(m_strToday);
        DateTime currDay = Convert.ToDateTime(DateTime.Now.ToShortDateString());

        TimeSpan ts = currDay.Subtract(previousDay);
        // Uses the local date, not server time; the starting date is taken when the object is
        // created.
        if (ts.TotalDays >= 1)
        {
            Messenger.Broadcast("OnCrossDay");
            m_strToday = DateTime.Now.ToShortDateString();
        }      
    }
}
