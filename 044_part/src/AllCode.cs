/*
 * Defines a number-betting plan for the ssc game that keeps its settings, merges settings from
 * another saved copy, and produces bet text for each group. GetBetData builds a Template_AllCut on
 * first use, hooks CreateBetContent into it as the content callback, and hands the work to the
 * template. That callback pairs every bet location of a group with every bet number. Settings
 * round-trip through XML: GetConf serializes the object, and SetConf(string, bool) deserializes a
 * fresh PlanInfo and may merge it into this one through SetConf(PlanInfo).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenForYouyi;
using OpenForYouyi.Template;
using OpenForYouyi.StructY;
using System.Xml.Serialization;
using Class_tools;
using System.Windows.Forms;


namespace 号码投注
{
    public class PlanInfo : IPlanBet
    {
        double MarkMoney = 0.0;
        #region IPlanBet 成员

        I_UC_control UC_Control_;
        public I_UC_control UC_Control
        {
            get
            {
                // Each read builds and initializes a new UC_PlanConf for ssc, so callers get a
                // fresh control every time and the field holds only the latest one.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.ssc);
                return UC_Control_;
            }
        }

        bool openState;
        public bool S_OpenState { get => openState; set => openState = value; }

        public string R_PlanGUID => "{AB2B2B19-1470-4386-860E-F9F155A5A434}";

        public string R_PlanName => "号码投注一起翻倍";

        public string R_Versions => "1.0";

        int monitorGameIndex;
        public int S_MonitorGameIndex { get => monitorGameIndex; set => monitorGameIndex = value; }

        PlanExpandInfo expandInfo;
        public PlanExpandInfo ExpandInfo { get => expandInfo; set => expandInfo = value; }
        public string GetConf()
        {
           return Class_Serialize.XmlSerializeObject(this);
        }

        /// <summary>
        /// Copies the top-level settings first. ExpandInfo is merged only when the source has one,
        /// and a target is created if this plan lacks it. Groups are then matched by S_GroupName.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            S_GameType=info.S_GameType;
            S_OpenState=info.S_OpenState;
            S_MonitorGameIndex=info.S_MonitorGameIndex;
            if(info.ExpandInfo!=null)
            {
                if(ExpandInfo==null)
                {
                    ExpandInfo=new PlanExpandInfo();
                }
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            S_Index=info.S_Index;
            S_PlanMode=info.S_PlanMode;
            S_QQGconf=info.S_QQGconf;
            S_GetMoneyEnd=info.S_GetMoneyEnd;
            S_LostMoneyEnd=info.S_LostMoneyEnd;

            if (PlanGroupInfo == null)
            {
                PlanGroupInfo = new List<PlanGroup>();
            }
            // The source must have a non-null PlanGroupInfo. Groups that exist here but not in the
            // source are left unchanged.
            foreach (var item in info.PlanGroupInfo)
            {
                // The Where query is lazy and never null, so Count and First run it again. When
                // names repeat, only the first match is updated. Example: this plan has A and B
                // and the source has B and C, so B is updated, C is appended and A stays.
                var temp = PlanGroupInfo.Where(group => group.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (temp != null && temp.Count() > 0)
                {
                    temp.First().PlanInfo.S_OpenState = item.PlanInfo.S_OpenState;
                    temp.First().PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
                    temp.First().PlanInfo.S_FollowGameIndexNum = item.PlanInfo.S_FollowGameIndexNum;

                    temp.First().PlanInfo.S_MonitorGameIndex = item.PlanInfo.S_MonitorGameIndex;
                    // The location and number lists are assigned by reference, so both plans share
                    // the same list objects afterwards.
                    temp.First().Betlocation = item.Betlocation;
                    temp.First().BetNums = item.BetNums;
                    temp.First().PlanInfo.S_FollowGameIndexNum = item.PlanInfo.S_FollowGameIndexNum;
                }
                else
                {
                    // An unmatched group is added as the same object, not as a copy.
                    PlanGroupInfo.Add(item);
                }
            }
        }
        /// <summary>
        /// Every path returns the deserialized object. It is null when deserialization gives null.
        /// With Initialize set it is returned without touching this plan. Otherwise it is merged
        /// only when the plan names match, and a message box is shown when they don't.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            var info = new PlanInfo();
            info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, info);
            if (info == null)
            {
                return info;
            }

            if (Initialize)
            {
                return info;
            }

            if (info.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }

            this.SetConf(info);
            return info;
        }

        string S_Index_;
        public string S_Index
        {
            get
            {
                // An unset or whitespace-only index falls back to a default label.
                if(string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案025";
                }
                return S_Index_;
            }
            set
            {
                S_Index_ = value;
            }
        }
        BetPlanMode planMode;
        public BetPlanMode S_PlanMode { get => planMode; set => planMode = value; }

        QiQiGunConf qqgConf;
        public QiQiGunConf S_QQGconf { get => qqgConf; set => qqgConf = value; }

        double getMoneyEnd;
        public double S_GetMoneyEnd { get => getMoneyEnd; set => getMoneyEnd = value; }

        double lostMoneyEnd;
        public double S_LostMoneyEnd { get => lostMoneyEnd; set => lostMoneyEnd = value; }

        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList => this.PlanGroupInfo.ToList<IPlanGroup>();
        List<PlanGroup> planGroupInfo;
        public List<PlanGroup> PlanGroupInfo { get => planGroupInfo; set => planGroupInfo = value; }
        GameTools Tools_;
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created lazily on first read.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
            set
            {
                this.Tools_ = value;
            }
        }
        Template_AllCut templatePlan;
        Template_AllCut TemplatePlan { get => templatePlan; set => templatePlan = value; }


        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // Only the first call builds the template, wires the callback and resets every group's
            // S_MonitorGameIndex to 0. Later calls reuse the template, so that reset happens once
            // per instance.
            if (TemplatePlan == null)
            {
                TemplatePlan =new Template_AllCut();
                TemplatePlan.OnCreateBetContent = CreateBetContent; 
                this.R_PlanGroupList.ForEach(group=>group.PlanInfo.S_MonitorGameIndex=0);
            }
            return TemplatePlan.GetBetData(planItem, this);
        }
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup itemGroup_)
        {
            // The cast requires every group handed in by the template to be a PlanGroup.
            var itemGroup = (PlanGroup)itemGroup_;

            var nums = new List<string>();
            // Example: with locations [0, 2] and numbers [1, 5] there are four entries, ordered by
            // location first: loc0 1, loc0 5, loc2 1, loc2 5. Each location name comes from
            // GetLocationChinese for this plan's game type. If either list is empty, the result is
            // empty.
            foreach (var location in itemGroup.Betlocation)
            {
                var ss = GameTools.GetLocationChinese(this.S_GameType, location);
                foreach (var num in itemGroup.BetNums)
                {
                    nums.Add(ss + " " + num);
                }
            }
            return nums;
        }

        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }
        bool winningStop;
        public bool WinningStop { get => winningStop; set => winningStop = value; }

        Dictionary<string, List<Struct_UserBet>> lastBetDataResult;
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get => lastBetDataResult; set => lastBetDataResult = value; }

        public double ResetBetMoney()
        {
            // Resets the bet-money sequence of every group. It then parses the first group's first
            // CutContent entry as the starting stake, which throws if there are no groups or that
            // content is empty.
            foreach (var item in this.PlanGroupInfo)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return Tu_string.TryParseDouble(this.PlanGroupInfo.First().PlanInfo.BetMoney.CutContent.First(), false);
        }

        string lastBetDataResultGameIndex;
        public string O_LastBetDataResultGameIndex { get => lastBetDataResultGameIndex; set => lastBetDataResultGameIndex = value; }

        public BetPlanType R_PlanType => BetPlanType.fistStop;

        /// <summary>
        /// ssc is the only supported game, which matches the control initialized in UC_Control.
        /// </summary>
        public List<GameType> R_SupportGame => new List<GameType>() {  GameType.ssc };

        GameType gameType;
        public GameType S_GameType { get => gameType; set => gameType = value; }

        #endregion
    }
    /// <summary>
    /// 玩法方案数据
    /// </summary>
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// Holds the group name, open state, bet money, follow and monitor indexes that SetConf
        /// matches and copies.
        /// </summary>
        Struct_PlanGroup planInfo;
        public Struct_PlanGroup PlanInfo { get => planInfo; set => planInfo = value; }

        List<int> betlocation;
        /// <summary>
        /// Location indices that CreateBetContent crosses with BetNums.
        /// </summary>
        public List<int> Betlocation { get => betlocation; set => betlocation = value; }

        List<int> betNums;
        public List<int> BetNums { get => betNums; set => betNums = value; }

        bool stopCreate;
        public bool StopCreate { get => stopCreate; set => stopCreate = value; }
    }
}
