/*
 * A group betting plan that builds each group's bets from recent draw history and round-trips its
 * settings as XML. GetBetData hands control to a lazily created Template_GroupAlone, which calls
 * back into CreateBetContent for each group. GetConf serializes this object, and SetConf(string,
 * bool) parses such XML and, unless told to initialize, merges it into this instance through
 * SetConf(PlanInfo). ListGroup is the shared state: the merge updates it by group name, and bet
 * creation reads and refreshes each group's history log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;

namespace 冷热排名
{
    public class PlanInfo : IPlanBet
    {
        private I_UC_control UC_Control_;
        private string S_Index_;

        #region Override

        public I_UC_control UC_Control
        {
            // Each read builds a new UC_PlanConf and overwrites the cached field, so callers never
            // share a control instance.
            get
            {
                UC_Control_ = new UC_PlanConf();
                return UC_Control_;
            }
        }

        /// <summary>
        /// Computed identity properties carry XmlIgnore so that GetConf writes only settings into
        /// the XML.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                return "{7ADBDC08-D521-4ADA-9F7C-0850C22A97B0}";
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "冷热排名下注位置_禁止新增";
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.Group;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string R_Versions
        {
            get {
                return "1.0";
            }
        }

        /// <summary>
        /// 监控方案序号,用于下倍率差数,记录该方案中_最新的竞猜期数.
        /// </summary>
        public int S_MonitorGameIndex { get; set; }
        public PlanExpandInfo ExpandInfo { get; set; }

        public string GetConf()
        {
            var xml = Class_Serialize.XmlSerializeObject(this);
            return xml;
        }

        /// <summary>
        /// Merges settings field by field rather than replacing the object; ExpandInfo is merged
        /// only when the source has one, and is created here first if this instance lacks it.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            if (info.ExpandInfo != null)
            {
                if (this.ExpandInfo == null)
                    ExpandInfo = new PlanExpandInfo();
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;

            this.DotAdd = info.DotAdd;
            // Groups present here but absent from info are kept; the merge only updates or
            // appends.
            if (this.ListGroup == null) this.ListGroup = new List<PlanGroup>();
            foreach (var item in info.ListGroup)
            {
                // Groups are matched by S_GroupName, so two groups with the same name would update
                // only the first match.
                var v = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (v != null)
                {
                    v.PlanInfo.SetConf(item.PlanInfo);
                    v.SelectIndex = item.SelectIndex;
                    // Existing groups get fresh list copies, while new groups below are added by
                    // reference and share their lists with info.
                    v.LastNums = new List<int>(item.LastNums);
                    v.BetLoation = new List<int>(item.BetLoation);
                    continue;
                }
                this.ListGroup.Add(item);
            }
        }

        /// <summary>
        /// Returns the parsed object rather than this; merging happens only when Initialize is
        /// false and the plan names match.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            var p = new PlanInfo();
            p = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, p);
            // Deserialization failure yields null, and that null is returned to the caller.
            if (p == null)
                return p;
            if (Initialize)
                return p;
            // XML saved by a different plan is rejected with a message box, and this instance is
            // left unchanged.
            if (p.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return p;
            }
            SetConf(p);
            return p;
        }

        /// <summary>
        /// 方案序号
        /// </summary>
        public string S_Index
        {
            get
            {
                // A null or whitespace index falls back to a fixed default name, so readers never
                // see an empty value.
                if (string.IsNullOrWhiteSpace(this.S_Index_))
                {
                    return "方案017";
                }
                return S_Index_;
            }
            set
            {
                this.S_Index_ = value;
            }
        }

        public BetPlanMode S_PlanMode { get; set; }


        public QiQiGunConf S_QQGconf { get; set; }

        /// <summary>
        /// 该方案的赢钱回收结算点()
        /// </summary>
        public double S_GetMoneyEnd { get; set; }

        /// <summary>
        /// 该方案的亏钱回收结算点()
        /// </summary>
        public double S_LostMoneyEnd { get; set; }


        [System.Xml.Serialization.XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns a new list on each read, so adding to or removing from it leaves
                // ListGroup unchanged.
                if (this.ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return this.ListGroup.ToList<IPlanGroup>();
            }
        }

        public List<PlanGroup> ListGroup { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        GameTools Tools_;

        [System.Xml.Serialization.XmlIgnore]
        public GameTools Tools
        {
            get
            {
                if (this.Tools_ == null)
                {
                    this.Tools_ = new GameTools();
                }
                return this.Tools_;
            }
        }

        /// <summary>
        /// 双跳
        /// </summary>
        public bool DotAdd { get; set; }

        OpenForYouyi.Template.Template_GroupAlone TemplatePlan { get; set; }

        public Dictionary<String, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created once, and CreateBetContent is attached as its per-group
            // callback before the first call.
            if (TemplatePlan == null)
            {
                TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }

            return TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// Returns null when history cannot be loaded, repeats the last lost bets while a
        /// double-jump is active, and otherwise builds location plus number strings from the
        /// history.
        /// </summary>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            var cgroup = (PlanGroup)group;
            var titleStr = "生产数据";
            List<string> betList = new List<string>();

            var log = cgroup.PlanInfo.HistoryWinLog;
            // Requests up to 100 winning records in descending order and writes them back to the
            // group's HistoryWinLog, so the next call starts from the updated log.
            if (!this.Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, cgroup.PlanInfo, ref log, 100, true, SortOrder.Descending))
            {
                Tu_System.log(LogRank.Info, "[{0}] 注意! 取期号" + planItem.GameIndex + "前的五十期失败! ", new object[] { titleStr });
                return null;
            }
            cgroup.PlanInfo.HistoryWinLog = log;

            // Double-jump repeat: this applies only after a loss, with earlier lost content
            // present and BetMoney not at its cut-off end.
            if (this.DotAdd
                  && !planItem.LastIsWin
                  && cgroup.PlanInfo.O_LostBetContent != null
                  && cgroup.PlanInfo.O_LostBetContent.Count > 0 && !cgroup.PlanInfo.BetMoney.IsCutEnd)
            {
                cgroup.PlanInfo.O_LostBetContent.ForEach(a =>
                {
                    // Keeps only the text left of "@", trimmed, from each earlier bet.
                    betList.Add(Tu_string.GetLeft_k(a.BetContet, "@").Trim());
                });
                return betList;
            }

            var betNums = new List<int>();
            // Each entry N in LastNums picks the Nth distinct value seen at SelectIndex across the
            // history. For example, with N = 3 and values 5, 5, 2, 7, the distinct values are 5,
            // 2, 7, so 7 is chosen. If the history has fewer than N distinct values, nothing is
            // added for that entry.
            foreach (var num in cgroup.LastNums)
            {
                var nList = new List<int>();
                foreach (var win in cgroup.PlanInfo.HistoryWinLog)
                {
                    if (win.GameNum.Count > 0)
                    {
                        // SelectIndex is 1-based, so 1 reads the first drawn number; draws with an
                        // empty GameNum are skipped.
                        var n = win.GameNum[cgroup.SelectIndex - 1];
                        if (!nList.Contains(n))
                        {
                            nList.Add(n);
                            // With N of 0 or 1, the first value seen is taken.
                            if (nList.Count >= num)
                            {
                                betNums.Add(n);
                                break;
                            }
                        }
                    }
                }
            }

            // Every chosen number is paired with every location, so 2 locations and 3 numbers give
            // 6 entries; an empty betNums gives an empty list, not null.
            cgroup.BetLoation.ForEach(l =>
            {
                var locationStr = GameTools.GetLocationChinese(this.S_GameType,l);
                betNums.ForEach(a =>
                {
                    betList.Add(locationStr + " " + a);
                });
            });
            return betList;
        }



        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }

        public bool S_OpenState { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public bool WinningStop { get; set; }


        /// <summary>
        /// 以方案为最小单元
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

        /// <summary>
        /// 上一次的赛车期数,用于判断游戏期数跟记录结果期数是否一致
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        String O_LastBetDataResultGameIndex { get; set; }


        /// <summary>
        /// Resets every group's bet money state; the returned 0 is constant.
        /// </summary>
        public double ResetBetMoney()
        {
            foreach (var group in ListGroup)
            {
                group.PlanInfo.BetMoney.ResetContent();
            }
            return 0;
        }






        public List<GameType> R_SupportGame
        {
            get
            {
                return new List<GameType>() { GameType.PK10, GameType.SSC, GameType.NC, GameType.KLC };
            }
        }

        public GameType S_GameType { get; set; }

        #endregion

    }

}
