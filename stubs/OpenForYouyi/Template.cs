// Stand-in for the host program's bet templates (OpenForYouyi.Template in OpenForYouyi.dll, not in this
// repository): the engines that turn a plan's bet lines per group into bets with their stakes.
using System.Collections.Generic;
using System.Linq;
using Class_tools;
using OpenForYouyi.StructY;

namespace OpenForYouyi.Template
{
    /// <summary>
    /// 生成一个分组的投注内容:"位置 号码";null 表示没有数据,空列表表示不投注
    /// </summary>
    public delegate List<string> delegateCreateBetContent(Struct_PlanItem planItem, IPlanGroup group);

    /// <summary>
    /// 分组本期的金额(代替分组的金额切换)
    /// </summary>
    public delegate double delegateGetBetMoney(Struct_PlanItem planItem, IPlanGroup group);

    /// <summary>
    /// 分组的注单生成之后
    /// </summary>
    public delegate void delegateCreatBetContetEnd(Struct_PlanItem planItem, IPlanGroup group, List<Struct_UserBet> createResult);

    /// <summary>
    /// 各分组独立投注的模板:每组有自己的金额切换与上期投注
    /// </summary>
    public class Template_GroupAlone
    {
        /// <summary>
        /// 方案生成投注内容
        /// </summary>
        public delegateCreateBetContent OnCreateBetContent;
        /// <summary>
        /// 方案给出金额(设置时代替分组的金额切换)
        /// </summary>
        public delegateGetBetMoney OnGetMoney;
        /// <summary>
        /// 分组的注单生成之后
        /// </summary>
        public delegateCreatBetContetEnd OnCreatBetContetEnd;

        /// <summary>
        /// 本期的投注:分组名称,注单。先判断各组上期的投注,再由 OnCreateBetContent 生成内容,
        /// 金额取自 OnGetMoney 或分组的 BetMoney(按分组上次投注的输赢切换)
        /// </summary>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem, IPlanBet plan)
        {
            Dictionary<string, List<Struct_UserBet>> result = new Dictionary<string, List<Struct_UserBet>>();
            foreach (IPlanGroup group in OpenGroups(plan))
            {
                JudgeLastBet(plan.S_GameType, planItem, group.PlanInfo);
                JudgeNoWinnBets(plan.S_GameType, planItem, group.PlanInfo);
                List<string> lines = OnCreateBetContent(planItem, group);
                if (lines == null)
                {
                    continue;
                }
                lines = lines.Concat(NoWinnBetLines(plan.S_GameType, planItem, group.PlanInfo)).ToList();
                planItem.WillBeBetNum = lines.Count;
                double money = lines.Count == 0 ? 0 : OnGetMoney != null ? OnGetMoney(planItem, group) : StepMoney(group.PlanInfo.BetMoney, group.PlanInfo.O_LastIsWin, planItem);
                AddBets(result, plan, planItem, group, MakeBets(plan, planItem, group, money, lines));
            }
            return result;
        }

        /// <summary>
        /// 统计运行:只判断各分组(group 为 null 时全部分组)上期的投注,不生成新的投注
        /// </summary>
        public static void StatisticsPlan(Struct_PlanItem planItem, IPlanBet plan, IPlanGroup group)
        {
            foreach (IPlanGroup item in group != null ? new List<IPlanGroup>() { group } : OpenGroups(plan))
            {
                JudgeLastBet(plan.S_GameType, planItem, item.PlanInfo);
            }
        }

        internal static IEnumerable<IPlanGroup> OpenGroups(IPlanBet plan)
        {
            return plan.R_PlanGroupList.Where(a => a.PlanInfo != null && a.PlanInfo.S_OpenState);
        }

        internal static double StepMoney(Struct_InWinContentCutMode betMoney, bool lastIsWin, Struct_PlanItem planItem)
        {
            return betMoney == null ? 0 : betMoney.GetDisposeLoation(lastIsWin, planItem.GameIndex).TryParseDouble(false);
        }

        /// <summary>
        /// 生成分组的注单,并记为分组的上期投注与金额(内容自带 $金额 时为该金额;空内容表示本期没有投注)
        /// </summary>
        internal List<Struct_UserBet> MakeBets(IPlanBet plan, Struct_PlanItem planItem, IPlanGroup group, double money, List<string> lines)
        {
            Struct_PlanGroup info = group.PlanInfo;
            List<Struct_UserBet> bets = new GameTools().CreateUserBetStruct(plan.S_GameType, planItem, info, money, lines);
            OnCreatBetContetEnd?.Invoke(planItem, group, bets);
            info.O_LostBetContent = bets;
            info.O_LostBetMoney = bets.Count > 0 ? bets[0].BetMoney : money;
            if (bets.Count > 0)
            {
                info.O_LostGameIndex = planItem.GameIndex;
                info.O_LostWinningNums = planItem.WinningNums;
            }
            return bets;
        }

        /// <summary>
        /// 把分组的注单记入结果(记入副本:方案之后改动分组的上期投注时,已交给宿主的结果不变)
        /// </summary>
        internal static void AddBets(Dictionary<string, List<Struct_UserBet>> result, IPlanBet plan, Struct_PlanItem planItem, IPlanGroup group, List<Struct_UserBet> bets)
        {
            if (bets.Count == 0)
            {
                return;
            }
            string name = group.PlanInfo.S_GroupName ?? "";
            List<Struct_UserBet> groupBets;
            if (result.TryGetValue(name, out groupBets))
            {
                groupBets.AddRange(bets);
            }
            else
            {
                result[name] = new List<Struct_UserBet>(bets);
            }
        }

        /// <summary>
        /// 分组的未中奖投注(O_GroupExpandInfo.NoWinnBetList,由方案加入):用刚开出的号码判断各项上次的投注,
        /// 中奖或金额切换已到最后一项的移出
        /// </summary>
        internal static void JudgeNoWinnBets(GameType gameType, Struct_PlanItem planItem, Struct_PlanGroup info)
        {
            Dictionary<int, Struct_NoWinnInfo> list = info.O_GroupExpandInfo?.NoWinnBetList;
            if (list == null)
            {
                return;
            }
            foreach (KeyValuePair<int, Struct_NoWinnInfo> item in list.ToList())
            {
                List<Struct_UserBet> bets = item.Value.NoWinBetData;
                if (bets == null || bets.Count == 0 || bets[0].GameIndex == planItem.GameIndex)
                {
                    continue;
                }
                bool win = new GameTools().JudgeBetIsWinning(new Struct_JudgeBetIsWinItem()
                {
                    betContent = bets,
                    gameType = gameType,
                    LostWinningNums = planItem.WinningNums,
                    oddsValue = -1
                }).WinnResult;
                if (win || item.Value.BetMoney == null || item.Value.BetMoney.IsCutEnd)
                {
                    list.Remove(item.Key);
                }
            }
        }

        /// <summary>
        /// 各未中奖投注本期的内容,每行带 "$金额"(该项自己的金额切换,未中奖时前进;新加入的取第一项)
        /// </summary>
        internal static List<string> NoWinnBetLines(GameType gameType, Struct_PlanItem planItem, Struct_PlanGroup info)
        {
            List<string> lines = new List<string>();
            Dictionary<int, Struct_NoWinnInfo> list = info.O_GroupExpandInfo?.NoWinnBetList;
            if (list == null)
            {
                return lines;
            }
            foreach (Struct_NoWinnInfo item in list.Values)
            {
                double money = StepMoney(item.BetMoney, false, planItem);
                item.NoWinBetData = new GameTools().CreateUserBetStruct(gameType, planItem, info, money, item.BetList);
                lines.AddRange(item.BetList.Select(a => a + "$" + money.ToString(System.Globalization.CultureInfo.InvariantCulture)));
            }
            return lines;
        }

        /// <summary>
        /// 用刚开出的号码判断分组上期的投注(每期只判断一次:宿主开奖后先判断,模板再调用时不重复),记入分组的输赢与统计
        /// </summary>
        internal static void JudgeLastBet(GameType gameType, Struct_PlanItem planItem, Struct_PlanGroup info)
        {
            if (info.O_LostBetContent == null || info.O_LostBetContent.Count == 0 || info.O_LostGameIndex == planItem.GameIndex
                || info.JudgedGameIndex == info.O_LostGameIndex)
            {
                return;
            }
            info.JudgedGameIndex = info.O_LostGameIndex;
            Struct_WinningReport report = new GameTools().JudgeBetIsWinning(new Struct_JudgeBetIsWinItem()
            {
                betContent = info.O_LostBetContent,
                gameType = gameType,
                LostWinningNums = planItem.WinningNums,
                oddsValue = -1
            });
            info.O_LastIsWin = report.WinnResult;
            info.O_LastBetMarkMoney = report.MarkMoneySum;
            info.O_LastWinningReport = report;
            if (info.StatisticsInfo == null)
            {
                info.StatisticsInfo = new Struct_StatisticsInfo();
            }
            info.StatisticsInfo.Add(report);
            if (!report.WinnResult && info.BetMoney != null && info.BetMoney.IsCutEnd && info.BetMoney.CutStartGameIndex != null)
            {
                if (info.MoneyCutEndList == null)
                {
                    info.MoneyCutEndList = new Dictionary<string, string>();
                }
                info.MoneyCutEndList[info.BetMoney.CutStartGameIndex] = info.O_LostGameIndex;
            }
        }
    }

    /// <summary>
    /// 全部分组一起切换的模板:所有分组共用第一个分组的金额切换,按方案上期的输赢切换
    /// </summary>
    public class Template_AllCut
    {
        /// <summary>
        /// 方案生成投注内容
        /// </summary>
        public delegateCreateBetContent OnCreateBetContent;
        /// <summary>
        /// 方案给出金额(设置时代替共用的金额切换)
        /// </summary>
        public delegateGetBetMoney OnGetMoney;
        /// <summary>
        /// 上一次生成了投注的分组数
        /// </summary>
        public int LastGroupNum { get; set; }

        private readonly Template_GroupAlone maker = new Template_GroupAlone();

        /// <summary>
        /// 本期的投注:分组名称,注单
        /// </summary>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem, IPlanBet plan)
        {
            Dictionary<string, List<Struct_UserBet>> result = new Dictionary<string, List<Struct_UserBet>>();
            List<IPlanGroup> groups = Template_GroupAlone.OpenGroups(plan).ToList();
            Dictionary<IPlanGroup, List<string>> contents = new Dictionary<IPlanGroup, List<string>>();
            foreach (IPlanGroup group in groups)
            {
                Template_GroupAlone.JudgeLastBet(plan.S_GameType, planItem, group.PlanInfo);
                List<string> lines = OnCreateBetContent(planItem, group);
                if (lines != null)
                {
                    contents[group] = lines;
                }
            }
            LastGroupNum = contents.Count(a => a.Value.Count > 0);
            if (LastGroupNum == 0)
            {
                foreach (IPlanGroup group in contents.Keys)
                {
                    maker.MakeBets(plan, planItem, group, 0, new List<string>());
                }
                return result;
            }
            double shared = OnGetMoney != null ? 0 : Template_GroupAlone.StepMoney(groups[0].PlanInfo.BetMoney, planItem.LastIsWin, planItem);
            foreach (KeyValuePair<IPlanGroup, List<string>> item in contents)
            {
                planItem.WillBeBetNum = item.Value.Count;
                double money = item.Value.Count == 0 ? 0 : OnGetMoney != null ? OnGetMoney(planItem, item.Key) : shared;
                Template_GroupAlone.AddBets(result, plan, planItem, item.Key, maker.MakeBets(plan, planItem, item.Key, money, item.Value));
            }
            return result;
        }
    }

    /// <summary>
    /// 分组独立、可等待的模板:分组的金额切换走到 WaitInfo.WaitList 中的第几项时只模拟不投注
    /// </summary>
    public class Template_AloneWait
    {
        /// <summary>
        /// 方案生成投注内容
        /// </summary>
        public delegateCreateBetContent OnCreateBetContent;
        /// <summary>
        /// 方案给出金额(设置时代替分组的金额切换)
        /// </summary>
        public delegateGetBetMoney OnGetMoney;

        private readonly Template_GroupAlone maker = new Template_GroupAlone();

        /// <summary>
        /// 本期的投注:分组名称,注单
        /// </summary>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem, IPlanBet plan)
        {
            Dictionary<string, List<Struct_UserBet>> result = new Dictionary<string, List<Struct_UserBet>>();
            foreach (IPlanGroup group in Template_GroupAlone.OpenGroups(plan))
            {
                Struct_PlanGroup info = group.PlanInfo;
                Template_GroupAlone.JudgeLastBet(plan.S_GameType, planItem, info);
                List<string> lines = OnCreateBetContent(planItem, group);
                if (lines == null)
                {
                    continue;
                }
                planItem.WillBeBetNum = lines.Count;
                double money = lines.Count == 0 ? 0 : OnGetMoney != null ? OnGetMoney(planItem, group) : Template_GroupAlone.StepMoney(info.BetMoney, info.O_LastIsWin, planItem);
                List<Struct_UserBet> bets = maker.MakeBets(plan, planItem, group, money, lines);
                bool waiting = info.WaitInfo != null && info.WaitInfo.WaitList != null && info.BetMoney != null && info.WaitInfo.WaitList.Contains(info.BetMoney.GetCutIndex);
                if (!waiting)
                {
                    Template_GroupAlone.AddBets(result, plan, planItem, group, bets);
                }
            }
            return result;
        }
    }
}
