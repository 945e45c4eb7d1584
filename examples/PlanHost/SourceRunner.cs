using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LotteryData;
using LotteryData.Enums;
using LotteryData.Modes;

namespace PlanHost
{
    /// <summary>
    /// The data program's part for a result source of 219_win64 (that program is not in the repository): create the
    /// source by its class name, set its Host, and for each game ask it for the next draw and for one day's draws.
    /// </summary>
    public static class SourceRunner
    {
        /// <summary>
        /// What a source gave for one game.
        /// </summary>
        public class Result
        {
            public GameType Game;
            public NextInfo Next;
            public History_Day Day;
        }

        /// <summary>
        /// A new source of that class from LotteryData.dll or win64.dll, with its Host set.
        /// </summary>
        public static IGetLottery Create(string className, string host)
        {
            Type type = new[] { typeof(IGetLottery).Assembly, typeof(win64.SourceSite.LV官网.LV).Assembly }
                .SelectMany(a => a.GetTypes()).FirstOrDefault(a => a.Name == className);
            if (type == null)
            {
                throw new ArgumentException("no result source named " + className);
            }
            IGetLottery source = (IGetLottery)Activator.CreateInstance(type);
            source.Host = host;
            return source;
        }

        /// <summary>
        /// Asks the source for the next draw and the draws of the day, for the games given (all it supports when none),
        /// and prints what came back; draws as in the draws files, with seconds.
        /// </summary>
        public static List<Result> Run(string className, string host, DateTime day, TextWriter output, params GameType[] games)
        {
            IGetLottery source = Create(className, host);
            output.WriteLine("source {0} ({1}, {2}), host {3}", className, source.SiteName, source.Guid, host);
            List<Result> results = new List<Result>();
            foreach (GameType game in games.Length > 0 ? games : source.SupportGame.ToArray())
            {
                Result result = new Result() { Game = game, Next = source.GetNextInfo(game), Day = source.GetDayHistory(game, day) };
                output.WriteLine("{0} next: Ok={1} {2}, issue {3} at {4:yyyy-MM-dd HH:mm:ss}; last {5}", game, result.Next.Ok, result.Next.Msg,
                    result.Next.GameIndex, result.Next.OpenTime, Format(result.Next.LastOpen));
                List<HistoryInfo> draws = result.Day.HistoryList ?? new List<HistoryInfo>();
                output.WriteLine("{0} day {1:yyyy-MM-dd}: Ok={2} {3}, {4} draws", game, day, result.Day.Ok, result.Day.Msg, draws.Count);
                draws.ForEach(a => output.WriteLine("  " + Format(a)));
                results.Add(result);
            }
            return results;
        }

        /// <summary>
        /// A draw as in the draws files, with seconds ("none" for no draw).
        /// </summary>
        internal static string Format(HistoryInfo draw)
        {
            return draw == null ? "none" : string.Format("{0} {1:yyyy-MM-dd HH:mm:ss} {2}", draw.GameIndex, draw.OpenTime, string.Join(",", draw.OpenNums ?? new List<int>()));
        }
    }
}
