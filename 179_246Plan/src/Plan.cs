/*
 * Builds bet lines for each plan group from a single drawn number. The group applies every CutMode
 * expression to that number and bets the last digit of each result on its chosen positions.
 * GetBetData hands the groups to a Template_GroupAlone, which calls back into CreateBetContent.
 * That callback compares last round's numbers with the new draw, then either keeps the stake or
 * asks the group's money progression for a new one. GetConf serializes the plan to XML, and
 * SetConf parses that text and merges it into the live instance group by group name; XmlIgnore
 * members such as CutResNums live only in memory.
 */
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace _246_号码多个加减投位置_Plan
{
    public class PlanInfo : IPlanBet
    {
        /// <summary>
        /// 方案配置界面
        /// </summary>
        private I_UC_control UC_Control_;

        /// <summary>
        /// A new configuration control is created and initialized on every read, replacing the one
        /// held in UC_Control_.
        /// </summary>
        public OpenForYouyi.I_UC_control UC_Control
        {
            get
            {
                this.UC_Control_ = new UC_PlanConf();
                this.UC_Control_.initialize(OpenForYouyi.GameType.saiche);
                return this.UC_Control_;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                return new List<GameType>()
                {
                    GameType.nonongchang
                };
            }
        }

        public OpenForYouyi.GameType S_GameType { get; set; }

        string S_Index_ = "方案246";

        /// <summary>
        /// 玩法->GUID
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                return "{F9ECA4FE-8504-481C-81B9-8AA32E9A6904}";
            }
        }

        /// <summary>
        /// 玩法->方案名
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "号码多个加减投位置";
            }
        }

        /// <summary>
        /// 玩法->方案类型
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.Double;
            }
        }

        /// <summary>
        /// 配置文件->索引
        /// </summary>
        public string S_Index
        {
            get
            {
                return S_Index_;
            }
            set
            {
                S_Index_ = value;
            }
        }

        /// <summary>
        /// 玩法->版本号
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_Versions
        {
            get
            {
                return "1.0";
            }
        }

        public int S_MonitorGameIndex { get; set; }

        public PlanExpandInfo ExpandInfo { get; set; }

        /// <summary>
        /// XmlIgnore members, including each group's CutResNums, are left out of the returned text,
        /// so they are rebuilt after a reload.
        /// </summary>
        public string GetConf()
        {
            string c = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return c;
        }

        public BetPlanMode S_PlanMode { get; set; }

        public QiQiGunConf S_QQGconf { get; set; }

        public double S_GetMoneyEnd { get; set; }

        public double S_LostMoneyEnd { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            // Returns a new list on each read, so changes to it do not reach ListGroup; with no
            // groups it is empty rather than null.
            get
            {
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                else
                    return ListGroup.ToList<IPlanGroup>();
            }
        }

        public bool S_OpenState { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public bool WinningStop { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> S_lastBetDataResult { get; set; }

        public List<PlanGroup> ListGroup { get; set; }

        /// <summary>
        /// 游戏工具
        /// </summary>
        private GameTools Tools_ { get; set; }

        /// <summary>
        /// Created on first use and reused afterwards.
        /// </summary>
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
        }

        /// <summary>
        /// 处理模式
        /// </summary>
        public List<string> CutMode { get; set; }

        /// <summary>
        /// The template is created once and wired to CreateBetContent, so later calls reuse the
        /// same template for every group.
        /// </summary>
        Template_GroupAlone TemplatePlan { get; set; }
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }

            return TemplatePlan.GetBetData(planItem, this);
        }

        List<string> CreateBetContent(OpenForYouyi.StructY.Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup itemGroup = group as PlanGroup;
            List<string> betList = new List<string>();
            double betMoney = 0;
            int tempWinningCount = 0;
            int temploseCount = 0;
            // CutResNums holds last round's numbers; it is null on a group's first call and after
            // a reload, so both counters stay zero then.
            if (itemGroup.CutResNums != null && itemGroup.CutResNums.Count > 0)
            {
                // A hit counts when a previous cut number appears among the winning numbers at any
                // of the group's bet positions.
                List<int> newWinNums = Tools.GetLocationWinningNums(planItem.WinningNums, itemGroup.BetLocation);
                foreach (var item in itemGroup.CutResNums)
                {
                    if (newWinNums.Contains(item))
                    {
                        tempWinningCount++;
                    }
                    else
                    {
                        temploseCount++;
                    }
                }
            }

            // Two or more hits restart the money progression and clear the remembered stake.
            // Exactly one hit does neither, but it still reaches the else branch below and takes
            // the next amount from the progression.
            if (tempWinningCount > 1)
            {
                itemGroup.PlanInfo.BetMoney.ResetContent();
                itemGroup.PlanInfo.O_LostBetMoney = 0;
            }

            // With no hits the previous stake is reused unchanged, unless the remembered stake is
            // -1, in which case the progression supplies one.
            if (tempWinningCount == 0 && itemGroup.PlanInfo.O_LostBetMoney != -1)
            {
                betMoney = itemGroup.PlanInfo.O_LostBetMoney;
            }
            else
            {
                betMoney = Class_tools.Tu_string.TryParseDouble(itemGroup.PlanInfo.BetMoney.GetMoney(this, itemGroup, planItem),false);
            }
            // The chosen stake is remembered for the next round's no-hit case.
            itemGroup.PlanInfo.O_LostBetMoney = betMoney;

            itemGroup.CutResNums = new List<int>();
            // SelectIndex is 1-based into the drawn numbers.
            var thisNum = planItem.WinningNums[itemGroup.SelectIndex - 1];
            CutMode.ForEach((a) =>
            {
                // This is string concatenation, not arithmetic: a drawn 7 with the CutMode entry
                // "+5" gives "7+5", and a drawn 0 is written as 10, giving "10+5".
                string s = thisNum + a;
                if(thisNum==0)
                {
                    s = 10 + a;
                }
                // An expression that fails to evaluate or parse adds neither a cut number nor bet
                // lines; the loop goes on with the next CutMode entry.
                try
                {
                    // The text is evaluated as JavaScript and only the last character of the
                    // integer's text is kept. For example, "7+5" gives 12 and then 2, and "3-5"
                    // gives -2 and then 2.
                    int cutRes = Class_tools.Tu_string.TryParseInt(Tu_string.TryParseInt(Tu_System.ExecuteJSEval(s.ToString(), s.ToString()),false).ToString().ToArray().Last(), false);
                    // A 0 digit becomes 10 when StaticTools.ExceptGame returns true for the
                    // configured game against saiche.
                    if (cutRes == 0 && StaticTools.ExceptGame(S_GameType, GameType.saiche))
                    {
                        cutRes = 10;
                    }
                    itemGroup.CutResNums.Add(cutRes);

                    // Each cut number yields one line per bet position, so a round produces
                    // CutMode.Count times BetLocation.Count lines. Each line holds the position
                    // text, a space, the number, "$", the stake and the progression's cut index in
                    // brackets.
                    itemGroup.BetLocation.ForEach(l =>
                    {
                        string showSelectIndex = GameTools.GetLocationChinese(S_GameType, l);
                        double showMoney = betMoney;
                        betList.Add(showSelectIndex + " " + cutRes + "$" + showMoney + "[" + itemGroup.PlanInfo.BetMoney.GetCutIndex + "]");
                    });

                }
                catch { }
            });

            var q = betList;
            return q;
        }

        /// <summary>
        /// Restarts every group's money progression without touching the remembered stakes.
        /// </summary>
        public double ResetBetMoney()
        {
            double ret = 0;
            foreach (var group in ListGroup)
            {
                group.PlanInfo.BetMoney.ResetContent();
            }
            return ret;
        }
        /// <summary>
        /// 设置配置文件
        /// </summary>
        /// <param name="confXml">配置文件内容</param>
        /// <returns>方案实例</returns>
        public IPlanBet SetConf(string confXml,bool Initialize)
        {
            // The text is parsed into a fresh instance, and that instance, not this one, is what
            // the method returns. It is copied into this plan only when Initialize is false and
            // the plan names match; a null result is returned as is.
            PlanInfo plan = new PlanInfo();
            plan = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, plan);
            if (plan == null)
            {
                return plan;
            }

            if (Initialize)
            {
                return plan;
            }

            // Text saved from a different plan shows a message and leaves this instance unchanged.
            if (plan.R_PlanName != R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return plan;
            }


            SetConf(plan);
            return plan;


        }

        /// <summary>
        /// Copies settings from info into this instance instead of replacing it; afterwards CutMode
        /// refers to the same list object as info.CutMode.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is merged through SetInfo only when the source has one; otherwise the
            // current value stays.
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null)
                {
                    ExpandInfo = new PlanExpandInfo();
                }
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            S_Index = info.S_Index;
            S_PlanMode = info.S_PlanMode;
            S_QQGconf = info.S_QQGconf;
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;
            CutMode = info.CutMode;

            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            
            // Groups are matched by S_GroupName. A matched group keeps its own object and
            // CutResNums, takes the new settings, and gets BetLocation as a copied list. An
            // unmatched group is added as info's own object, and groups missing from info stay in
            // the list.
            foreach (var item in info.ListGroup)
            {
                PlanGroup outman = ListGroup.Find(a =>
                {
                    return a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName;
                });
                if (outman != null)
                {
                    outman.PlanInfo.SetConf(item.PlanInfo);
                    outman.SelectIndex = item.SelectIndex;
                    outman.BetLocation = item.BetLocation.ToList();
                }
                else
                {
                    ListGroup.Add(item);
                }
            }
        }

        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }

        public PlanInfo()
        {

        }
    }

    /// <summary>
    /// 玩法->玩法分组
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// 配置文件->方案信息
        /// </summary>
        public OpenForYouyi.StructY.Struct_PlanGroup PlanInfo { get; set; }

        /// <summary>
        /// 1-based position in the draw's WinningNums whose number feeds the CutMode expressions.
        /// </summary>
        public int SelectIndex { get; set; }
        /// <summary>
        /// Positions that the cut numbers are bet on; the next round checks hits against the
        /// winning numbers at these positions.
        /// </summary>
        public List<int> BetLocation { get; set; }
        /// <summary>
        /// Numbers produced by the last CreateBetContent call for this group; they are not
        /// serialized, so they are lost on reload.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<int> CutResNums { get; set; }
    }

}
