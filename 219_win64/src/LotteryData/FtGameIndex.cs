/*
 * Maps any moment to the five-minute period that contains it, on a schedule running from 13:04
 * past midnight to 04:04. SetTime snaps a time onto that grid, fills the period's start, end and
 * date-based number, and returns the same instance. PreGameIndex and NextGameIndex build new
 * instances by calling SetTime on a neighbouring time, and jump the closed gap between 04:04 and
 * 13:04 in either direction. Enable tells whether the time given to SetTime lies inside the
 * period.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace LotteryData
{
    public class FtGameIndex : IGameIndex
    {
        #region 属性与字段
        TimeSpan _bt = TimeSpan.Parse("13:04:00");
        TimeSpan _et = TimeSpan.Parse("04:04:00");
        TimeSpan _span = TimeSpan.Parse("00:05:00");
        TimeSpan _beforTime = TimeSpan.Parse("00:00:00");

        DateTime _activeTime;
        DateTime _beginTime;
        DateTime _endTime;
        Int64 _index;
        #endregion

        #region IGameIndex Members_属性1

        public int Id
        {
            get { return 0; }
        }

        public long Index
        {
            get { return _index; }
        }

        public IGameIndex PreGameIndex
        {
            get
            {
                FtGameIndex preInfo = new FtGameIndex();

                // Only the session's first period starts strictly between 13:04 and 13:09. Its
                // predecessor is the 03:59:01 period, the last one before the closed hours.
                if (_beginTime.TimeOfDay < _bt.Add(_span) && _beginTime.TimeOfDay > _bt)
                {
                    return preInfo.SetTime(_beginTime.Date.Add(_et).Subtract(_span).AddSeconds(1));
                }
                else
                    return preInfo.SetTime(_beginTime.Subtract(_span));
            }
        }

        public IGameIndex NextGameIndex
        {
            get
            {
                FtGameIndex nextInfo = new FtGameIndex();

                if (_beginTime.TimeOfDay < _et && _beginTime.TimeOfDay > _et.Subtract(_span))
                {
                    return nextInfo.SetTime(_beginTime.Date.Add(_bt).AddSeconds(1));
                }
                else
                    return nextInfo.SetTime(_beginTime.Add(_span));
            }
        }

        public bool Enable
        {
            get { return _activeTime >= _beginTime && _activeTime <= _endTime; }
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
            if (_activeTime.TimeOfDay > _et && _activeTime.TimeOfDay < _bt)
            {
                _beginTime = _activeTime.Date.Add(_bt).AddSeconds(1);
            }
            else
            {
                // Rounds down to the grid anchored at 13:04 and adds one second. Example: 13:12:30
                // is 8m30s past the anchor, and the remainder mod 5 minutes is 3m30s, so the start
                // is 13:09:01. At 02:00 the wrapped offset is 12h56m, the remainder is 1 minute,
                // and the start is 01:59:01.
                _beginTime = _activeTime.Subtract(TimeSpan.FromMilliseconds(_activeTime.Subtract(_bt).TimeOfDay.TotalMilliseconds % _span.TotalMilliseconds)).AddSeconds(1);
            }

            _endTime = _beginTime.Add(_span.Subtract(_beforTime));
            // Counts periods since 13:04, plus one, under the date of the session's opening day.
            // So 13:09:01 gives yyyyMMdd002, while 01:59:01 has offset 155 and is numbered 156
            // under the previous day.
            _index = (Int64)Math.Floor(_beginTime.Subtract(_bt).TimeOfDay.TotalMilliseconds / _span.TotalMilliseconds) + (_beginTime.TimeOfDay < _et ? Int64.Parse(_beginTime.AddDays(-1).Date.ToString("yyyyMMdd")) * 1000 : Int64.Parse(_beginTime.Date.ToString("yyyyMMdd")) * 1000) + 1;

            return this;
        }

        public void AddTo(int gameId, string gameName, TimeSpan beforTime, Dictionary<int, IGameIndex> target)
        {
        }
        #endregion
    }
}
