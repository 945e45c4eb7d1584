/*
 * Maps a moment to the ten-minute period containing it, on a schedule running from 09:53 past
 * midnight to 02:03. SetTime must call getBenginTime before computing the end and calling
 * getIndex, because both read _beginTime. Periods are numbered per calendar day as yyyyMMdd plus
 * two digits. The period starting 23:53 opens the next day as 01, the after-midnight periods
 * follow as 02 to 13, and the daytime ones continue from 14. PreGameIndex and NextGameIndex jump
 * the gap between 02:03 and 09:53.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace LotteryData
{
    public class NcGameIndex : IGameIndex
    {
        #region 属性与字段
        int _gid = 0;
        TimeSpan _bt = TimeSpan.Parse("09:53:00");
        TimeSpan _et = TimeSpan.Parse("02:03:00");
        TimeSpan _first = TimeSpan.Parse("00:03:00");
        TimeSpan _span = TimeSpan.Parse("00:10:00");
        TimeSpan _beforTime = TimeSpan.Parse("00:00:00");


        DateTime _activeTime;
        DateTime _beginTime;
        DateTime _endTime;
        Int64 _index;

        private void getBenginTime()
        {
            if (_activeTime.TimeOfDay > _et && _activeTime.TimeOfDay < _bt)
            {
                _beginTime = _activeTime.Date.Add(_bt).AddSeconds(1);
            }
            else
            {
                // Snaps back to the ten-minute grid anchored at 09:53 and adds a second. For
                // example, 10:07 gives 10:03:01, and 00:05 (wrapped offset 14h12m) gives 00:03:01.
                _beginTime = _activeTime.Subtract(TimeSpan.FromMilliseconds(_activeTime.Subtract(_bt).TimeOfDay.TotalMilliseconds % _span.TotalMilliseconds)).AddSeconds(1);
            }
        }

        private void getIndex()
        {
            // True only for the period starting 23:53:01, which is numbered 01 under the following
            // date.
            if (_beginTime > _beginTime.Date.AddDays(1).Add(_first).Subtract(_span))
            {
                _index = Int64.Parse(_beginTime.Date.AddDays(1).ToString("yyyyMMdd")) * 100 + 1;
            }
            else if (_beginTime.TimeOfDay <= _et)
            {
                // After-midnight periods count from 00:03, so 00:03:01 gives 02 and 01:53:01 gives
                // 13.
                _index = Int64.Parse(_beginTime.Date.ToString("yyyyMMdd")) * 100 + (Int64)Math.Floor(_beginTime.TimeOfDay.Subtract(_first).TotalMilliseconds / _span.TotalMilliseconds) + 2;
            }
            else
            {
                // Daytime periods count from 09:53 starting at 14, so 09:53:01 is 14 and 23:43:01
                // is 97.
                _index = (Int64)Math.Floor(_beginTime.Subtract(_bt).TimeOfDay.TotalMilliseconds / _span.TotalMilliseconds) + Int64.Parse(_beginTime.Date.ToString("yyyyMMdd")) * 100 + 14;
            }
        }
        #endregion

        #region IGameIndex Members_属性1

        public int Id
        {
            get { return _gid; }
        }

        public long Index
        {
            get { return _index; }
        }

        public IGameIndex PreGameIndex
        {
            get
            {
                NcGameIndex preInfo = new NcGameIndex();

                // The first day period, 09:53:01, steps back to 01:53:01 on the same date, which
                // getIndex numbers 13.
                if (_beginTime.TimeOfDay > _bt && _beginTime.TimeOfDay < _bt.Add(_span))
                {
                    return preInfo.SetTime(_beginTime.Date.Add(_et).Subtract(_span).AddSeconds(1));
                }
                else
                {
                    // Stepping back a span and forward one second lands inside the earlier period,
                    // and SetTime rounds that back to the period's start.
                    return preInfo.SetTime(_beginTime.Subtract(_span).AddSeconds(1));
                }
            }
        }

        public IGameIndex NextGameIndex
        {
            get
            {
                NcGameIndex nextInfo = new NcGameIndex();

                if (_beginTime.TimeOfDay > _et.Subtract(_span) && _beginTime.TimeOfDay < _et)
                {
                    return nextInfo.SetTime(_beginTime.Date.Add(_bt).AddSeconds(1));
                }
                else
                {
                    return nextInfo.SetTime(_beginTime.Add(_span).AddSeconds(1));
                }
            }
        }

        public bool Enable
        {
            get { return _activeTime >= BeginTime && _activeTime <= EndTime; }
        }

        public DateTime BeginTime
        {
            get { return _beginTime; }
        }

        public DateTime EndTime
        {
            get { return _endTime; }
        }

        public GameResult Result
        {
            get { return null; }
        }

        #endregion

        #region IGameIndex Members_方法

        public IGameIndex SetTime(DateTime dt)
        {
            _activeTime = dt;
            getBenginTime();
            _endTime = _beginTime.Add(_span.Subtract(_beforTime));
            getIndex();
            return this;
        }

        public void AddTo(int gameId, string gameName, TimeSpan beforTime, Dictionary<int, IGameIndex> target)
        {
        }
        #endregion

    }
}
