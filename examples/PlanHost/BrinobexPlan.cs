/*
 * Adapts a plan written for the OpenForBrinobex API to the OpenForYouyi IPlanBet and I_UC_control
 * interfaces that the host drives. BrinobexPlan forwards most members to the wrapped plan and
 * converts game types by enum member name. Before each GetBetData call, it copies the draws the
 * host holds for the game into the other API's history table. BrinobexView wraps the plan's
 * settings view the same way, and wraps each plan its FormToStruct reports back in a new
 * BrinobexPlan. ExpandInfo, plan mode, QiQiGun settings and the last bet data live only on the
 * wrapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OpenForYouyi;
using OpenForYouyi.StructY;

namespace PlanHost
{
    /// <summary>
    /// A plan written against the second host's API (OpenForBrinobex), run by this example host as it runs the
    /// others: the game is the OpenForYouyi game of the same name (the PK10 family otherwise), and the draws the
    /// host holds are handed to the second host's history before each call.
    /// </summary>
    public class BrinobexPlan : IPlanBet
    {
        public readonly OpenForBrinobex.IPlanBet Inner;

        public BrinobexPlan(OpenForBrinobex.IPlanBet inner)
        {
            Inner = inner;
        }

        static GameType ToYouyi(OpenForBrinobex.GameType game)
        {
            GameType result;
            // A name that Youyi's GameType lacks falls back to PK10.
            return Enum.TryParse(game.ToString(), out result) ? result : GameType.PK10;
        }

        public I_UC_control UC_Control
        {
            // Each read builds a new wrapper around the same inner view.
            get { return new BrinobexView(Inner.UC_Control); }
        }

        public List<GameType> R_SupportGame
        {
            get { return Inner.R_SupportGame.Select(ToYouyi).ToList(); }
        }

        public GameType S_GameType
        {
            get { return ToYouyi(Inner.S_GameType); }
            // Unlike the getter, this has no fallback: Enum.Parse throws ArgumentException when
            // the Brinobex enum has no member of the same name.
            set { Inner.S_GameType = (OpenForBrinobex.GameType)Enum.Parse(typeof(OpenForBrinobex.GameType), value.ToString()); }
        }

        public string R_PlanGUID { get { return Inner.R_PlanGUID; } }
        public string R_PlanName { get { return Inner.R_PlanName; } }
        public BetPlanType R_PlanType { get { return BetPlanType.None; } }
        public string S_Index { get { return Inner.S_Index; } set { Inner.S_Index = value; } }
        public string R_Versions { get { return Inner.R_Versions; } }
        public PlanExpandInfo ExpandInfo { get; set; }
        public string GetConf() { return Inner.GetConf(); }
        public BetPlanMode S_PlanMode { get; set; }
        public QiQiGunConf S_QQGconf { get; set; }
        /// <summary>
        /// A new empty list on every read, so the host sees no groups for this plan.
        /// </summary>
        public List<IPlanGroup> R_PlanGroupList { get { return new List<IPlanGroup>(); } }
        public bool S_OpenState { get { return Inner.S_OpenState; } set { Inner.S_OpenState = value; } }
        public bool WinningStop { get { return Inner.WinningStop; } set { Inner.WinningStop = value; } }
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }
        public double ResetBetMoney() { return Inner.ResetBetMoney(); }
        public string Help() { return Inner.Help(); }

        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            OpenForBrinobex.IPlanBet plan = Inner.SetConf(confXml, Initialize);
            if (plan == null)
            {
                return null;
            }
            // The inner plan gets its own ExpandInfo, and the returned wrapper gets a separate
            // Youyi one; the two objects are not linked.
            if (plan.ExpandInfo == null)
            {
                plan.ExpandInfo = new OpenForBrinobex.PlanExpandInfo();
            }
            return new BrinobexPlan(plan) { ExpandInfo = new PlanExpandInfo() };
        }

        /// <summary>
        /// Hands the held draws to the second host, then asks the plan for its bets.
        /// </summary>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            List<Struct_WinningLogInfo> history;
            // When the host holds nothing for the game, history stays null and an empty list is
            // written below.
            Static_parms.HistoryWinLog.TryGetValue(S_GameType, out history);
            // Replaces the whole entry for the inner game type on each call; only issue, numbers
            // and open time are copied, so other fields such as GuanYa keep their defaults.
            OpenForBrinobex.Static_parms.HistoryWinLog[Inner.S_GameType] = (history ?? new List<Struct_WinningLogInfo>())
                .Select(a => new OpenForBrinobex.StructY.Struct_WinningLogInfo() { GameIndex = a.GameIndex, GameNum = a.GameNum, OpenTime = a.OpenTime }).ToList();
            OpenForBrinobex.StructY.Struct_PlanItem item = new OpenForBrinobex.StructY.Struct_PlanItem();
            item.SetConf(planItem);
            Dictionary<string, List<OpenForBrinobex.StructY.Struct_UserBet>> bets = Inner.GetBetData(item);
            // A null answer from the inner plan stays null; otherwise each group keeps its key and
            // its bets are cast element by element.
            return bets == null ? null : bets.ToDictionary(a => a.Key, a => a.Value.Cast<Struct_UserBet>().ToList());
        }
    }

    /// <summary>
    /// The settings view of such a plan, shown by this example host.
    /// </summary>
    public class BrinobexView : I_UC_control
    {
        public readonly OpenForBrinobex.I_UC_control Inner;

        public BrinobexView(OpenForBrinobex.I_UC_control inner)
        {
            Inner = inner;
        }

        /// <summary>
        /// Throws InvalidCastException if the inner view is not a WinForms Control.
        /// </summary>
        public Control Control { get { return (Control)Inner; } }
        public string PlanConf { get { return Inner.PlanConf; } set { Inner.PlanConf = value; } }
        public string ConfXml { get { return Inner.ConfXml; } set { Inner.ConfXml = value; } }
        /// <summary>
        /// The inner initialize takes no game, so the gameType argument is not passed on.
        /// </summary>
        public void initialize(GameType gameType = GameType.PK10) { Inner.initialize(); }
        public void StructToForm(string conf) { Inner.StructToForm(conf); }

        public string FormToStruct(GameType gameType, YouYi_Delegate.InIPlan setBet, YouYi_Delegate.InIPlanGroup setGroup)
        {
            OpenForBrinobex.GameType game;
            // On a failed parse, game keeps the enum's default value, 0.
            Enum.TryParse(gameType.ToString(), out game);
            // Reported plans are wrapped before reaching setBet, which may be null; reported
            // groups are dropped.
            return Inner.FormToStruct(game, plan => setBet?.Invoke(new BrinobexPlan(plan)), group => { });
        }
    }
}
