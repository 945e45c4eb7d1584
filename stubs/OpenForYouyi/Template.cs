// Stand-in for the host program's bet templates (OpenForYouyi.Template in OpenForYouyi.dll, not in this
// repository): the engine that turns a plan's bet lines per group into bets with their stakes.
using System.Collections.Generic;
using Class_tools;
using OpenForYouyi.StructY;

namespace OpenForYouyi.Template
{
    /// <summary>
    /// 生成一个分组的投注内容:"位置 号码";null 表示没有数据,空列表表示不投注
    /// </summary>
    public delegate List<string> delegateCreateBetContent(Struct_PlanItem planItem, IPlanGroup group);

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
        /// 本期的投注:分组名称,注单。先判断各组上期的投注,再由 OnCreateBetContent 生成内容,金额取自分组的 BetMoney
        /// </summary>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem, IPlanBet plan)
        {
            Dictionary<string, List<Struct_UserBet>> result = new Dictionary<string, List<Struct_UserBet>>();
            GameTools tools = new GameTools();
            foreach (IPlanGroup group in plan.R_PlanGroupList)
            {
                Struct_PlanGroup info = group.PlanInfo;
                if (info == null || !info.S_OpenState)
                {
                    continue;
                }
                JudgeLastBet(tools, plan.S_GameType, planItem, info);
                List<string> lines = OnCreateBetContent(planItem, group);
                if (lines == null)
                {
                    continue;
                }
                if (lines.Count == 0)
                {
                    info.O_LostBetContent = new List<Struct_UserBet>();
                    info.O_LostBetMoney = 0;
                    continue;
                }
                double money = info.BetMoney == null ? 0 : info.BetMoney.GetDisposeLoation(info.O_LastIsWin, planItem.GameIndex).TryParseDouble(false);
                List<Struct_UserBet> bets = tools.CreateUserBetStruct(plan.S_GameType, planItem, info, money, lines);
                info.O_LostBetContent = bets;
                info.O_LostGameIndex = planItem.GameIndex;
                info.O_LostBetMoney = money;
                List<Struct_UserBet> groupBets;
                if (result.TryGetValue(info.S_GroupName ?? "", out groupBets))
                {
                    groupBets.AddRange(bets);
                }
                else
                {
                    result[info.S_GroupName ?? ""] = bets;
                }
            }
            return result;
        }

        /// <summary>
        /// 用刚开出的号码判断分组上期的投注(每期只判断一次)
        /// </summary>
        static void JudgeLastBet(GameTools tools, GameType gameType, Struct_PlanItem planItem, Struct_PlanGroup info)
        {
            if (info.O_LostBetContent == null || info.O_LostBetContent.Count == 0 || info.O_LostGameIndex == planItem.GameIndex)
            {
                return;
            }
            Struct_WinningReport report = tools.JudgeBetIsWinning(new Struct_JudgeBetIsWinItem()
            {
                betContent = info.O_LostBetContent,
                gameType = gameType,
                LostWinningNums = planItem.WinningNums,
                oddsValue = -1
            });
            info.O_LastIsWin = report.WinnResult;
            info.O_LastBetMarkMoney = report.MarkMoneySum;
        }
    }
}
