/*
 * Maps a moment to its period on a schedule with two lengths. Periods are ten minutes from 09:50
 * to 22:00 and five minutes from 22:00 through midnight to 01:55, and times in the gap go to
 * 09:50:01. getBeginTime also sets _span to the chosen segment's length, so SetTime must run it
 * before computing the end and index, and the neighbour properties read that _span. Periods are
 * numbered under the date passed to SetTime: 001–023 after midnight, 024–096 by day and 097–120 at
 * night.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace LotteryData
{
    public class SscGameIndex : IGameIndex
    {
        #region 属性与字段
        int _gid = 0;
        TimeSpan _et = TimeSpan.Parse("01:55:00");
        TimeSpan _bt = TimeSpan.Parse("09:50:00");
        TimeSpan _tt = TimeSpan.Parse("22:00:00");
        TimeSpan _span = TimeSpan.Parse("00:10:00");
        TimeSpan _span5 = TimeSpan.Parse("00:05:00");
        TimeSpan _span10 = TimeSpan.Parse("00:10:00");
        TimeSpan _firstTime = TimeSpan.Parse("00:00:00");
        TimeSpan _beforTime = TimeSpan.Parse("00:00:00");

        DateTime _activeTime;
        DateTime _beginTime;
        DateTime _endTime;
        Int64 _index;

        private void getBeginTime()
        {
            if (_activeTime.TimeOfDay >= _et && _activeTime.TimeOfDay <= _bt)
            {
                _span = _span10;
                _beginTime = _activeTime.Date.AddSeconds(1) + _bt;
            }
            else if (_activeTime.TimeOfDay >= _tt || _activeTime.TimeOfDay <= _et)
            {
                _span = _span5;
                // Uses a five-minute grid anchored at 22:00. For example, 23:57 gives 23:55:01,
                // and 00:03 (offset 2h03m) gives 00:00:01.
                _beginTime = _activeTime.Subtract(TimeSpan.FromMilliseconds(_activeTime.Subtract(_tt).TimeOfDay.TotalMilliseconds % _span.TotalMilliseconds)).AddSeconds(1);
            }
            else
            {
                _span = _span10;
                _beginTime = _activeTime.Subtract(TimeSpan.FromMilliseconds(_activeTime.TimeOfDay.Subtract(_bt).TotalMilliseconds % _span.TotalMilliseconds)).AddSeconds(1);
            }
        }

        private void getIndex()
        {
            if (_beginTime.TimeOfDay < _bt)
            {
                // 00:00:01 is 001 and 01:50:01 is 023.
                _index = Int64.Parse(_activeTime.Date.ToString("yyyyMMdd")) * 1000 + (Int64)Math.Floor(_beginTime.TimeOfDay.TotalMilliseconds / _span.TotalMilliseconds) + 1;
            }
            else if (_beginTime.TimeOfDay >= _tt)
            {
                // 22:00:01 is 097 and 23:55:01 is 120, following the day's last period, 096 at
                // 21:50:01.
                _index = Int64.Parse(_activeTime.Date.ToString("yyyyMMdd")) * 1000 + (Int64)Math.Floor(_beginTime.Subtract(_tt).TimeOfDay.TotalMilliseconds / _span.TotalMilliseconds) + 97;
            }
            else
            {
                _index = Int64.Parse(_activeTime.Date.ToString("yyyyMMdd")) * 1000 + (Int64)Math.Floor(_beginTime.TimeOfDay.Subtract(_bt).TotalMilliseconds / _span.TotalMilliseconds) + 24;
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
                SscGameIndex preInfo = new SscGameIndex();

                if (_beginTime.TimeOfDay < _bt.Add(_span.Subtract(_beforTime)) && _beginTime.TimeOfDay > _bt)
                {
                    // The first day period's predecessor is 01:50:01, the last five-minute period.
                    // _span5 is used because _span is ten minutes here.
                    return preInfo.SetTime(_beginTime.Date.Add(_et).Subtract(_span5).AddSeconds(1));
                }
                else
                {
                    return preInfo.SetTime(_beginTime.Subtract(_span).AddSeconds(1));
                }
            }
        }

        public IGameIndex NextGameIndex
        {
            get
            {
                SscGameIndex nextInfo = new SscGameIndex();
                if (_beginTime.TimeOfDay < _et && _beginTime.TimeOfDay > _et.Subtract(_span))
                {
                    return nextInfo.SetTime(BeginTime.Date.Add(_bt).AddSeconds(1));
                }
                else
                {
                    // Crosses midnight on its own: 23:55:01 plus five minutes and a second is
                    // 00:00:02. SetTime snaps that to 00:00:01 and numbers it 001 under the new
                    // date.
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
            getBeginTime();
            // The end is one second before the next start, shortened by _beforTime. With zero lead
            // time, 09:50:01 ends at 10:00:00.
            _endTime = _beginTime.Add(_span.Subtract(_beforTime)).AddSeconds(-1);
            getIndex();
            return this;
        }

        public void AddTo(int gameId, string gameName, TimeSpan beforTime, Dictionary<int, IGameIndex> target)
        {
            if (gameName.IndexOf("时时彩")  >= 0)
            {
                // Dictionary.Add throws if gameId is already a key. The stored reference still
                // receives the id and lead time set below, but the lead time only affects later
                // SetTime calls.
                target.Add(gameId, this);
            }
            _gid = gameId;
            _beforTime = beforTime;
        }
        #endregion

    }
}
