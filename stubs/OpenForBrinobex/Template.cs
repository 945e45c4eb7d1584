// Stand-in for the bet template of the second host program (OpenForBrinobex.Template in OpenForBrinobex.dll,
// not in this repository): per group, the plan's bet lines become bets with the group's stake; the bets are
// made and judged by the OpenForYouyi stand-in.
using System.Collections.Generic;
using System.Linq;
using Class_tools;
using OpenForBrinobex.StructY;

namespace OpenForBrinobex.Template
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
        /// 本期的投注:分组名称,注单。先判断各组上期的投注,再由 OnCreateBetContent 生成内容,
        /// 金额取自 OnGetMoney 或分组的 BetMoney(按分组上次投注的输赢切换)
        /// </summary>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem, IPlanBet plan)
        {
            OpenForYouyi.GameTools tools = new OpenForYouyi.GameTools();
            OpenForYouyi.GameType game = GameTools.ToYouyi(plan.S_GameType);
            Dictionary<string, List<Struct_UserBet>> result = new Dictionary<string, List<Struct_UserBet>>();
            foreach (IPlanGroup group in plan.R_PlanGroupList.Where(a => a.PlanInfo != null && a.PlanInfo.S_OpenState))
            {
                Struct_PlanGroup info = group.PlanInfo;
                if (info.O_LostBetContent != null && info.O_LostBetContent.Count > 0 && info.O_LostGameIndex != planItem.GameIndex)
                {
                    info.O_LastIsWin = tools.JudgeBetIsWinning(new OpenForYouyi.StructY.Struct_JudgeBetIsWinItem()
                    {
                        betContent = info.O_LostBetContent.Cast<OpenForYouyi.StructY.Struct_UserBet>().ToList(),
                        gameType = game,
                        LostWinningNums = planItem.WinningNums,
                        oddsValue = -1
                    }).WinnResult;
                }
                List<string> lines = OnCreateBetContent(planItem, group);
                if (lines == null)
                {
                    continue;
                }
                double money = lines.Count == 0 ? 0 : OnGetMoney != null ? OnGetMoney(planItem, group)
                    : info.BetMoney == null ? 0 : info.BetMoney.GetDisposeLoation(info.O_LastIsWin, planItem.GameIndex).TryParseDouble(false);
                List<Struct_UserBet> bets = tools.CreateUserBetStruct(game, planItem, null, money, lines).Select(Copy).ToList();
                info.O_LostBetContent = bets;
                if (bets.Count > 0)
                {
                    info.O_LostGameIndex = planItem.GameIndex;
                    result[info.S_GroupName ?? ""] = bets;
                }
            }
            return result;
        }

        static Struct_UserBet Copy(OpenForYouyi.StructY.Struct_UserBet bet)
        {
            return new Struct_UserBet()
            {
                BetContet = bet.BetContet,
                BetMoney = bet.BetMoney,
                BetNum = bet.BetNum,
                GameIndex = bet.GameIndex,
                QQgunGroup = bet.QQgunGroup
            };
        }
    }
}
