/*
 * Holds the configuration and bet logic of an amount-based betting plan for the ssc game type. The
 * whole object is saved as XML by GetConf, and SetConf(string, bool) reads it back into a fresh
 * instance, which it merges into this one through SetConf(PlanInfo) unless it is only
 * initializing. GetBetData builds a Template_GroupAlone once and hands it two callbacks.
 * CreateBetContent turns each group's positions and numbers into bet lines, and GetMoney picks the
 * group's next amount by an index that moves with the last winning report. PlanGroup carries each
 * group's positions, numbers, amounts and that index, which is not saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Class_tools;

using OpenForYouyi;
using OpenForYouyi.StructY;

using System.Xml.Serialization;

using OpenForYouyi.Template;

namespace _200_金额投注
{
    /// <summary>
    /// 方案配置
    /// </summary>
    public class PlanInfo : IPlanBet
    {

        #region 基本属性

        private I_UC_control UC_Control_;

        /// <summary>
        /// 控件界面
        /// </summary>
        public I_UC_control UC_Control
        {
            get 
            {
                // Each read builds and initializes a new UC_PlanConf and overwrites the field, so
                // callers never get back a control from an earlier read.
                UC_Control_ = new UC_PlanConf ();
                UC_Control_.initialize(GameType.ssc);
                return UC_Control_;
            }
        }

        /// <summary>
        /// 方案ID
        /// </summary>
        public string R_PlanGUID
        {
            get { return "{BDEEC0F4-CEFC-40AC-B6D7-5DA41D06DE71}"; }
        }

        /// <summary>
        /// 方案名
        /// </summary>
        public string R_PlanName
        {
            get { return "金额投注"; }
        }

        /// <summary>
        /// 方案类型
        /// </summary>
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.BetMoney; }
        }

        /// <summary>
        /// 版本
        /// </summary>
        public string R_Versions
        {
            get { return "1.2"; }
        }


        private string S_Index_;
        public string S_Index
        {
            get 
            { 
                // An unset or whitespace value reads as "200", so assigning an empty string still
                // gives "200" when read.
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "200";
                }
                return S_Index_; 
            }
            set
            { 
                S_Index_ = value; 
            }
        }



        /// <summary>
        /// 监控的游戏,-1为不监控
        /// </summary>
        public int S_MonitorGameIndex { get; set; }


        /// <summary>
        /// 扩展配置
        /// </summary>
        public PlanExpandInfo ExpandInfo { get; set; }

        #endregion

        #region 配置信息

        /// <summary>
        /// 获取配置的XML信息
        /// </summary>
        /// <returns>XML字符串</returns>
        public string GetConf()
        {
            // XmlIgnore members (R_PlanGroupList, Tools, S_lastBetDataResult and
            // PlanGroup.MoneyIndex) are left out, and so are private members such as TemplatePlan,
            // since XmlSerializer writes only public members.
            string xml = Class_Serialize.XmlSerializeObject(this);
            return xml;
        }

        /// <summary>
        /// 设置配置
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
            // Only the values assigned below are merged, so WinningStop and MarkMoney keep their
            // current values.
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;

            // A null incoming ExpandInfo leaves the current one untouched rather than clearing it.
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null)
                {
                    ExpandInfo = new PlanExpandInfo();
                }
                ExpandInfo.SetInfo(info.ExpandInfo);
            }


            // Reading info.S_Index applies its "200" fallback, so an unset incoming index is
            // stored as "200".
            S_Index = info.S_Index;


            this.S_PlanMode = info.S_PlanMode;

            this.S_QQGconf = info.S_QQGconf;

            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;

            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }

            // Groups are matched by S_GroupName. A match takes the incoming settings, an unmatched
            // incoming group is added as is, and groups found only in this list stay. A matched
            // group keeps its own MoneyIndex, so its position in the amount sequence survives a
            // config save.
            foreach (var item in info.ListGroup)
            {
                // Where is lazy, so the filter runs again on each Count() and First() call below.
                var lst = ListGroup.Where(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (lst != null && lst.Count() > 0)
                {
                    lst.First().PlanInfo.S_OpenState = item.PlanInfo.S_OpenState;
                    lst.First().PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
                    lst.First().PlanInfo.S_FollowGameIndexNum = item.PlanInfo.S_FollowGameIndexNum;
                    lst.First().PlanInfo.S_MonitorGameIndex = item.PlanInfo.S_MonitorGameIndex;

                    // These two assignments share the incoming item's lists rather than copying
                    // them.
                    lst.First().betNums = item.betNums;
                    lst.First().SelectIndex = item.SelectIndex;

                    // The amounts are copied into a new list, so later edits to the incoming list
                    // don't reach this group.
                    lst.First().BetMoneys = new List<string>(item.BetMoneys);
                }
                else
                {
                    ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        /// 设置配置
        /// </summary>
        /// <param name="confXml">XML配置</param>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo info = new PlanInfo();
            // The result is checked for null, and a null result is returned to the caller as is.
            info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, info);

            if (info == null)
            {
                return info;
            }

            // When initializing, the parsed plan is returned without changing this instance.
            if (Initialize)
            {
                return info;
            }


            // A differing plan name shows a message and returns the parsed plan without merging
            // it.
            if (info.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }

            this.SetConf(info);
            return info;
        }


        #endregion

        #region 计划
        /// <summary>
        /// 仓位模式
        /// </summary>
        public BetPlanMode S_PlanMode { get; set; }

        /// <summary>
        /// 期期滚条件
        /// </summary>
        public QiQiGunConf S_QQGconf { get; set; }

        /// <summary>
        /// 输出盈利结束
        /// </summary>
        public double S_GetMoneyEnd { get; set; }

        /// <summary>
        /// 输出亏损结束
        /// </summary>
        public double S_LostMoneyEnd { get; set; }
        #endregion

        #region 计算方案

        /// <summary>
        /// 计划组(只读)
        /// </summary>
        [XmlIgnore()]
        public List<IPlanGroup> R_PlanGroupList
        {
            get 
            {
                if (ListGroup == null)
                {
                    // Each read returns a new list, so adding to or removing from it does not
                    // change ListGroup.
                    return new List<IPlanGroup>();
                }
                else
                {
                    return ListGroup.ToList<IPlanGroup>();
                }
            }
        }

        /// <summary>
        /// 计划组
        /// </summary>
        public List<PlanGroup> ListGroup { get; set; }
        #endregion

        private GameTools Tools_;

        [XmlIgnore()]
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
        /// 标记的金额
        /// </summary>
        public double MarkMoney { get; set; }

        private Template_GroupAlone TemplatePlan { get; set; }

        /// <summary>
        /// 获取方案投注数据
        /// </summary>
        /// <param name="planItem"></param>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created on the first call and reused after that, and its callbacks
            // stay bound to this instance.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
                TemplatePlan.OnGetMoney = GetMoney;
            }

            return TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// 创建投注内容
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup groupPlan = (PlanGroup)group;
            List<string> result = new List<string>();

            // The loops go position first, then number. SelectIndex [0,1] with betNums [3,5] gives
            // four lines: position 0 with 3 and 5, then position 1 with 3 and 5. Each line is the
            // position text, a space, and the number.
            foreach (var y in groupPlan.SelectIndex)
            {
                //获取位置中文
                string strChineseY = GameTools.GetLocationChinese(this.S_GameType, y);
                foreach (var num in groupPlan.betNums)
                {
                    result.Add(strChineseY + " " + num.ToString());
                }
            }
            return result;
        }

        /// <summary>
        /// 获取金额
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        private double GetMoney(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup groupPlan = (PlanGroup)group;

            // The index moves by the number of winning entries in the last report. No win advances
            // to the next amount, exactly one win keeps the current amount, and two or more start
            // over at the first amount.
            int winNum = groupPlan.PlanInfo.O_LastWinningReport.WinnReport.Where(a=>a.IsWinn == true).Count();
            double lostMoney = groupPlan.PlanInfo.O_LostBetMoney;

            List<string> Ms = groupPlan.PlanInfo.BetMoney.CutContent;

            int mi = groupPlan.PlanInfo.BetMoney.GetCutIndex;
            if (winNum == 0)
            {
                groupPlan.MoneyIndex++;
            }
            else if (winNum == 1)
            {
            }
            else
            {
                groupPlan.MoneyIndex = 0;
            }

            // MoneyIndex starts at -1. One win on the first call leaves it there, and this step
            // lifts it to 0. With no win on the first call it goes from -1 to 0 by itself.
            if (groupPlan.MoneyIndex < 0)
            {
                groupPlan.MoneyIndex = 0;
            }
            // Past the end of the list the sequence wraps to the first amount. With amounts
            // "1","2","4" and three losses in a row the index goes 0,1,2 and then wraps to 0.
            if (groupPlan.MoneyIndex >= groupPlan.BetMoneys.Count)
            {
                groupPlan.MoneyIndex = 0;
            }

            // Amounts are kept as strings as typed by the user and parsed here on every call. An
            // empty list gives no amount, 0, as an amount that does not parse does.
            double ms = groupPlan.BetMoneys.Count == 0 ? 0 : Tu_string.TryParseDouble(groupPlan.BetMoneys[groupPlan.MoneyIndex], false);
            return ms;
        }




        /// <summary>
        /// 帮助
        /// </summary>
        /// <returns></returns>
        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }

        #region 运行
        /// <summary>
        /// 启用
        /// </summary>
        public bool S_OpenState { get; set; }

        /// <summary>
        /// 中奖暂停,非监控状态下有效
        /// </summary>
        public bool WinningStop { get; set; }

        [XmlIgnore()]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

        /// <summary>
        /// 记录最后投注数据的GameIndex
        /// </summary>
        private string O_LastBetDataResultGameIndex { get; set; }
        #endregion

        /// <summary>
        /// Resets every group's BetMoney content. Each group's MoneyIndex is left unchanged, and
        /// the returned amount is always 0.
        /// </summary>
        public double ResetBetMoney()
        {
            double reductionMoney = 0;

            foreach (PlanGroup item in this.ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }

            return reductionMoney;
        }

        /// <summary>
        /// Each read builds a new list whose only entry is ssc.
        /// </summary>
        public List<GameType> R_SupportGame
        {
            get
            {
                List<GameType> supportGame = new List<GameType>();
                supportGame.Add(GameType.ssc);
                return supportGame;
            }
        }

        public GameType S_GameType { get; set; }
    }

    /// <summary>
    /// One plan group as it is saved and merged by PlanInfo. PlanInfo holds its state and money
    /// configuration, and the lists hold its positions, numbers and amounts.
    /// </summary>
    [Serializable()]
    public class PlanGroup : IPlanGroup
    {
        public Struct_PlanGroup PlanInfo { get; set; }

        /// <summary>
        /// 第几条
        /// </summary>
        public int GroupIndex { get; set; }

        /// <summary>
        /// 位置
        /// </summary>
        public List<int> SelectIndex { get; set; }

        /// <summary>
        /// 投注的号码
        /// </summary>
        public List<int> betNums { get; set; }

        /// <summary>
        /// 按金额投注的金额列表
        /// </summary>
        public List<string> BetMoneys { get; set; }

        /// <summary>
        /// 内容的当前位置
        /// </summary>
        [XmlIgnore()]
        public int MoneyIndex = -1;
    }
}
