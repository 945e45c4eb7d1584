// The lottery-data library's data types (their file is missing from the first commit; written from the
// callers: the result sources beside it and the two game ports).
using System;
using System.Collections.Generic;
using LotteryData.Enums;

namespace LotteryData.Modes
{
    /// <summary>
    /// 一期:彩种、期号、开奖时间
    /// </summary>
    public class BaseHistory
    {
        /// <summary>
        /// 彩种
        /// </summary>
        public GameType GameType { get; set; }
        /// <summary>
        /// 期号
        /// </summary>
        public string GameIndex { get; set; }
        /// <summary>
        /// 开奖时间
        /// </summary>
        public DateTime OpenTime { get; set; }
    }

    /// <summary>
    /// 一期的开奖结果
    /// </summary>
    public class HistoryInfo : BaseHistory
    {
        /// <summary>
        /// 开奖号码
        /// </summary>
        public List<int> OpenNums { get; set; }
    }

    /// <summary>
    /// 下一期:期号与开奖时间,以及最近开出的一期
    /// </summary>
    public class NextInfo : BaseHistory
    {
        /// <summary>
        /// 是否取到
        /// </summary>
        public bool Ok { get; set; }
        /// <summary>
        /// 说明(出错时的原因)
        /// </summary>
        public string Msg { get; set; }
        /// <summary>
        /// 来源
        /// </summary>
        public string SourceState { get; set; }
        /// <summary>
        /// 最近开出的一期
        /// </summary>
        public HistoryInfo LastOpen { get; set; }
        /// <summary>
        /// 漏掉的开奖
        /// </summary>
        public List<HistoryInfo> LostOpenNums { get; set; }
    }

    /// <summary>
    /// 一个开奖日的全部开奖
    /// </summary>
    public class History_Day
    {
        /// <summary>
        /// 是否取到
        /// </summary>
        public bool Ok { get; set; }
        /// <summary>
        /// 说明(出错时的原因)
        /// </summary>
        public string Msg { get; set; }
        /// <summary>
        /// 开奖日
        /// </summary>
        public DateTime DayTime { get; set; }
        /// <summary>
        /// 来源
        /// </summary>
        public string SourceSite { get; set; }
        /// <summary>
        /// 开奖(新建时为空表,游戏端口往里添)
        /// </summary>
        public List<HistoryInfo> HistoryList { get; set; } = new List<HistoryInfo>();
        /// <summary>
        /// 开奖时间精确到秒
        /// </summary>
        public bool UseSecond { get; set; }
    }
}
