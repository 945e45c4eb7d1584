/*
 * Builds a betting plan that, per group, tallies the 单双, 大小 or 龙虎 outcome at chosen draw positions
 * and bets the most frequent one on chosen bet positions. The stake is compounded from the
 * previous stake by a multiplier keyed on net wins. GetBetData drives each round: it wires
 * CreateBetContent and GetMoney into a Template_GroupAlone, prices every resulting bet, and merges
 * all bets into one group. GetMoney, when called, builds the dic_MoneyCut table. lastMoney,
 * startCutMoney and dic_MoneyCut carry state between rounds; SetConf clears dic_MoneyCut and
 * ResetBetMoney clears lastMoney. Settings round-trip through XML via GetConf and SetConf.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using OpenForYouyi;
using StructY = OpenForYouyi.StructY;
using Class_tools;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;

namespace _188_指定位置取多_金额算法
{
    public class PlanInfo : IPlanBet
    {
        private I_UC_control UC_Control_;
        private string S_Index_;

        public OpenForYouyi.I_UC_control UC_Control
        {
            get
            {
                // Each read builds and initializes a new UC_PlanConf for cqssc, so two reads
                // return two different controls and UC_Control_ holds only the latest one.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.cqssc);
                return UC_Control_;
            }
        }
        #region IPlanBet 成员
        private bool s_OpenState;
        public bool S_OpenState
        {
            get { return s_OpenState; }
            set { s_OpenState = value; }
        }
        public string R_PlanGUID
        {
            get { return "{71681240-39C9-45E6-9CE5-19643376CA87}"; }
        }
        public string R_PlanName
        {
            get { return "指定位置取多_金额算法"; }
        }
        public string R_Versions
        {
            get { return "1.1"; }
        }

        private int s_MonitorGameIndex;
        public int S_MonitorGameIndex
        {
            get { return s_MonitorGameIndex; }
            set { s_MonitorGameIndex = value; }
        }

        private PlanExpandInfo expandInfo;
        public PlanExpandInfo ExpandInfo
        {
            get { return expandInfo; }
            set { expandInfo = value; }
        }
        #region IPlanBet 成员

        /// <summary>
        /// Serializes the whole object; members marked XmlIgnore, such as R_PlanGroupList, Tools,
        /// S_lastBetDataResult and each group's LastBetList, are left out.
        /// </summary>
        public string GetConf()
        {
            string s = Class_Serialize.XmlSerializeObject(this);

            return s;
        }


        /// <summary>
        /// Copies settings from a loaded plan into this instance but keeps the existing group
        /// objects: groups are matched by S_GroupName and updated in place, and unmatched incoming
        /// groups are added by reference.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;

            if (info.ExpandInfo!=null)
            {
                if (this.ExpandInfo==null)
                {
                    this.ExpandInfo = new PlanExpandInfo();
                }
                this.ExpandInfo.SetInfo( info.ExpandInfo );
            }

            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;

            // Dropping the cut table makes GetMoney rebuild it from the new CutContent on its next
            // call; lastMoney and startCutMoney are kept, so compounding continues from the last
            // stake.
            this.dic_MoneyCut = null;

            this.StartMoney = info.StartMoney;
            this.MaxMoney = info.MaxMoney;

            if (this.PlanGroupInfo == null)
            {
                this.PlanGroupInfo = new List<PlanGroup>();
            }

            foreach (PlanGroup item in info.PlanGroupInfo)
            {
                // Find returns the first match, so if group names repeat, only the first existing
                // group with that name is updated.
                var a = this.PlanGroupInfo.Find(x => x.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (a != null)
                {
                    a.PlanInfo.SetConf(item.PlanInfo);

                    a.Betlocation = item.Betlocation;
                    a.SelectIndex = item.SelectIndex;
                    a.type = item.type;
                }
                else
                {
                    this.PlanGroupInfo.Add(item);
                }

            }

        }


        /// <summary>
        /// Returns the deserialized plan, or null when deserialization fails. With Initialize true
        /// the plan is returned without touching this instance; otherwise a plan whose R_PlanName
        /// matches is merged through SetConf(PlanInfo).
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo a = new PlanInfo();
            a = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, a);
            if (a == null)
            { return a; }

            if (Initialize)
            { return a; }

            if (a.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return a;
            }
            else
            {
                this.SetConf(a);
            }


            return a;

        }

        public string S_Index
        {
            get
            {
                // A blank or whitespace value falls back to the default label, so the getter never
                // returns an empty name.
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案188";
                }

                return S_Index_;
            }
            set { S_Index_ = value; }
        }

        private BetPlanMode s_PlanMode;
        public BetPlanMode S_PlanMode
        {
            get { return s_PlanMode; }
            set { s_PlanMode = value; }
        }

        private QiQiGunConf s_QQGconf;
        public QiQiGunConf S_QQGconf
        {
            get { return s_QQGconf; }
            set { s_QQGconf = value; }
        }

        private double s_GetMoneyEnd;
        public double S_GetMoneyEnd
        {
            get { return s_GetMoneyEnd; }
            set { s_GetMoneyEnd = value; }
        }

        private double s_LostMoneyEnd;
        public double S_LostMoneyEnd
        {
            get { return s_LostMoneyEnd; }
            set { s_LostMoneyEnd = value; }
        }

        /// <summary>
        /// Builds a new list on every read, so adding or removing items on the result does not
        /// change PlanGroupInfo; the group objects themselves are shared.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get { return this.PlanGroupInfo.ToList<IPlanGroup>(); }
        }

        private List<PlanGroup> planGroupInfo;
        /// <summary>
        /// 方案组
        /// </summary>
        public List<PlanGroup> PlanGroupInfo
        {
            get { return planGroupInfo; }
            set { planGroupInfo = value; }
        }

        #endregion

        private GameTools Tools_;
        [System.Xml.Serialization.XmlIgnore]
        public GameTools Tools
        {
            get
            {
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
            set { Tools_ = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        private Dictionary<int, double> dic_MoneyCut = null;
        /// <summary>
        /// -1 marks that no stake has been recorded yet; GetBetData then seeds it with StartMoney.
        /// </summary>
        private double lastMoney = -1;
        public double StartMoney { get; set; }
        /// <summary>
        /// A value of zero or less turns off the upper cap in GetBetData.
        /// </summary>
        public double MaxMoney { get; set; }

        #endregion


        Template_GroupAlone TemplatePlan { get; set; }

        public Dictionary<string, List<Struct_UserBet>> GetBetData(StructY.Struct_PlanItem planItem)
        {

            // The template is created once and wired to this instance's two callbacks, and later
            // rounds reuse it.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();

                TemplatePlan.OnCreateBetContent = CreateBetContent;
                TemplatePlan.OnGetMoney = GetMoney;
            }
            List<Struct_UserBet> resultMutilList =  new List<Struct_UserBet>();


            var dic = TemplatePlan.GetBetData(planItem, this);
            const string method = "算出金额";
            if (lastMoney == -1)
            {
                lastMoney = StartMoney;
            }

            //获取第几次投注,方案跑过几次
            int index = R_PlanGroupList.Where(a => a.PlanInfo.S_OpenState).Sum(a => a.PlanInfo.StatisticsInfo.IsWinNum) - R_PlanGroupList.Where(a => a.PlanInfo.S_OpenState).Sum(a => a.PlanInfo.StatisticsInfo.NoWinNum);
            // The first round after construction uses index 0 whatever the statistics say;
            // ResetBetMoney does not rearm this flag.
            if (!startCutMoney)
            {
                index = 0;
                startCutMoney = true;
            }
            



            double money = 0;

            // Find takes only the first open group, and its O_LostBetContent decides whether
            // compounding applies to the whole round.
            var planGroup = R_PlanGroupList.Find(a => a.PlanInfo.S_OpenState);//找出当前投注的组(为押 组) s
        
            // Compounding needs a built cut table and a non-empty losing-bet record on the open
            // group; otherwise the stake falls back to StartMoney.
            if (dic_MoneyCut != null && planGroup != null && planGroup.PlanInfo.O_LostBetContent != null && planGroup.PlanInfo.O_LostBetContent.Count > 0)
            {
                if (!dic_MoneyCut.ContainsKey(index))
                {
                    Tu_System.log(LogRank.Warnning, "[{0}] 获取金额错误,因为没有包含输赢: " + index + "的算法..", method);
                    money = StartMoney;
                }
                else
                {
                    // Example: lastMoney 100 with multiplier 1.5 at index 2 gives 150. Math.Round
                    // with no mode rounds halves to even, so 2.5 becomes 2.
                    money = Math.Round(lastMoney * dic_MoneyCut[index], 0);

                }
            }
            else
            {
                //未投注
                money = StartMoney;
            }

            // && binds tighter than ||, so this reads money < StartMoney || (money > MaxMoney &&
            // MaxMoney > 0). With StartMoney 10 and MaxMoney 200, a computed 300 resets to 10;
            // with MaxMoney 0 it stays 300.
            if (money < StartMoney || money > MaxMoney && MaxMoney > 0)
            {
                money = StartMoney;
            }


            // Every non-blank bet from every group gets the same stake and goes into one list;
            // bets with blank content are dropped.
            foreach (var item in dic)
            {
                foreach (Struct_UserBet ub in item.Value)
                {
                    if (Tu_string.NotNullOrWhite(ub.BetContet))
                    {
                        ub.BetMoney = money;
                        resultMutilList.Add(ub);
                    }
                }
            }
            //结果

            if (resultMutilList.Count > 0)
            {
                lastMoney = money;///保存当前的

                // The template's per-group keys are replaced by a single 第1组 entry, so callers
                // always see exactly one key.
                dic.Clear();
                dic.Add("第1组", resultMutilList);
            }
            else
            {
                //第一个组为没有资金

                dic.Clear();
                // With nothing to bet, lastMoney keeps the previous stake, so the next compounding
                // step starts from it.
                dic.Add("第1组", new List<Struct_UserBet>());
            }


            return dic;
        }

        bool startCutMoney = false;
        /// <summary>
        /// 控制输赢内容
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        private double GetMoney(StructY.Struct_PlanItem planItem, IPlanGroup group)
        {
            // Parsing runs only while dic_MoneyCut is null, that is once after construction or
            // after SetConf. Later calls just return 0, and GetBetData sets every stake itself
            // anyway.
            if (dic_MoneyCut == null)
            {
                ///初始化 Money_Cut
                dic_MoneyCut = new Dictionary<int, double>();
                // Each entry is split at '=': the left side becomes the integer key and the right
                // side the multiplier, so "2=1.5" maps 2 to 1.5. When a key repeats, the first
                // entry wins.
                foreach (string item in group.PlanInfo.BetMoney.CutContent)
                {
                    int key = Tu_string.TryParseInt(Tu_string.GetLeft_k(item, "=").Trim(), false);
                    double val = Tu_string.TryParseDouble(Tu_string.GetRight_K(item, "=", false).Trim(), false);
                    if (!dic_MoneyCut.ContainsKey(key))
                    {
                        dic_MoneyCut.Add(key, val);
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// 控制头内容
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        List<string> CreateBetContent(StructY.Struct_PlanItem planItem, IPlanGroup group)
        {
            const string method = "创建投注内容";
            List<string> betList = new List<string>();

            // group must be a PlanGroup; any other IPlanGroup makes this cast throw
            // InvalidCastException.
            PlanGroup group_ = (PlanGroup)group;
            // ballCount is the number of positions in the current game. Selected indexes are
            // 1-based, and any index above ballCount stands for the sum of all winning numbers.
            int ballCount = StaticTools.GetGameScopeLoation(this.S_GameType).Count;

            Dictionary<string, int> dicTarget = new Dictionary<string, int>();///统计 可能是1大 或 2双 3龙
            foreach (int item in group_.SelectIndex)
            {
                string target = "";
                int ballValue = 0;
                if (item > ballCount)
                {
                    ballValue = planItem.WinningNums.Sum();
                }
                else
                {
                    ballValue = planItem.WinningNums[item - 1];
                }

                if (group_.type == StructY.Struct_ShuangMianGroup.单双)
                {
                    target = GameTools.GetBallNumDanShuang(ballValue, false);
                }
                else if (group_.type == StructY.Struct_ShuangMianGroup.大小)
                {
                    // The last argument tells the classifier whether ballValue is a sum rather
                    // than a single ball.
                    target = GameTools.GetBallNumDaXiao(this.S_GameType, ballValue, false, item > ballCount);
                }
                else if (group_.type == StructY.Struct_ShuangMianGroup.龙虎)
                {
                    // 龙虎 is worked out from the whole draw and the position, not from ballValue.
                    target = GameTools.GetBallNumLongHu(this.S_GameType, planItem.WinningNums, item, false);
                }


                // If type matches none of the three branches, target stays empty and is still
                // counted.
                if (!dicTarget.ContainsKey(target))
                {
                    dicTarget.Add(target, 0);
                }
                dicTarget[target]++;///选择该目标投注
            }

            // OrderBy is stable, so among targets with equal counts, the one first seen in
            // SelectIndex order comes first.
            var lastBetContent = from a in dicTarget
                                 orderby a.Value descending
                                 select a;

            ///获取投注结果,如果统计中选择目标位置的 未选择目标位置的(选择第二个目标)
            string targetBall = lastBetContent.First().Key;


            ///两个位置的个数相同,并且 LastBetList 不为null,则使用上一次的投注内容
            if (group_.LastBetList != null && lastBetContent.Count() > 1 && lastBetContent.First().Value == lastBetContent.Last().Value)
            {
                // Reached only when there are at least two distinct targets and the top and bottom
                // counts are equal, meaning every target ties; for example, positions giving 大 and
                // 小 once each repeat the previous list. Without a previous list, the first-seen
                // target is used.
                betList = new List<string>(group_.LastBetList);
            }
            else
            {
                // Example: targetBall 大 with Betlocation [1, 3] gives one entry per location, each
                // made of the location's Chinese name, a space, then 大.
                group_.Betlocation.ForEach(a =>
                    {
                        string locationName = StaticTools.GetLocationChinese(this.S_GameType, a);
                        betList.Add(locationName + " " + targetBall);
                    }
                );
            }


            // Stored on every call, repeats included, so the next tie reuses this exact list.
            group_.LastBetList = new List<string>(betList);
            //生成的结果

            return betList;
        }

        #region IPlanBet 成员

        /// <summary>
        /// Shows a message box and always returns an empty string.
        /// </summary>
        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }

        private bool winningStop = false;
        public bool WinningStop
        {
            get { return winningStop; }
            set { winningStop = value; }
        }

        #endregion

        #region IPlanBet 成员

        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get;
            set;
        }

        /// <summary>
        /// 重置投注额,
        /// </summary>
        /// <returns>返回重置后的首次投注金额</returns>
        public double ResetBetMoney()
        {
            // Only lastMoney is cleared here; startCutMoney and dic_MoneyCut keep their state.
            foreach (var item in PlanGroupInfo)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            // The compounding base is cleared so the next bet starts again from StartMoney.
            lastMoney = -1;
            return StartMoney;
        }

        private string o_LastBetDataResultGameIndex;
        public string O_LastBetDataResultGameIndex
        {
            get { return o_LastBetDataResultGameIndex; }
            set { o_LastBetDataResultGameIndex = value; }
        }

        public BetPlanType R_PlanType
        {
            get { return BetPlanType.固定; }
        }

        /// <summary>
        /// Returns a new list of the four supported games on each read.
        /// </summary>
        public List<GameType> R_SupportGame
        {
            get
            {
                return new List<GameType>()
                {
                     GameType.cqssc,
                    GameType.pk10,
                    GameType.wfc,
                    GameType.xync
                };
            }
        }


        private GameType s_GameType;
        public GameType S_GameType
        {
            get { return s_GameType; }
            set { s_GameType = value; }
        }
        #endregion

    }
}
