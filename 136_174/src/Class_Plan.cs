/*
 * Runs a hand-mode pk10 betting plan that follows one number per group. It bets that group's
 * numbers or double-sided options at the position where the followed number landed in the draw.
 * The stake is sized from how the previous bet paid off. GetBetData gives a Template_AllCut two
 * callbacks: CreateBetContent builds the bet lines and GetMoney picks the amount. GetMoney builds
 * a percentage-to-multiplier table from MoneyStr on first use and caches it in dic_cut until
 * SetConf clears it. Settings are saved and loaded as XML through GetConf and SetConf, and groups
 * are merged by name.
 */
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using static Class_tools.Tu_System;
using static Class_tools.Tu_string;
namespace _174_号码追踪_百分比金额
{
    public class PlanInfo : IPlanBet
    {
        /// <summary>
        /// Each read creates and initializes a new UC_PlanConf for pk10, so every caller gets a
        /// fresh control and UC_Control_ holds only the latest one.
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                UC_Control_ = new UC_PlanConf();

                UC_Control_.initialize(GameType.pk10);

                return UC_Control_;
            }
        }
        I_UC_control UC_Control_;

        [XmlIgnore]
        public string R_PlanGUID { get; } = "{5E86B335-91DB-4934-9D6C-8BA73B6754DB}";

        [XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "号码追踪_百分比金额";
            }

        }

        [XmlIgnore]
        public BetPlanType R_PlanType { get; } = BetPlanType.hand;

        [XmlIgnore]
        public string R_Versions { get; } = "1.0";


        /// <summary>
        /// 监控的游戏期数编号
        /// </summary>
        public int S_MonitorGameIndex { get; set; }

        public PlanExpandInfo ExpandInfo { get; set; }

        /// <summary>
        /// Serializes the plan to XML. Members marked XmlIgnore, such as dic_cut and Tools, are
        /// left out, so the money table is rebuilt from MoneyStr after loading.
        /// </summary>
        public string GetConf()
        {
            string reValue = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return reValue;

        }

        /// <summary>
        /// Copies settings from info into this instance. MoneyStr and each matched group's BetNum
        /// go into new lists, so later edits to info's lists do not reach this plan.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            S_GameType = info.S_GameType;

            S_OpenState= info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null)
                    ExpandInfo = new PlanExpandInfo();
                ExpandInfo.SetInfo(info.ExpandInfo);
            }

            S_Index = info.S_Index;
            S_PlanMode = info.S_PlanMode;
            S_QQGconf = info.S_QQGconf;

            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;

            HaveMoney = info.HaveMoney;
            MinMoney = info.MinMoney;
            MaxMoney = info.MaxMoney;
            MoneyStr = new List<string>(info.MoneyStr);

            // Clearing the cached table makes the next GetMoney parse the new MoneyStr; without
            // this the old ranges would still be used.
            dic_cut = null;

            if (ListGroup == null)
                ListGroup = new List<PlanGroup>();

            PlanGroup item_now;
            // Groups are matched by S_GroupName. A matched group is updated in place and keeps its
            // own object, while an unmatched group from info is added as that same instance.
            // Groups found only here are kept.
            foreach (var item in info.ListGroup)
            {
                item_now = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (item_now != null)
                {
                    item_now.PlanInfo.SetConf(item.PlanInfo);
                    item_now.FollowNum = item.FollowNum;
                    item_now.BetNum = new List<string>(item.BetNum);
                }
                else
                {
                    ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        /// 根据保存的数据初始化方案(如果Initialize为真,则进行初始化而非赋值)
        /// </summary>
        /// <param name="confXml"></param>
        /// <param name="Initialize"></param>
        /// <returns>返回一个新的方案实例</returns>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // Returns null when deserialization fails. With Initialize true, the new instance is
            // returned untouched. A plan with a different name only shows a message box. A plan
            // with the same name is first copied into this instance, and then the deserialized
            // copy is returned.
            PlanInfo reValue = new PlanInfo();
            reValue = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, reValue);
            if (reValue == null)
            {
                return reValue;
            }

            if (Initialize == true)
            {
                return reValue;
            }

            if (reValue.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return reValue;
            }

            SetConf(reValue);
            return reValue;
        }





        #region 1.方案基础属性

        /// <summary>
        /// 方案序号
        /// </summary>
        string S_Index_;
        public string S_Index
        {
            get
            {
                // A blank or whitespace index reads as the default name, so setting "" still
                // displays 方案174.
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案174";
                }

                return S_Index_;
            }
            set
            {
                S_Index_ = value;
            }
        }

        /// <summary>
        /// 是否开启
        /// </summary>
        public bool S_OpenState { get; set; }

        /// <summary>
        /// 下单方式
        /// </summary>
        public BetPlanMode S_PlanMode { get; set; }

        /// <summary>
        /// 中器设置
        /// </summary>
        public QiQiGunConf S_QQGconf { get; set; }

        /// <summary>
        /// 赢了金额
        /// </summary>
        public double S_GetMoneyEnd { get; set; }

        /// <summary>
        /// 输了结束金额
        /// </summary>
        public double S_LostMoneyEnd { get; set; }


        /// <summary>
        /// 方案分组列表
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            // Builds a new list on each read, so adding to the result does not change ListGroup.
            get
            {
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return ListGroup.ToList<IPlanGroup>();
            }
        }

        public List<PlanGroup> ListGroup { get; set; }


        [XmlIgnore]
        /// <summary>
        /// 辅助变量
        /// </summary>
        private GameTools Tools_;
        [XmlIgnore]
        /// <summary>
        /// 辅助工具
        /// </summary>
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
        }

        [XmlIgnore]
        /// <summary>
        /// 冲量点金额
        /// </summary>
        public double MarkMoney { get; set; }



        /// <summary>
        /// 第一手
        /// </summary>
        public double HaveMoney { get; set; }

        public double MinMoney { get; set; }

        public double MaxMoney { get; set; }



        /// <summary>
        /// 投注金额
        /// </summary>
        public List<string> MoneyStr { get; set; }

        /// <summary>
        /// Maps an inclusive percentage range (low, high) to a bet multiplier. GetMoney fills it
        /// lazily, and it is not serialized.
        /// </summary>
        [XmlIgnore]
        public Dictionary<KeyValuePair<double, double>, double> dic_cut { get; set; }



        #endregion


        #region 2.IPlanBet 成员R_SupportGame

        /// <summary>
        /// Only pk10 is supported, matching the game the configuration control is initialized with.
        /// </summary>
        public List<GameType> R_SupportGame => new List<GameType>() { GameType.pk10 };

        public GameType S_GameType { get; set; }


        #endregion

        #region 3.IPlanBet 成员

        private Template_AllCut TemplatePlan { get; set; }

        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created once and reused; its callbacks are bound to this instance,
            // so later calls see the current settings.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_AllCut();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
                TemplatePlan.OnGetMoney = GetMoney;
            }

            return TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// 获取期望的下注金额,只输出金额数字 如  2,12,24,9,17,5,46,87,  
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        double GetMoney(Struct_PlanItem planItem, IPlanGroup group)
        {
            double betMoney = 0;




            // The table is built only when dic_cut is null, which is at first use or right after
            // SetConf.
            if (dic_cut == null)
            {
                dic_cut = new Dictionary<KeyValuePair<double, double>, double>();


                MoneyStr.ForEach(delegate (string a)
                {
                    // Each MoneyStr entry has the form low-high=multiplier. The left side is split
                    // on '-' with empty parts dropped, so a leading minus sign disappears here.
                    // For example, "10-20=1.5" gives the key (10, 20) with value 1.5.
                    string[] array = GetLeft_k(a, "=").Trim().Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                    double key = TryParseDouble(array[0]);
                    double key2 = TryParseDouble(array[1]);

                    // A leading '-' negates both bounds, and the key is then built swapped. For
                    // example, "-10-20=2" becomes -10 and -20, stored as (-20, -10).
                    if (a.StartsWith("-"))
                    {
                        key = -key;
                        key2 = -key2;
                    }

                    KeyValuePair<double, double> dic_key = new KeyValuePair<double, double>(key, key2);

                    if (a.StartsWith("-"))
                    {
                        dic_key = new KeyValuePair<double, double>(key2, key);
                    }

                    // When two entries produce the same range, only the first one is kept.
                    if (!dic_cut.ContainsKey(dic_key))
                    {
                        dic_cut.Add(dic_key, TryParseDouble(GetRight_K(a, "=", false)));
                    }
                });

            }


            // A value of -1 in O_LostBetMoney marks a group that has not bet yet, so its first
            // stake is HaveMoney.
            if (group.PlanInfo.O_LostBetMoney == -1)
            {
                betMoney = HaveMoney;  //首次下单,下第一手
            }
            else
            {
                // The percentage is the money marked on the last bet divided by the total staked,
                // where the total is the per-number amount times the number of bet lines. Example:
                // 10 on each of 5 numbers is 50 staked, and a marked 60 gives 120.
                var sonOne = group.PlanInfo.O_LastBetMarkMoney ;
                betNum = group.PlanInfo.O_LostBetContent.Count;
                var notSonOne = group.PlanInfo.O_LostBetMoney * betNum;


                var baifenbi = sonOne / notSonOne * 100;

                double targetBei = 0;

                // The delegate always returns false, so Any visits every entry. Where ranges
                // overlap, the last match in dictionary order wins.
                dic_cut.Any(delegate (KeyValuePair<KeyValuePair<double, double>, double> a)
                     {
                         if (baifenbi >= a.Key.Key && baifenbi <= a.Key.Value)
                         {
                             targetBei = a.Value;
                         }

                         return false;
                     });

                // With no matching range the multiplier stays 0, so the amount computes to 0. When
                // MinMoney is above 0, that amount then falls to MinMoney below.
                if (targetBei == 0)
                {
                    log(LogRank.Error, "[{0}] 没有找到金额算法为: " + baifenbi + " 的算法..", "获取金额");

                }
                betMoney = group.PlanInfo.O_LostBetMoney * targetBei;

                // Any result outside MinMoney..MaxMoney is set to MinMoney, not clamped to the
                // nearer bound. Continuing the example, the range 100-150=2 gives 10 × 2 = 20;
                // with limits 2..15 it would instead become 2.
                if (betMoney < MinMoney || betMoney > MaxMoney)
                {
                    betMoney = MinMoney;
                }
            }



            // Storing the amount replaces the -1 first-bet marker and becomes the per-number stake
            // for the next call.
            group.PlanInfo.O_LostBetMoney = betMoney;
            return betMoney;

        }
        /// <summary>
        /// //创建下注内容
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="group"></param>
        List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup itemGroup = (PlanGroup)group;

            List<string> reData = new List<string>();


            string logTitle = "创建投注内容";
            string strLocation = "";


            // The bet position is where the followed number appeared in this draw. FindIndex is
            // 0-based, so the index is made 1-based below before it is turned into a position
            // name.
            var index = planItem.WinningNums.FindIndex(a => a == itemGroup.FollowNum);


            // If the followed number is not in the draw, this group gets no bet lines.
            if (index == -1)
            {
                log(LogRank.Warning, "[{0}]  注意! 追踪号码在:" + Tu_string.JoinList(planItem.WinningNums) + "中不存在..", logTitle);
                return reData;
            }



            index = index + 1;
            strLocation = GameTools.GetLocationChinese(S_GameType, index);



            foreach (var item in itemGroup.BetNum)
            {

                // Numeric entries are formatted as ball numbers. Any other entry goes to the
                // double-sided formatter, which also receives the draw and the position.
                if (IsNumber_K(item))
                {
                    reData.Add(strLocation + " " + GameTools.FormatBallNum(S_GameType, item));
                }
                else
                {
                    reData.Add(strLocation + " " + GameTools.FormatBallNum_ShuangMian(planItem, index, item));
                }
            }


            // Records how many lines were built. GetMoney also writes this field, taking the count
            // from the previous bet content.
            betNum = itemGroup.BetNum.Count;
            return reData;
        }

        /// <summary>
        /// 检查上期是否中奖
        /// </summary>
        /// <param name="WinningNums"></param>
        /// <param name="odds"></param>
        /// <param name="itemGroup"></param>
        /// <returns></returns>
        bool CheckLastIsWinning(List<int> WinningNums, double odds, IPlanGroup itemGroup, out double markMoney)
        {
            bool WinningState = false;
            markMoney = 0;
            // With no previous game index, nothing is judged and the result is false with
            // markMoney 0. Otherwise JudgeBetIsWinning receives the bets by ref, and the MarkMoney
            // of every returned bet is summed.
            if (!string.IsNullOrWhiteSpace(itemGroup.PlanInfo.O_LostGameIndex))
            {


                List<Struct_UserBet> UserBet = itemGroup.PlanInfo.O_LostBetContent;


                WinningState = Tools.JudgeBetIsWinning(S_GameType, ref UserBet, WinningNums, odds);

                foreach (var item in UserBet)
                {
                    markMoney += item.MarkMoney;
                }


            }
            return WinningState;
        }

        #endregion

        #region 4.IPlanBet 成员

        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }

        #endregion


        [XmlIgnore]
        public bool WinningStop { get; set; }


        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

        [XmlIgnore]
        string O_LastBetDataResultGameIndex { get; set; }




        /// <summary>
        /// Resets the BetMoney state of every group; the return value is always 0.
        /// </summary>
        public double ResetBetMoney()
        {
            double reValue = 0;

            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }


            return reValue;
        }



        /// <summary>
        /// Number of bet lines, shared between CreateBetContent and GetMoney as instance state.
        /// </summary>
        int betNum = 0;

    }



    /// <summary>
    /// 下注分组基础信息
    /// </summary>
    [Serializable]
    public class PlanGroup:IPlanGroup
    {
        /// <summary>
        /// 计划内容
        /// </summary>
        public Struct_PlanGroup PlanInfo { get; set; }
        /// <summary>
        /// 组序号
        /// </summary>
        public int GroupIndex { get; set; }

        /// <summary>
        /// 追号位置
        /// </summary>
        public int FollowNum { get; set; }

        /// <summary>
        /// 追号的号码值
        /// </summary>
        public List<string> BetNum { get; set; }
    }

}
