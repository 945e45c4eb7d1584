// Stand-in for the host program's queue of independent waiting bets (OpenForYouyi.AloneBet in
// OpenForYouyi.dll, not in this repository): each queued entry keeps its own stake progression until it
// wins or its progression ends.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Class_tools;
using OpenForYouyi.StructY;

namespace OpenForYouyi
{
    /// <summary>
    /// 一笔等待投注
    /// </summary>
    public class AloneBetWaitBet
    {
        /// <summary>
        /// 自己的金额切换
        /// </summary>
        public Struct_InWinContentCutMode BetMoney { get; set; }
        /// <summary>
        /// 方案自用的参数
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, object> Parm { get; set; } = new Dictionary<string, object>();
        /// <summary>
        /// 上一次的投注内容
        /// </summary>
        public List<string> LastBetContent { get; set; }
        /// <summary>
        /// 上一次的投注是否中奖
        /// </summary>
        public bool LastIsWin { get; set; }
    }

    /// <summary>
    /// 分组的独立等待投注队列
    /// </summary>
    public class AloneBet
    {
        /// <summary>
        /// 方案决定是否加入新的等待投注
        /// </summary>
        public delegate void DelegateOnNeedWaitBet(Struct_PlanItem planItem);
        /// <summary>
        /// 方案生成一笔等待投注的内容
        /// </summary>
        public delegate List<string> DelegateOnNeedCreate(AloneBetWaitBet waitBet, Struct_PlanItem planItem);
        /// <summary>
        /// 方案给出一笔等待投注的金额
        /// </summary>
        public delegate double DelegateOnGetMoney(AloneBetWaitBet waitBet, Struct_PlanItem planItem);
        /// <summary>
        /// 方案判断一笔等待投注是否中奖
        /// </summary>
        public delegate bool DelegateOnCheckWin(AloneBetWaitBet waitBet, Struct_PlanItem planItem);

        /// <summary>
        /// 等待投注
        /// </summary>
        public List<AloneBetWaitBet> WaitBetList { get; set; } = new List<AloneBetWaitBet>();

        public DelegateOnNeedWaitBet OnNeedWaitBet;
        public DelegateOnNeedCreate OnNeedCreate;
        public DelegateOnGetMoney OnGetMoney;
        public DelegateOnCheckWin OnCheckWin;

        /// <summary>
        /// 本期的投注:先判断各等待投注上次的内容(中奖或金额切换已到最后一项的移出队列),
        /// 再让方案加入新的等待投注,最后生成每一笔的内容,每行带 "$金额{序号}"(本期没有内容的一笔不投,金额也不切换)
        /// </summary>
        public List<string> StartBet(GameType gameType, IPlanBet plan, IPlanGroup group, Struct_PlanItem planItem)
        {
            GameTools tools = new GameTools();
            foreach (AloneBetWaitBet wait in WaitBetList.ToList())
            {
                if (wait.LastBetContent == null || wait.LastBetContent.Count == 0)
                {
                    continue;
                }
                wait.LastIsWin = OnCheckWin != null ? OnCheckWin(wait, planItem) : tools.JudgeBetIsWinning(new Struct_JudgeBetIsWinItem()
                {
                    betContent = tools.CreateUserBetStruct(gameType, planItem, group.PlanInfo, 10, wait.LastBetContent),
                    gameType = gameType,
                    LostWinningNums = planItem.WinningNums,
                    oddsValue = -1
                }).WinnResult;
                if (wait.LastIsWin || wait.BetMoney == null || wait.BetMoney.IsCutEnd)
                {
                    WaitBetList.Remove(wait);
                }
            }
            OnNeedWaitBet?.Invoke(planItem);
            List<string> lines = new List<string>();
            int index = 1;
            foreach (AloneBetWaitBet wait in WaitBetList)
            {
                List<string> content = OnNeedCreate(wait, planItem) ?? new List<string>();
                wait.LastBetContent = content;
                if (content.Count > 0)
                {
                    double money = OnGetMoney != null ? OnGetMoney(wait, planItem)
                        : wait.BetMoney.GetDisposeLoation(wait.LastIsWin, planItem.GameIndex).TryParseDouble(false);
                    lines.AddRange(content.Select(a => a + "$" + money.ToString(System.Globalization.CultureInfo.InvariantCulture) + "{" + index + "}"));
                }
                index++;
            }
            return lines;
        }
    }
}
