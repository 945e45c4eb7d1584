/*
 * Builds bet content for this plan. GetBetData creates a Template_GroupAlone once, wires
 * CreateBetContent into it as the content callback, and hands each plan item to it together with
 * this plan. CreateBetContent refreshes the group's win history and reads its first entry. If
 * exactly one ball value repeats in that draw, it bets that value on every scope position.
 * ResetBetMoney clears the BetMoney content of each group.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;

namespace 对子投注
{
    public partial class PlanInfo : IPlanBet
    {
        /// <summary>
        /// 取投注数据
        /// </summary>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is stored in TemplatePlan, so later calls reuse the same template and
            // callback instead of building new ones.
            if (TemplatePlan == null)
            {
                TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }

            return TemplatePlan.GetBetData(planItem, this);
        }

        List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            var d = "创建内容";
            var confNode = group as PlanGroup;
            List<string> all = new List<string>();
            var loaLog = group.PlanInfo.HistoryWinLog;
            // Asks for the 50 draws before planItem.GameIndex through the ref history list. On
            // failure it logs and returns null rather than an empty list, so the caller sees a
            // distinct failure value.
            if (!Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, group.PlanInfo, ref loaLog,50))
            {
                Tu_System.log(LogRank.ERROR, "取期号" + planItem.GameIndex + "前的五十期失败！");
                return null;
            }
            group.PlanInfo.HistoryWinLog = loaLog;
            List<int> gameLOA = StaticTools.GetGameScopeLoation(S_GameType);
            List<int> all_gameLOA = new List<int>();

            foreach (var loa in gameLOA)
            {
                // Scope positions are 1-based, hence loa - 1 when indexing GameNum of the first
                // history entry.
                int ball = group.PlanInfo.HistoryWinLog[0].GameNum[loa - 1];
                all_gameLOA.Add(ball);
            }
            all_gameLOA = all_gameLOA.Distinct().ToList<int>();

            Dictionary<int, int> isdouble1 = new Dictionary<int, int>();

            // Each distinct scope ball is counted across the whole GameNum array, not just the
            // scope positions. Example: GameNum 3,3,5,7,9 gives counts {3:2, 5:1, 7:1, 9:1}.
            foreach (int lo in all_gameLOA)
            {
                int count = 0;
                foreach (var loa in (group.PlanInfo.HistoryWinLog[0].GameNum))
                {
                    if (lo == loa)
                    {
                        count++;
                    }
                }
                isdouble1.Add(lo, count);
            }

            List<int> dou = new List<int>();


            foreach (KeyValuePair<int, int> pair in isdouble1)
            {
                if (pair.Value >= 2)
                {
                    dou.Add(pair.Key);
                }
            }
            // Bets are made only when exactly one value repeats. With 3,3,5,7,9 each position gets
            // the entry "<position name> 3". No repeat, or two repeats such as 3,3,5,5,9, leaves
            // the list empty.
            if (dou.Count == 1)
            {
                foreach (var loa in (gameLOA))
                {
                    string lo2 = GameTools.GetLocationChinese(S_GameType, loa);
                    all.Add(lo2 + " " + dou[0]);
                }
            }
           
           

            return all;
        }
         /// <summary>
        /// 重置方案的计算方法位置金额
        /// </summary>
        public double ResetBetMoney()
        {
            // money is not changed, so the return value is always 0; the work of the method is
            // resetting each group's BetMoney.
            double money =0;

            foreach (PlanGroup plan in ListGroup)
            {
                plan.PlanInfo.BetMoney.ResetContent();
            }

            return money;
        }
    }
}
