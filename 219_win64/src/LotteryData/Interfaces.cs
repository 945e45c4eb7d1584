// The lottery-data library's interfaces (their file is missing from the first commit; written from the
// implementations beside it): a draw schedule, and a result source.
using System;
using System.Collections.Generic;
using LotteryData.Enums;
using LotteryData.Modes;

namespace LotteryData
{
    /// <summary>
    /// 开奖时刻表中的一期
    /// </summary>
    public interface IGameIndex
    {
        /// <summary>
        /// 本期开始时间
        /// </summary>
        DateTime BeginTime { get; }
        /// <summary>
        /// 设置的时间是否在本期之内
        /// </summary>
        bool Enable { get; }
        /// <summary>
        /// 本期结束时间
        /// </summary>
        DateTime EndTime { get; }
        /// <summary>
        /// 彩种编号
        /// </summary>
        int Id { get; }
        /// <summary>
        /// 期号
        /// </summary>
        long Index { get; }
        /// <summary>
        /// 下一期
        /// </summary>
        IGameIndex NextGameIndex { get; }
        /// <summary>
        /// 上一期
        /// </summary>
        IGameIndex PreGameIndex { get; }
        /// <summary>
        /// 开奖结果
        /// </summary>
        GameResult Result { get; }
        /// <summary>
        /// 登记到彩种表
        /// </summary>
        void AddTo(int gameId, string gameName, TimeSpan beforTime, Dictionary<int, IGameIndex> target);
        /// <summary>
        /// 取某时刻所在的一期
        /// </summary>
        IGameIndex SetTime(DateTime dt);
    }

    /// <summary>
    /// 开奖来源(开奖网站)
    /// </summary>
    public interface IGetLottery
    {
        /// <summary>
        /// 网站地址
        /// </summary>
        string Host { get; set; }
        /// <summary>
        /// 网站名称
        /// </summary>
        string SiteName { get; }
        /// <summary>
        /// 来源的唯一标识
        /// </summary>
        string Guid { get; }
        /// <summary>
        /// 支持的彩种
        /// </summary>
        List<GameType> SupportGame { get; }
        /// <summary>
        /// 支持的方式
        /// </summary>
        List<SiteMode> SupportMode { get; }
        /// <summary>
        /// 最近开出的一期与下一期
        /// </summary>
        NextInfo GetNextInfo(GameType Game);
        /// <summary>
        /// 一个开奖日的全部开奖
        /// </summary>
        History_Day GetDayHistory(GameType Game, DateTime date);
    }
}
