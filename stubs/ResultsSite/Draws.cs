// Part of the stand-in results site (see Program.cs): the draws of every game it serves, computed from the clock by
// the game's schedule, with numbers from a fixed seed, so that what a site calls "now" and its history always agree.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ResultsSite
{
    /// <summary>
    /// One draw: its lottery day, its place in that day (from 1), issue, open time and numbers.
    /// </summary>
    public class Draw
    {
        public string Game;
        public DateTime Day;
        public int Seq;
        public string Issue;
        public DateTime Time;
        public int[] Nums;

        /// <summary>
        /// The numbers as "1,2,3".
        /// </summary>
        public string Code
        {
            get { return string.Join(",", Nums); }
        }
    }

    /// <summary>
    /// A game's schedule: the draws of one lottery day, as runs of equal steps counted from the day's midnight
    /// (a run may go on past midnight into the next calendar day).
    /// </summary>
    public class Schedule
    {
        /// <summary>
        /// How the numbers are drawn: pk (1 to 10 in some order), ssc (5 digits), d3 (3 digits), klc (8 of 1 to 20),
        /// x5 (5 of 1 to 11), k3 (3 dice), tw (21 of 1 to 80).
        /// </summary>
        public string Kind;
        /// <summary>
        /// The issue: "date3" / "date4" = the lottery day as yyyyMMdd and the place in the day in 3 / 4 digits;
        /// "run" = one number running on from day to day; "slot3" / "slot4" = the day as yyyyMMdd and the draw's slot
        /// of the first run's step counted from midnight (numbers of a pause are skipped).
        /// </summary>
        public string Issue;
        public TimeSpan[] Starts;
        public int[] Steps;
        public int[] Counts;

        public int Count
        {
            get { return Counts.Sum(); }
        }
    }

    /// <summary>
    /// The draws of each game, by game name.
    /// </summary>
    public static class Draws
    {
        /// <summary>
        /// The first lottery day: no game has draws before it, and the running issues count from it.
        /// </summary>
        public static readonly DateTime Epoch = new DateTime(2020, 1, 1);
        /// <summary>
        /// How many seconds the site lags behind the clock (0: none); a lagging site plays a stale one.
        /// </summary>
        public static int Lag;

        const string Seed = "results-site";

        static readonly Dictionary<string, Schedule> Games = new Dictionary<string, Schedule>();

        static Draws()
        {
            Add("pk10Class", "pk", "run", "09:30", 1200, 44);
            Add("sscClass", "ssc", "date3", "00:30", 1200, 9, "07:30", 1200, 50);
            Add("ncClass", "klc", "date3", "00:30", 1200, 9, "07:30", 1200, 50);
            Add("klcClass", "klc", "date3", "09:20", 1200, 42);
            Add("gdfive", "x5", "date3", "09:20", 1200, 42);
            Add("xjssc", "ssc", "date3", "10:20", 1200, 48);
            Add("tjssc", "ssc", "date3", "09:20", 1200, 42);
            Add("jsk3", "k3", "date3", "09:40", 1200, 41);
            Add("gxk3", "k3", "date3", "10:00", 1200, 40);
            Add("xyft", "pk", "date3", "13:09", 300, 180);
            Add("tycxyft", "pk", "date3", "13:09", 300, 180);
            Add("sgft", "pk", "date3", "00:05", 300, 288);
            Add("sgssc", "ssc", "date3", "00:05", 300, 288);
            Add("comxyft", "pk", "date3", "09:05", 300, 228);
            Add("comxyftm3", "pk", "date3", "09:03", 180, 380);
            Add("comxysscm3", "ssc", "date3", "08:03", 180, 320);
            Add("epspk", "pk", "date3", "12:02", 120, 480, "1.09:02", 120, 90);
            Add("epspk300", "pk", "date3", "12:05", 300, 192, "1.09:05", 300, 36);
            Add("lvpk10", "pk", "date3", "08:03", 180, 400);
            Add("lvdc5", "ssc", "date3", "08:03", 180, 400);
            Add("taiwanbg", "tw", "run", "07:05", 300, 203);
            foreach (string game in new[] { "jssc", "jsft", "tycjssc", "tycjsft" })
            {
                Add(game, "pk", "run", "00:00:30", 75, 1152);
            }
            foreach (string game in new[] { "jscq", "tycjscq" })
            {
                Add(game, "ssc", "run", "00:00:30", 75, 1152);
            }
            Add("aozxy10", "pk", "run", "00:02", 300, 288);
            Add("tycaozxy10", "pk", "run", "00:02", 300, 288);
            Add("aozxy5", "ssc", "run", "00:02", 300, 288);
            Add("tycaozxy5", "ssc", "run", "00:02", 300, 288);
            // These count their day from 05:00.
            Add("viphappypk", "pk", "date4", "05:00", 180, 480);
            Add("viphappyssc", "ssc", "date4", "05:00", 180, 480);
            Add("viphappyjssc", "pk", "date4", "05:00", 75, 1152);
            Add("viphappyjscq", "ssc", "date4", "05:00", 75, 1152);
            Add("vipxyftII", "pk", "date4", "05:00", 300, 288);
            Add("klpk", "pk", "run", "09:04:30", 120, 569);
            Add("newwsklssc", "ssc", "date3", "09:02", 120, 570);
            Add("newwshjpk", "pk", "run", "07:13", 180, 397);
            Add("newwshjssc", "ssc", "run", "07:18", 180, 395);
            // These begin their day's issues at midnight and pause in the early morning.
            Add("dmpk", "pk", "date3", "00:01:30", 180, 81, "07:04:30", 180, 339);
            Add("dmssc", "ssc", "date3", "00:03", 180, 80, "09:03", 180, 300);
            Add("dmjssc", "pk", "date4", "00:01:15", 75, 144, "07:31:15", 75, 791);
            Add("dmjscq", "ssc", "date4", "00:01:15", 75, 144, "09:31:15", 75, 695);
            foreach (string game in new[] { "hqjssc", "hqjscq", "hqklc" })
            {
                Add(game, game == "hqjssc" ? "pk" : game == "hqjscq" ? "ssc" : "klc", "slot3", "00:03", 180, 80, "09:03", 180, 300);
            }
            Add("hqft", "pk", "slot3", "00:05", 300, 48, "09:05", 300, 180);
            Add("hqjsscsd", "pk", "slot4", "00:01:15", 75, 193, "09:02:30", 75, 718);
            Add("hqklcsd", "klc", "slot4", "00:01:15", 75, 193, "09:02:30", 75, 718);
            Add("hqjscqsd", "ssc", "slot4", "00:01:15", 75, 192, "09:01:15", 75, 719);
            // The super pick 5 day runs from noon into the next morning.
            Add("superk5", "ssc", "date3", "12:01:50", 120, 480, "1.09:01:50", 120, 90);
            Add("happypk", "pk", "date3", "09:03", 180, 380);
            Add("happyssc", "ssc", "date3", "09:05", 180, 380);
            Add("happync", "klc", "date3", "09:03", 180, 380);
            Add("ethAirship", "pk", "date4", "00:00:00", 300, 288);
            Add("ethF1", "pk", "date4", "00:00:10", 120, 720);
            Add("ethLottery", "ssc", "date4", "00:00:20", 300, 288);
            Add("ethLucky5", "ssc", "date4", "00:00:30", 120, 720);
            Add("eth3L", "d3", "date4", "00:00:40", 120, 720);
            Add("eth3D", "d3", "date4", "00:00:50", 60, 1440);
            Add("eospk", "pk", "date3", "00:01", 300, 288);
            Add("eosssc", "ssc", "date3", "00:00", 300, 288);
            Add("eosxyft", "pk", "date3", "00:03", 300, 288);
            Add("eosfive", "x5", "date3", "00:04", 300, 288);
            Add("hlpk", "pk", "date3", "06:00", 300, 276);
            Add("hlssc", "ssc", "date3", "06:00", 300, 276);
            Add("hljssc", "pk", "date4", "06:01:15", 75, 1104);
            Add("hljscq", "ssc", "date4", "06:01:15", 75, 1104);
        }

        /// <summary>
        /// runs: start ("HH:mm[:ss]", "1.HH:mm" for the next day), step in seconds, count; repeated.
        /// </summary>
        static void Add(string game, string kind, string issue, params object[] runs)
        {
            int n = runs.Length / 3;
            Games[game] = new Schedule()
            {
                Kind = kind,
                Issue = issue,
                Starts = Enumerable.Range(0, n).Select(i => TimeSpan.Parse((string)runs[i * 3])).ToArray(),
                Steps = Enumerable.Range(0, n).Select(i => (int)runs[i * 3 + 1]).ToArray(),
                Counts = Enumerable.Range(0, n).Select(i => (int)runs[i * 3 + 2]).ToArray()
            };
        }

        /// <summary>
        /// The site's clock.
        /// </summary>
        public static DateTime Now
        {
            get { return DateTime.Now.AddSeconds(-Lag); }
        }

        /// <summary>
        /// All draws of a lottery day by the schedule, opened or not.
        /// </summary>
        public static List<Draw> Day(string game, DateTime day)
        {
            Schedule schedule = Games[game];
            List<Draw> draws = new List<Draw>();
            day = day.Date;
            if (day < Epoch)
            {
                return draws;
            }
            for (int r = 0; r < schedule.Starts.Length; r++)
            {
                for (int i = 0; i < schedule.Counts[r]; i++)
                {
                    int seq = draws.Count + 1;
                    DateTime time = day.Add(schedule.Starts[r]).AddSeconds((double)schedule.Steps[r] * i);
                    int number = schedule.Issue.StartsWith("slot") ? (int)((time - day).TotalSeconds / schedule.Steps[0]) : seq;
                    string issue = schedule.Issue == "run" ? (10000000L + (long)(day - Epoch).TotalDays * schedule.Count + seq).ToString()
                        : day.ToString("yyyyMMdd") + number.ToString(schedule.Issue.EndsWith("4") ? "0000" : "000");
                    draws.Add(new Draw()
                    {
                        Game = game,
                        Day = day,
                        Seq = seq,
                        Issue = issue,
                        Time = time,
                        Nums = Numbers(schedule.Kind, game + "|" + issue)
                    });
                }
            }
            return draws;
        }

        /// <summary>
        /// The opened draws of a lottery day.
        /// </summary>
        public static List<Draw> Opened(string game, DateTime day)
        {
            DateTime now = Now;
            return Day(game, day).Where(a => a.Time <= now).ToList();
        }

        /// <summary>
        /// The opened draws from "from" (inclusive) to "to" (exclusive), oldest first.
        /// </summary>
        public static List<Draw> Between(string game, DateTime from, DateTime to)
        {
            DateTime now = Now;
            List<Draw> draws = new List<Draw>();
            for (DateTime day = from.Date.AddDays(-2); day <= to.Date; day = day.AddDays(1))
            {
                draws.AddRange(Day(game, day).Where(a => a.Time >= from && a.Time < to && a.Time <= now));
            }
            return draws;
        }

        /// <summary>
        /// The last opened draw.
        /// </summary>
        public static Draw Current(string game)
        {
            DateTime now = Now;
            for (int back = 0; back < 4; back++)
            {
                Draw last = Day(game, now.Date.AddDays(1 - back)).LastOrDefault(a => a.Time <= now);
                if (last != null)
                {
                    return last;
                }
            }
            return null;
        }

        /// <summary>
        /// The opened draws, newest first, from the skip-th (from 0) on, at most take of them.
        /// </summary>
        public static List<Draw> Latest(string game, int skip, int take)
        {
            DateTime now = Now;
            List<Draw> draws = new List<Draw>();
            for (DateTime day = now.Date.AddDays(1); day >= Epoch && draws.Count < take && skip >= 0; day = day.AddDays(-1))
            {
                // The days before yesterday are opened in full: those are counted without drawing them.
                if (day < now.Date.AddDays(-1) && skip >= Games[game].Count)
                {
                    skip -= Games[game].Count;
                    continue;
                }
                List<Draw> opened = Opened(game, day);
                opened.Reverse();
                draws.AddRange(opened.Skip(skip).Take(take - draws.Count));
                skip = Math.Max(0, skip - opened.Count);
            }
            return draws;
        }

        /// <summary>
        /// The draw after this one by the schedule.
        /// </summary>
        public static Draw Next(Draw draw)
        {
            return Day(draw.Game, draw.Day).FirstOrDefault(a => a.Seq == draw.Seq + 1) ?? Day(draw.Game, draw.Day.AddDays(1)).First();
        }

        /// <summary>
        /// Numbers of one draw, from the fixed seed and the draw's name.
        /// </summary>
        static int[] Numbers(string kind, string name)
        {
            ulong state = 14695981039346656037UL;
            foreach (char c in Seed + "|" + name)
            {
                state = (state ^ c) * 1099511628211UL;
            }
            Func<int, int> next = n =>
            {
                state ^= state << 13;
                state ^= state >> 7;
                state ^= state << 17;
                return (int)(state % (ulong)n);
            };
            switch (kind)
            {
                case "ssc":
                    return Enumerable.Range(0, 5).Select(a => next(10)).ToArray();
                case "d3":
                    return Enumerable.Range(0, 3).Select(a => next(10)).ToArray();
                case "k3":
                    return Enumerable.Range(0, 3).Select(a => 1 + next(6)).ToArray();
                case "klc":
                    return Pick(20, 8, next);
                case "x5":
                    return Pick(11, 5, next);
                case "tw":
                    return Pick(80, 21, next);
                default:
                    return Pick(10, 10, next);
            }
        }

        /// <summary>
        /// count different numbers of 1 to max, in the order drawn.
        /// </summary>
        static int[] Pick(int max, int count, Func<int, int> next)
        {
            List<int> pool = Enumerable.Range(1, max).ToList();
            List<int> picked = new List<int>();
            for (int i = 0; i < count; i++)
            {
                int k = next(pool.Count);
                picked.Add(pool[k]);
                pool.RemoveAt(k);
            }
            return picked.ToArray();
        }
    }
}
