using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using OpenForYouyi;
using OpenForYouyi.StructY;
using PlanHost;
using Xunit;

// The host holds its draws in static state (Static_parms), so the plans run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Runs a part the way the example host does: load its DLL, apply settings from tests/data, feed draws.
    /// </summary>
    public static class PlanTest
    {
        public static readonly string Root = FindRoot();

        static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (dir != null && !File.Exists(Path.Combine(dir, "Lottery.slnx")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            return dir;
        }

        public static string Data(string name)
        {
            return Path.Combine(Root, "tests", "data", name);
        }

        /// <summary>
        /// The plan of the folder with the settings file tests/data/&lt;settings&gt; applied.
        /// </summary>
        public static IPlanBet Plan(string folder, string settings)
        {
            return PlanRunner.ApplySettings(PlanRunner.CreatePlan(Path.Combine(Root, folder)), File.ReadAllText(Data(settings)));
        }

        /// <summary>
        /// Runs the plan on the first count draws of tests/data/draws/&lt;draws&gt;.txt; each line of the result is
        /// "bet issue|group|content|stake".
        /// </summary>
        public static List<string> Run(IPlanBet plan, string draws, int count = int.MaxValue)
        {
            List<Draw> list = PlanRunner.ReadDraws(Data(Path.Combine("draws", draws + ".txt"))).Take(count).ToList();
            return Lines(PlanRunner.Run(plan, list, null));
        }

        public static List<string> Run(string folder, string settings, string draws, int count = int.MaxValue)
        {
            return Run(Plan(folder, settings), draws, count);
        }

        public static List<string> Lines(List<DrawResult> results)
        {
            return results.SelectMany(r => r.Bets.SelectMany(g => g.Value.Select(b => r.BetIssue + "|" + g.Key + "|" + b.BetContet + "|" + b.BetMoney))).ToList();
        }

        public static List<string> For(this List<string> lines, string issue)
        {
            return lines.Where(a => a.StartsWith(issue + "|")).ToList();
        }

        /// <summary>
        /// The mode that the plan saves when it ran one draw in mode and then had its settings applied again in back.
        /// </summary>
        public static BetPlanMode ModeSavedAfterSwitchingBack(string folder, string draws, BetPlanMode mode, BetPlanMode back)
        {
            IPlanBet plan = Plan(folder, folder + ".xml");
            plan.S_PlanMode = mode;
            Run(plan, draws, 1);
            plan.SetConf(plan.GetConf().Replace(mode.ToString(), back.ToString()), false);
            return PlanRunner.ApplySettings(PlanRunner.CreatePlan(Path.Combine(Root, folder)), plan.GetConf()).S_PlanMode;
        }
    }
}
