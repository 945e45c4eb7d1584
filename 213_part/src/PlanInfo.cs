/*
 * Runs a betting plan for PK10, SSC and Xync3 in which each group watches one draw position. When
 * the latest draw's number at that position matches an enabled entry, the group queues a bet on
 * that entry's numbers, and each later content build for the queued bet appends the newest number
 * drawn at that position. GetBetData passes CreateBetContent to a lazily built group template as
 * its content callback. CreateBetContent refreshes the group's latest win log and wires an
 * AloneBet once before StartBet produces the bet strings. Settings round-trip as XML through
 * GetConf and SetConf, and the private planMode field keeps a Press choice that CreateBetContent
 * would otherwise overwrite.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace 开某投某增号投注
{
    public class PlanInfo: OpenForYouyi.IPlanBet
    {
        /// <summary>
        /// Each read builds and initializes a new UC_PlanConf for PK10, whatever S_GameType is, and
        /// replaces the stored control.
        /// </summary>
        public OpenForYouyi.I_UC_control UC_Control
        {
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(OpenForYouyi.GameType.PK10);
                return UC_Control_;
            }
        }
        private OpenForYouyi.I_UC_control UC_Control_;

        public string R_PlanGUID
        {
            get
            {
                return  "{F4FAD13F-2678-4520-9B2F-9833F49E31D8}";
            }
        }

        public string R_PlanName
        {
            get
            {
                return "开某投某增号投注";
            }
        }

        public string R_Versions
        {
            get 
            {
                return "1.0";
            }
        }

        public int S_MonitorGameIndex
        {
            get;
            set;
        }

        public OpenForYouyi.PlanExpandInfo ExpandInfo { get; set; }
        /// <summary>
        /// CreateBetContent forces S_PlanMode to ExpandNumbers and keeps a Press choice in
        /// planMode. Serialization briefly puts Press back so the saved XML holds the user's mode,
        /// then the live value is restored.
        /// </summary>
        public string GetConf()
        {
            var mode = S_PlanMode;
            if (planMode == OpenForYouyi.BetPlanMode.Press)
            {
                S_PlanMode = planMode;
            }
            string Res = Class_tools.Class_Serialize.XmlSerializeObject(this);
            S_PlanMode = mode;
            return Res;
        }
        /// <summary>
        /// Merges loaded settings into this instance instead of replacing it. Groups already
        /// present are updated and kept, including ones absent from info.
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
                    this.ExpandInfo = new OpenForYouyi.PlanExpandInfo();
                }
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }
            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            // Clears any Press mode kept by CreateBetContent, so the freshly loaded S_PlanMode
            // decides the mode on the next build.
            this.planMode = OpenForYouyi.BetPlanMode.ExpandNumbers;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;
            // CreateBetContent reads ExpandInfo.UserPort, so an instance must end up with an
            // ExpandInfo even when neither side had one.
            if (this.ExpandInfo == null)
            {
                this.ExpandInfo = new OpenForYouyi.PlanExpandInfo();
            }
            // This line reads info.ExpandInfo only when the loaded settings contain an ExpandInfo.
            if (info.ExpandInfo != null)
            {
                this.ExpandInfo.SameCutMoney = info.ExpandInfo.SameCutMoney;
            }

            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            // Groups are matched by S_GroupName. If this plan has groups A and B and info has B
            // and C, B is updated in place, C is appended and A stays unchanged.
            foreach (PlanGroup item in info.ListGroup)
            {
                PlanGroup ss = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (ss != null)
                {
                    ss.PlanInfo.SetConf(item.PlanInfo);
                    ss.selLocation = item.selLocation;
                    // The list is new, but its LoationInfo entries are the same objects as in
                    // info.
                    ss.OpenNumToBetNum = new List<LoationInfo>(item.OpenNumToBetNum);
                    ss.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
                    ss.GroupIndex = item.GroupIndex;
                }
                else
                {
                    this.ListGroup.Add(item);
                }
            }
        }
        /// <summary>
        /// Returns null when deserialization fails; otherwise it returns the deserialized plan
        /// whether or not it was applied to this instance.
        /// </summary>
        public OpenForYouyi.IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo info = new PlanInfo();
            info = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, info);
            if (info == null)
            {
                return info;
            }
            // During initialization the loaded plan is handed back as a separate object and this
            // instance is not modified.
            if (Initialize)
            {
                return info;
            }
            if (info.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }
            SetConf(info);
            return info;
        }

        private string S_Index_;
        public string S_Index
        {
            get
            {
                // An unset or whitespace index falls back to a fixed default name. That name also
                // prefixes the key built in CreateBetContent.
                if (string.IsNullOrWhiteSpace(this.S_Index_))
                {
                    return "方案957_A";
                }
                return this.S_Index_;
            }
            set
            {
                this.S_Index_ = value;
            }
        }
        public OpenForYouyi.BetPlanMode S_PlanMode { get; set; }
        public OpenForYouyi.QiQiGunConf S_QQGconf { get; set; }

        public double S_GetMoneyEnd { get; set; }

        public double S_LostMoneyEnd { get; set; }
        /// <summary>
        /// ToList creates a new list on every read, so adding or removing items through it does not
        /// change ListGroup.
        /// </summary>
        [XmlIgnore]
        public List<OpenForYouyi.IPlanGroup> R_PlanGroupList
        {
            get 
            {
                if (this.ListGroup == null)
                {
                    return new List<OpenForYouyi.IPlanGroup>();
                }
                return this.ListGroup.ToList<OpenForYouyi.IPlanGroup>();
            }
        }
        public List<PlanGroup> ListGroup { get; set; }
        private OpenForYouyi.GameTools Tools_ { get; set; }
        /// <summary>
        /// Created on first use and excluded from XML, so every instance builds its own tools.
        /// </summary>
        [XmlIgnore]
        public OpenForYouyi.GameTools Tools
        {
            get
            {
                if (Tools_ == null)
                {
                    Tools_ = new OpenForYouyi.GameTools();
                }
                return Tools_;
            }
        }

        public double MarkMoney { get; set; }

        private OpenForYouyi.Template.Template_GroupAlone TemplatePlan { get; set; }
        /// <summary>
        /// The template is created once and wired to CreateBetContent. Later calls reuse it with
        /// the current planItem and this plan.
        /// </summary>
        public Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> GetBetData(OpenForYouyi.StructY.Struct_PlanItem planItem)
        {
            if (this.TemplatePlan == null)
            {
                TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = new OpenForYouyi.Template.delegateCreateBetContent(this.CreateBetContent);
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// Holds Press once CreateBetContent has seen it in S_PlanMode. GetConf reads it when
        /// saving, and the waiting-bet callback reads it when queuing.
        /// </summary>
        private OpenForYouyi.BetPlanMode planMode = OpenForYouyi.BetPlanMode.ExpandNumbers;
        

        /// <summary>
        /// Returns null if the latest win log cannot be read. Otherwise it returns whatever the
        /// group's AloneBet produces for planItem.
        /// </summary>
        private List<string> CreateBetContent(OpenForYouyi.StructY.Struct_PlanItem planItem, OpenForYouyi.IPlanGroup group)
        {
            PlanGroup itemGroup   = (PlanGroup)group;
            string keyName = S_Index + "取指定位置号码";
            //重置倍投方式
            if (this.S_PlanMode == OpenForYouyi.BetPlanMode.Press)
            {
                this.planMode = OpenForYouyi.BetPlanMode.Press;
            }
            // From here S_PlanMode always reads ExpandNumbers; the original choice survives only
            // in planMode.
            this.S_PlanMode = OpenForYouyi.BetPlanMode.ExpandNumbers;
           
            List<string> res = new List<string>();
            List<OpenForYouyi.StructY.Struct_WinningLogInfo> winLogs = itemGroup.PlanInfo.HistoryWinLog;
            // Requests one record in descending order, so HistoryWinLog[0] is the most recent draw
            // that both callbacks read.
            if (!Tools.GetInGameIndexLastWinnLog(S_GameType, this.ExpandInfo.UserPort, planItem, itemGroup.PlanInfo, ref winLogs, 1, true, SortOrder.Descending))
            {
                Class_tools.Tu_System.log(Class_tools.LogRank.Error, "取期号" + planItem.GameIndex + "前的五十期失败！");
                return null;
            }
            else
            {
                itemGroup.PlanInfo.HistoryWinLog = winLogs;
            }


            //  加入第一个等待下注
            if (itemGroup.Alone == null)
            {
                // Alone is not serialized, so these callbacks are built once per group instance
                // and rebuilt after a reload. They capture itemGroup and this, so they see later
                // changes to selLocation, the entries and planMode.
                itemGroup.Alone = new OpenForYouyi.AloneBet();
                itemGroup.Alone.OnNeedWaitBet = (p) =>
                {
                    // selLocation is 1-based. With selLocation 3 and a latest draw of 5,2,8,…,
                    // loation is GameNum[2] = 8.
                    int loation =itemGroup.PlanInfo.HistoryWinLog[0].GameNum[ itemGroup.selLocation - 1];
                    foreach (LoationInfo item in itemGroup.OpenNumToBetNum)
                    {
                        if (item.openNum == loation)
                        {
                            // A disabled entry is skipped without stopping the search, so a later
                            // enabled entry with the same openNum can still match.
                            if (item.OpenState)
                            {
                                Dictionary<string, object> Parm = new Dictionary<string, object>();
                                List<int> betNm = new List<int>();
                                item.BetNums.ForEach(a => betNm.Add(a));
                                Parm.Add("betNum", betNm);
                                Parm.Add("isNew", true);
                                if (this.planMode == OpenForYouyi.BetPlanMode.ExpandNumbers)
                                {
                                    // In ExpandNumbers mode a group holds at most one waiting bet;
                                    // Press mode queues another on every match.
                                    if (itemGroup.Alone.WaitBetList.Count == 0)
                                    {
                                        itemGroup.Alone.WaitBetList.Add(new OpenForYouyi.AloneBetWaitBet()
                                        {
                                            BetMoney = itemGroup.PlanInfo.BetMoney.CopyThisInfo(true),
                                            Parm = Parm
                                        });
                                    }
                                }
                                else
                                {
                                    itemGroup.Alone.WaitBetList.Add(new OpenForYouyi.AloneBetWaitBet()
                                    {
                                        BetMoney = itemGroup.PlanInfo.BetMoney.CopyThisInfo(true),
                                        Parm = Parm
                                    });
                                }
                                // Only the first enabled matching entry queues a bet.
                                break;
                            }
                            
                        }
                    }
                };
                // Turns a waiting bet into "position number" strings and writes the updated list
                // back into its Parm.
                itemGroup.Alone.OnNeedCreate = (OpenForYouyi.AloneBetWaitBet a, OpenForYouyi.StructY.Struct_PlanItem p) =>//创建下注方法 返回下注内容
                {
                    List<string> res1 = new List<string>();
                    List<int> betNums = ((Dictionary<string, object>)a.Parm)["betNum"] as List<int>;
                    bool isNew = Class_tools.Tu_string.TryParseBool(((Dictionary<string, object>)a.Parm)["isNew"], false);
                    // The first build uses the entry's numbers as they are. With betNums 1,4 and a
                    // newest number 8 at the position, later builds append to give 1,4,8. A number
                    // already in the list is appended again.
                    if (!isNew)
                    {
                        int loation =itemGroup.PlanInfo.HistoryWinLog[0].GameNum[ itemGroup.selLocation - 1];
                        betNums.Add(loation);
                    }
                    string locationStr =OpenForYouyi.GameTools.GetLocationChinese(this.S_GameType, itemGroup.selLocation);
                    betNums.ForEach(b => res1.Add(locationStr + " " + b));
                    ((Dictionary<string, object>)a.Parm)["isNew"] = false;
                    ((Dictionary<string, object>)a.Parm)["betNum"] = betNums;
                    return res1;
                };
            }
            // Runs the shared AloneBet flow, which uses the two callbacks above, and returns its
            // bet strings.
            res = itemGroup.Alone.StartBet(this.S_GameType,this, itemGroup,  planItem);
            return res;
        }
        public string Help()
        {
            return "";
        }

        public bool S_OpenState { get; set; }
        public bool WinningStop { get; set; }

        [XmlIgnore]
        public Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> S_lastBetDataResult {
            set; get;
        }

        /// <summary>
        /// Resets every group's bet money and always returns 0.
        /// </summary>
        public double ResetBetMoney()
        {
            double res = 0d;
            foreach (PlanGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return res;
        }

        public OpenForYouyi.BetPlanType R_PlanType
        {
            get
            {
                return OpenForYouyi.BetPlanType.BuildUp;
            }
        }

        /// <summary>
        /// A new list of the three supported games is built on each read.
        /// </summary>
        public List<OpenForYouyi.GameType> R_SupportGame
        {
            get 
            {
                List<OpenForYouyi.GameType> res = new List<OpenForYouyi.GameType>();
                res.Add(OpenForYouyi.GameType.PK10);
                res.Add(OpenForYouyi.GameType.SSC);
                res.Add(OpenForYouyi.GameType.Xync3);
                return res;
            }
        }
        public OpenForYouyi.GameType S_GameType { get; set; }
    }

    /// <summary>
    /// One watched position with its entry table; the XmlIgnore members below are runtime state
    /// that is not saved.
    /// </summary>
    [Serializable]
    public class PlanGroup : OpenForYouyi.IPlanGroup
    {
        public OpenForYouyi.StructY.Struct_PlanGroup PlanInfo { get; set; }

        public int GroupIndex { get; set; }

        /// <summary>
        /// 选定的位置号码
        /// </summary>
        public int selLocation { get; set; }
        /// <summary>
        /// 开奖号码对应的投注号码
        /// </summary>
        public List<LoationInfo> OpenNumToBetNum { get; set; }
        [XmlIgnore]
        public int LastFindLoation { get; set; }
        [XmlIgnore]
        public List<NoWinLoation> NoWinList { get; set; }
        /// <summary>
        /// Lazily created in CreateBetContent, so it is null after loading until the first bet
        /// build.
        /// </summary>
        [XmlIgnore]
        public OpenForYouyi.AloneBet Alone { get; set; }
    }
    /// <summary>
    /// 未中奖的投注信息
    /// </summary>
    public class NoWinLoation
    { 
        /// <summary>
        /// 投注的位置号码
        /// </summary>
       public int Loation { get; set; }
       public List<OpenForYouyi.StructY.Struct_UserBet> LastBet { get; set; }
       /// <summary>
       /// 投注内容刚好获得的总奖励
       /// </summary>
       public OpenForYouyi.StructY.Struct_InWinContentCutMode Money { get; set; }
    }
    /// <summary>
    /// 开奖号码对应的投注号码
    /// </summary>
    public class LoationInfo
    { 
       /// <summary>
       /// Entries with OpenState false never queue a bet, even when their openNum matches.
       /// </summary>
       public bool OpenState { get; set; }
       /// <summary>
       /// 开奖号码
       /// </summary>
       public int openNum { get; set; }
       /// <summary>
       /// 对应的投注号码
       /// </summary>
       public List<int> BetNums { get; set; }
    }
}
