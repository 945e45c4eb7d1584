/*
 * Maps a moment to the five-minute period containing it, on a daily schedule from 09:02 to 23:57.
 * Times outside that window move to the next 09:02 opening. The index is one running count rather
 * than a per-day number: a fixed base for the reference day, plus 179 for each elapsed day, plus
 * the periods elapsed today. SetTime fills the start, end and index in that order and returns the
 * instance. The neighbour properties build new instances from a time one period away.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace LotteryData
{
    public class Pk10GameIndex : IGameIndex
    {
        #region 属性与字段

        int _gid;
        DateTime _openedTime = DateTime.Parse("2016-11-11 09:07:00");//已经开盘的那一天，那一天有179期

        /// <summary>
        /// Matches the window: 09:02 to 23:57 is 895 minutes, which is 179 five-minute periods.
        /// </summary>
        const int _allday=179;
        const Int64 _openedIndex = 586033;//这一天索引的积累数

        TimeSpan _bt = TimeSpan.Parse("09:02:00");
        TimeSpan _et = TimeSpan.Parse("23:57:00");
        TimeSpan _span = TimeSpan.Parse("00:05:00");
        TimeSpan _beforTime = TimeSpan.Parse("00:00:00");

        DateTime _activeTime;
        DateTime _beginTime;
        DateTime _endTime;
        Int64 _index;

        private void getBeginTime()
        {
            if (_activeTime.TimeOfDay < _bt)
            {
                _beginTime = _activeTime.Date.Add(_bt).AddSeconds(1);
            }
            else if (_activeTime.TimeOfDay > _et)
            {
                _beginTime = _activeTime.Date.AddDays(1).Add(_bt).AddSeconds(1);
            }
            else
            {
                // Unlike the opening-time branches, this one adds no second, so starts sit exactly
                // on the grid. For example, 10:13 is 71 minutes past 09:02, the remainder is 1
                // minute, and the start is 10:12:00.
                _beginTime = _activeTime.Subtract(TimeSpan.FromMilliseconds(_activeTime.Subtract(_bt).TimeOfDay.TotalMilliseconds % _span.TotalMilliseconds));
            }
        }

        /// <summary>
        /// Only the date part of _openedTime is used, so whole days are counted. Example: a start
        /// of 2016-11-12 10:12:00 adds 179 for the day plus 14 periods, giving index 586226.
        /// </summary>
        private void getIndex()
        {
            //当日开盘数
            Double Day = (_beginTime.Date - _openedTime.Date).TotalDays * _allday;
            //已开
            Double Passed = Math.Floor(_beginTime.Subtract(_bt).TimeOfDay.TotalMilliseconds / _span.TotalMilliseconds);
            //总计
            _index = (Int64)(_openedIndex + Day + Passed);
        }
        #endregion

        #region IGameIndex Members_属性1

        public DateTime BeginTime
        {
            get { return _beginTime; }
        }

        public bool Enable
        {
            get { return _activeTime >= BeginTime && _activeTime <= EndTime; }
        }

        public DateTime EndTime
        {
            get { return _endTime; }
        }

        public int Id
        {
            get { return _gid; }
        }

        public long Index
        {
            get { return _index; }
        }

        public IGameIndex NextGameIndex
        {
            get
            {
                Pk10GameIndex nextInfo = new Pk10GameIndex();
                DateTime _bTime = BeginTime;

                if (_bTime.TimeOfDay >= _et.Subtract(_span) && _bTime.TimeOfDay < _bt)
                {
                    return nextInfo.SetTime(_bTime.Date.AddDays(1).Add(_bt).AddSeconds(1));
                }
                else
                {
                    // Adding a span and a second to 23:52:00 gives 23:57:01, which SetTime moves
                    // to 09:02:01 on the next day.
                    return nextInfo.SetTime(_bTime.Add(_span).AddSeconds(1));
                }
            }
        }

        public IGameIndex PreGameIndex
        {
            get
            {
                Pk10GameIndex preInfo = new Pk10GameIndex();
                DateTime _bTime = BeginTime;

                if (_bTime.TimeOfDay < _bt.Add(_span))
                {
                    // The first period of a day steps back to the previous day's 23:52:01, which
                    // SetTime snaps to 23:52:00.
                    return preInfo.SetTime(_bTime.Date.AddDays(-1).Add(_et).Subtract(_span).AddSeconds(1));
                }
                else
                {
                    return preInfo.SetTime(_bTime.Subtract(_span).AddSeconds(1));
                }
            }
        }

        public GameResult Result
        {
            get { return null; }
        }

        #endregion

        #region IGameIndex Members_方法

        public void AddTo(int gameId, string gameName, TimeSpan beforTime, Dictionary<int, IGameIndex> target)
        {
        }

        public IGameIndex SetTime(DateTime dt)
        {
            _activeTime = dt;
            getBeginTime();
            _endTime = _beginTime.Add(_span.Subtract(_beforTime));
            getIndex();
            return this;
        }
        #endregion

    }
}
