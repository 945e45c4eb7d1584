using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using OpenForYouyi;
using OpenForYouyi.StructY;

namespace PlanHost
{
    /// <summary>
    /// One draw of the draws file: "issue yyyy-MM-dd HH:mm n1,n2,...".
    /// </summary>
    public class Draw
    {
        public string Issue;
        public DateTime OpenTime;
        public List<int> Numbers;
    }

    /// <summary>
    /// What the host did after one draw: judged the bets of that draw, then asked for the bets of the next issue.
    /// </summary>
    public class DrawResult
    {
        public Draw Draw;
        public string BetIssue;
        public DateTime BetOpenTime;
        public Struct_WinningReport LastReport;
        public Dictionary<string, List<Struct_UserBet>> Bets;
    }

    /// <summary>
    /// The host's part for a plan: load it from its folder, apply its settings, feed it draws.
    /// </summary>
    public static class PlanRunner
    {
        /// <summary>
        /// Loads the part's DLL (the newest NNN_name.dll under its bin folder).
        /// </summary>
        public static Assembly LoadPart(string partFolder)
        {
            string name = Path.GetFileName(Path.GetFullPath(partFolder).TrimEnd(Path.DirectorySeparatorChar));
            string bin = Path.Combine(partFolder, "bin");
            string dll = Directory.Exists(bin)
                ? Directory.GetFiles(bin, name + ".dll", SearchOption.AllDirectories).OrderByDescending(File.GetLastWriteTimeUtc).FirstOrDefault()
                : null;
            if (dll == null)
            {
                throw new FileNotFoundException("build the part first: no " + name + ".dll under " + bin);
            }
            return Assembly.LoadFrom(dll);
        }

        /// <summary>
        /// A new plan of the part: its class that implements IPlanBet (of either host).
        /// </summary>
        public static IPlanBet CreatePlan(string partFolder)
        {
            Assembly assembly = LoadPart(partFolder);
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types.Where(a => a != null).ToArray();
            }
            Type planType = types.FirstOrDefault(a => typeof(IPlanBet).IsAssignableFrom(a) && !a.IsAbstract && !a.IsInterface);
            if (planType == null)
            {
                Type brinobexType = types.First(a => typeof(OpenForBrinobex.IPlanBet).IsAssignableFrom(a) && !a.IsAbstract && !a.IsInterface);
                return new BrinobexPlan((OpenForBrinobex.IPlanBet)Activator.CreateInstance(brinobexType));
            }
            return (IPlanBet)Activator.CreateInstance(planType);
        }

        /// <summary>
        /// Applies the settings the way the host does: SetConf(xml, true) gives the plan to run.
        /// </summary>
        public static IPlanBet ApplySettings(IPlanBet plan, string xml)
        {
            IPlanBet configured = plan.SetConf(xml, true);
            if (configured == null)
            {
                throw new InvalidDataException("the settings are not a valid " + plan.R_PlanName + " plan");
            }
            if (configured.ExpandInfo == null)
            {
                configured.ExpandInfo = new PlanExpandInfo();
            }
            return configured;
        }

        public static List<Draw> ReadDraws(string path)
        {
            List<Draw> draws = new List<Draw>();
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length < 3 || line.TrimStart().StartsWith("#"))
                {
                    continue;
                }
                draws.Add(new Draw()
                {
                    Issue = parts[0],
                    OpenTime = DateTime.Parse(string.Join(" ", parts.Skip(1).Take(parts.Length - 2)), CultureInfo.InvariantCulture),
                    Numbers = parts[parts.Length - 1].Split(',').Select(a => int.Parse(a, CultureInfo.InvariantCulture)).ToList()
                });
            }
            return draws;
        }

        /// <summary>
        /// Feeds the draws in order. After each draw the host holds it in its history, judges the bets placed
        /// for it, hands that result to the plan (LastIsWin, WinningReport) and asks for the bets of the next issue;
        /// placeBets, where given, places them (a game port's GoBet). A plan that asks the web service for streaks has each
        /// draw handed to the service as it opens (ServiceFeed).
        /// </summary>
        public static List<DrawResult> Run(IPlanBet plan, List<Draw> draws, TextWriter output, Action<DrawResult> placeBets = null)
        {
            List<DrawResult> results = new List<DrawResult>();
            List<Struct_WinningLogInfo> history = new List<Struct_WinningLogInfo>();
            Uri feed = ServiceFeed.For(plan);
            Static_parms.HistoryWinLog[plan.S_GameType] = history;
            GameTools tools = new GameTools();
            List<Struct_UserBet> pending = new List<Struct_UserBet>();
            bool lastIsWin = false;
            for (int i = 0; i < draws.Count; i++)
            {
                Draw draw = draws[i];
                history.Add(new Struct_WinningLogInfo() { GameIndex = draw.Issue, GameNum = new List<int>(draw.Numbers), OpenTime = draw.OpenTime, GuanYa = draw.Numbers.Take(2).Sum() });
                if (feed != null)
                {
                    ServiceFeed.Hand(feed, draw);
                }
                Struct_WinningReport report = tools.JudgeBetIsWinning(new Struct_JudgeBetIsWinItem()
                {
                    betContent = pending,
                    gameType = plan.S_GameType,
                    LostWinningNums = draw.Numbers,
                    oddsValue = -1
                });
                if (pending.Count > 0)
                {
                    lastIsWin = report.WinnResult;
                }
                bool hasNext = i + 1 < draws.Count;
                string betIssue = hasNext ? draws[i + 1].Issue : (long.Parse(draw.Issue) + 1).ToString();
                Struct_PlanItem planItem = new Struct_PlanItem()
                {
                    GameIndex = betIssue,
                    WinningNums = new List<int>(draw.Numbers),
                    LastIsWin = lastIsWin,
                    WinningReport = report,
                    GameType = plan.S_GameType,
                    OpenTime = hasNext ? draws[i + 1].OpenTime : draw.OpenTime + (i > 0 ? draw.OpenTime - draws[i - 1].OpenTime : TimeSpan.Zero)
                };
                // The host judges each group's last bets as the draw comes, before it asks for new ones.
                OpenForYouyi.Template.Template_GroupAlone.StatisticsPlan(planItem, plan, null);
                Dictionary<string, List<Struct_UserBet>> bets = plan.GetBetData(planItem) ?? new Dictionary<string, List<Struct_UserBet>>();
                plan.S_lastBetDataResult = bets;
                pending = bets.Values.SelectMany(a => a).ToList();
                results.Add(new DrawResult() { Draw = draw, BetIssue = betIssue, BetOpenTime = planItem.OpenTime, LastReport = report, Bets = bets });
                if (output != null)
                {
                    Print(output, results.Last());
                }
                placeBets?.Invoke(results.Last());
            }
            return results;
        }

        static void Print(TextWriter output, DrawResult result)
        {
            string judged = result.LastReport.WinnReport.Count == 0 ? "" : string.Format(CultureInfo.InvariantCulture,
                "  judged: {0} of {1} won, {2:0.##}", result.LastReport.WinnNumSum, result.LastReport.WinnReport.Count, result.LastReport.MarkMoneySum);
            output.WriteLine("draw {0} {1}{2}", result.Draw.Issue, string.Join(",", result.Draw.Numbers), judged);
            foreach (KeyValuePair<string, List<Struct_UserBet>> group in result.Bets)
            {
                foreach (Struct_UserBet bet in group.Value)
                {
                    output.WriteLine(string.Format(CultureInfo.InvariantCulture, "  bet {0} [{1}] {2} {3:0.##}", result.BetIssue, group.Key, bet.BetContet, bet.BetMoney));
                }
            }
        }
    }
}
