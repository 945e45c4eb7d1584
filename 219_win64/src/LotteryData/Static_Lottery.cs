// The lottery-data library's shared state (its file is missing from the first commit; written from the
// callers, the two game ports): per game the next draw, the port's next draw, the day's draws and the next
// open time. Every game (and every number the ports cast from the host's games) has its key from the start,
// with no value, so callers test for null.
using System;
using System.Collections.Generic;
using System.Linq;
using LotteryData.Enums;
using LotteryData.Modes;

namespace LotteryData
{
    /// <summary>
    /// 各彩种的开奖数据
    /// </summary>
    public static class Static_Lottery
    {
        /// <summary>
        /// 下一期(来自开奖来源)
        /// </summary>
        public static Dictionary<GameType, NextInfo> GameNextInfo = EveryGame<NextInfo>();
        /// <summary>
        /// 下一期(来自游戏端口)
        /// </summary>
        public static Dictionary<GameType, NextInfo> PortNextOpen = EveryGame<NextInfo>();
        /// <summary>
        /// 当天的开奖
        /// </summary>
        public static Dictionary<GameType, History_Day> JSHistory = EveryGame<History_Day>();
        /// <summary>
        /// 下一期的开奖时间
        /// </summary>
        public static Dictionary<GameType, DateTime> NextOpenTime = EveryGame<DateTime>();

        static Dictionary<GameType, T> EveryGame<T>()
        {
            // The game ports cast the host's games (numbered below 1000) to GameType, so those numbers are keys too.
            return Enum.GetValues(typeof(GameType)).Cast<GameType>().Union(Enumerable.Range(0, 1000).Select(a => (GameType)a)).ToDictionary(a => a, a => default(T));
        }
    }
}
