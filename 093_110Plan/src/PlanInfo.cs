/*
 * Defines a PK10 monitoring bet plan that saves its settings as XML and bets on one draw position
 * after a run of watched numbers. GetBetData passes the plan to a shared template along with the
 * CreateBetContent callback. That callback refreshes each group's draw history, updates its
 * counters and returns the bet strings. SetConf reads saved XML and merges it into the live plan,
 * matching groups by name so that existing groups keep their runtime counters. PlanGroup holds
 * each group's saved settings and the counters that are left out of XML.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using Class_tools;
using System;
using System.Xml.Serialization;
using System.Linq;

namespace _110_位置号码长龙_Plan
{
    public class PlanInfo : IPlanBet
    {
        #region 方案基本设置与初始化
        private I_UC_control UC_Control_;
        public I_UC_control UC_Control
        {
            // Each read builds and initializes a new control for PK10, so callers do not share a
            // control instance.
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.PK10);
                return UC_Control_;
            }
        }

        /// <summary>
        /// Properties marked XmlIgnore are left out when GetConf serializes the plan, so the fixed
        /// plan identity and runtime state never reach the saved XML.
        /// </summary>
        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get { return new List<GameType>() { GameType.PK10 }; }
        }
        public GameType S_GameType { set; get; }
        [XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{28B9789E-0D10-4F23-A43E-D993F8D78787}"; }
        }
        [XmlIgnore]
        public string R_PlanName
        {
            get { return "位置号码长龙"; }
        }
        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.MonitorPlan; }
        }

        string S_Index_ = "方案110";
        public string S_Index
        {
            set
            {
                S_Index_ = value;
            }
            get
            {
                return S_Index_;
            }
        }

        [XmlIgnore]
        public string R_Versions
        {
            get { return "1.0"; }
        }
        /// <summary>
        /// 监控的游戏
        /// </summary>
        public int S_MonitorGameIndex { set; get; }
        public PlanExpandInfo ExpandInfo { set; get; }
        public string GetConf()
        {
            string xml = Class_Serialize.XmlSerializeObject(this);
            return xml;
        }

        public BetPlanMode S_PlanMode
        {
            set; get;
        }

        public QiQiGunConf S_QQGconf
        {
            set; get;
        }

        public double S_GetMoneyEnd
        {
            set; get;
        }

        public double S_LostMoneyEnd
        {
            set; get;
        }
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            // Returns a new list on each read, so adding or removing entries in the result does
            // not change ListGroup.
            get
            {
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                else
                {
                    return ListGroup.ToList<IPlanGroup>();
                }
            }
        }
        /// <summary>
        /// 方案运行开关
        /// </summary>
        public bool S_OpenState { set; get; }
        [XmlIgnore]
        public bool WinningStop
        {
            set; get;
        }

        /// <summary>
        /// 上一次投注分析结果
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { set; get; }

        public List<PlanGroup> ListGroup { get; set; }

        GameTools Tools_;
        [XmlIgnore]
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

        Template_GroupAlone TemplatePlan;

        /// <summary>
        /// The template is created once, on the first call, and keeps CreateBetContent as its
        /// callback for every later call.
        /// </summary>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// 获取下注内容的函数
        /// </summary>
        /// <returns>
        /// 如果未返回任何内容则表示不下注
        /// </returns>
        List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup tmpGroup = (PlanGroup)group;
            List<string> FinalBetContent = new List<string>();
            var tmphistory = tmpGroup.Winhistory;
            // History is passed by ref and stored back on the group only when the lookup succeeds.
            if (!Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, tmpGroup.PlanInfo, ref tmphistory, tmpGroup.FolwLine + 1, false, SortOrder.Descending))
            {
                return null;
            }
            tmpGroup.Winhistory = tmphistory;
            // Betting stops and the counters reset once the allowed number of consecutive bets is
            // used up, or when planItem reports that the last result was not a win.
            if (tmpGroup.lastBetNum >= tmpGroup.StopBuyLine || (!planItem.LastIsWin))
            {
                tmpGroup.lastBetNum = 0;
                tmpGroup.hasApper = 0;
            }
            // Counting happens only when no bet is in progress. The current draw at the position
            // must be a watched number, and the last history entry at that position must not be
            // one. Each history entry with a watched number at that position adds one to hasApper.
            if (tmpGroup.lastBetNum < 1 && tmpGroup.ApperNums.Contains(planItem.WinningNums[tmpGroup.Loation - 1]) && (!tmpGroup.ApperNums.Contains(tmpGroup.Winhistory.Last().GameNum[tmpGroup.Loation - 1])))
            {
                for (int i = 0; i < tmpGroup.Winhistory.Count; i += 1)
                {
                    int tmpnum = tmpGroup.Winhistory[i].GameNum[tmpGroup.Loation - 1];
                    if (tmpGroup.ApperNums.Contains(tmpnum))
                    {
                        tmpGroup.hasApper += 1;
                    }
                }
            }
            // While a bet is in progress, the count is skipped and hasApper keeps its value, so
            // betting goes on. Example with FolwLine 3 and StopBuyLine 2: a count of 3 places a
            // bet and lastBetNum becomes 1. The next round, if it is a win, bets again and
            // lastBetNum becomes 2. The round after that resets the counters and counts again.
            if (tmpGroup.hasApper == tmpGroup.FolwLine)
            {
                tmpGroup.lastBetNum += 1;
                string chineseloacation = GameTools.GetLocationChinese(S_GameType, tmpGroup.Loation);
                foreach (var item in tmpGroup.ApperNums)
                {
                    // Each bet line is the Chinese position name, a space and one watched number.
                    FinalBetContent.Add(chineseloacation + " " + item);
                }
            }
            else
            {
                tmpGroup.hasApper = 0;
            }
            return FinalBetContent;
        }

        /// <summary>
        /// Clears the bet amount state of every group and always returns 0.
        /// </summary>
        public double ResetBetMoney()
        {
            double result = 0;
            if (ListGroup == null)
            {
                return result;
            }
            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return result;
        }

        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo plan = new PlanInfo();
            // A fresh instance receives the deserialized XML, so a null result is returned as is.
            plan = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, plan);
            if (plan == null)
            {
                return plan;
            }
            // During initialization, the parsed plan is returned without being merged into this
            // instance.
            if (Initialize)
            {
                return plan;
            }
            if (plan.R_PlanName != R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return plan;
            }
            SetConf(plan);
            return plan;
        }

        /// <summary>
        /// Copies plan-level settings, then merges groups by S_GroupName. A matched group gets its
        /// saved settings updated in place and keeps hasApper, lastBetNum and Winhistory. An
        /// unmatched incoming group is added as the same object. Groups missing from info are kept.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            if (info.ExpandInfo != null)
            {
                if (this.ExpandInfo == null)
                {
                    this.ExpandInfo = new PlanExpandInfo();
                }
                // ExpandInfo is created if needed and then merged through SetInfo, so the existing
                // object is not replaced.
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }
            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            if (info.ListGroup == null)
            {
                return;
            }
            foreach (var item in info.ListGroup)
            {
                PlanGroup tmpa = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (tmpa != null)
                {
                    tmpa.PlanInfo.SetConf(item.PlanInfo);
                    tmpa.Loation = item.Loation;
                    // Copies ApperNums into a new list so the live group does not share a list
                    // with the parsed configuration.
                    tmpa.ApperNums = new List<int>(item.ApperNums);
                    tmpa.FolwLine = item.FolwLine;
                    tmpa.StopBuyLine = item.StopBuyLine;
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

        #endregion
    }
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        public Struct_PlanGroup PlanInfo { set; get; }

        /// <summary>
        /// Position watched in each draw, counted from 1.
        /// </summary>
        public int Loation { set; get; }

        /// <summary>
        /// Numbers watched and bet on at that position.
        /// </summary>
        public List<int> ApperNums { set; get; }

        /// <summary>
        /// Number of matching history entries needed to start betting. The history lookup is called
        /// with this value plus one.
        /// </summary>
        public int FolwLine { set; get; }

        /// <summary>
        /// Maximum number of consecutive bets before the counters reset.
        /// </summary>
        public int StopBuyLine { set; get; }

        /// <summary>
        /// Runtime counters and history are not saved to XML and start from their defaults after
        /// loading.
        /// </summary>
        [XmlIgnore]
        public int hasApper { set; get; }

        [XmlIgnore]
        public int lastBetNum { get; set; }
        [XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory { get; set; }
    }
}
