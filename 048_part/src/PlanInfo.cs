/*
 * Builds bet strings for a lottery plan by pairing each group's chosen bet locations with its
 * chosen numbers, and can hold the same numbers or locations for several rounds in a row. Settings
 * round-trip through XML: GetConf serializes this object, and SetConf(string, bool) deserializes a
 * copy and merges it into this instance group by group. GetBetData lazily builds a
 * Template_GroupAlone that calls CreateBetContent for each group, which reads and updates the
 * runtime counters kept on PlanGroup. ResetBetMoney clears per-group money state and the number
 * and location sources.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System.Collections.Generic;
using System.Linq;

namespace 号码位置切换投注
{
    public class PlanInfo : IPlanBet
    {
       
        private OpenForYouyi.I_UC_control UC_Control_;
        public OpenForYouyi.I_UC_control UC_Control
        {
            get
            {
                // Every read builds and initializes a fresh control for PK10 and overwrites the
                // field, so a caller holding an earlier instance keeps a separate one.
                UC_Control_ = new 号码位置切换投注.UC_PlanConf(); UC_Control_.initialize(GameType.PK10); return UC_Control_;
            }
        }

        public string R_PlanGUID
        {
            get { return "{BD23B1E7-BA35-463B-96D4-2201A0C5C77E}"; }
        }

        public string R_PlanName
        {
            get { return "号码切换投注"; }
        }

        public string R_Versions
        {
            get { return "1.0"; }
        }

        public int S_MonitorGameIndex { get; set; }
        

        private string S_Index_;
        public string S_Index
        {
            get
            {
                // An empty or whitespace-only value reads back as the default label, while the
                // setter stores whatever it is given.
                if (string.IsNullOrWhiteSpace(S_Index_))
                { return "方案004"; }
                else return S_Index_;
            }
            set { S_Index_ = value; }
        }

       

        public string GetConf()
        {
            string content = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return content;
        }

        public PlanExpandInfo ExpandInfo { get; set; }

        /// <summary>
        /// Copies top-level settings, then merges groups by S_GroupName: a matching group is
        /// updated in place (open state, follow and monitor indexes, location, money and number
        /// settings), keeping its runtime counters, while an unmatched incoming group is appended
        /// as the same object. Groups absent from info stay in the list.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            WinningStop = info.WinningStop;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            // A null incoming ExpandInfo leaves the current one as it is rather than clearing it.
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null) { ExpandInfo = new PlanExpandInfo(); }
                ExpandInfo.SetInfo(info.ExpandInfo);
            }

            S_Index = info.S_Index;
            S_PlanMode = info.S_PlanMode;
            S_QQGconf = info.S_QQGconf;
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;

            CutConNum = info.CutConNum;
            CutNumOpen = info.CutNumOpen;
            CutLoaOpen = info.CutLoaOpen;
           

            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }

            foreach (var item in info.ListGroup)
            {
                PlanGroup planGroup = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);

                if (planGroup != null)
                {
                    planGroup.PlanInfo.S_OpenState = item.PlanInfo.S_OpenState;
                    planGroup.PlanInfo.S_FollowGameIndexNum = item.PlanInfo.S_FollowGameIndexNum;
                    planGroup.PlanInfo.S_MonitorGameIndex = item.PlanInfo.S_MonitorGameIndex;
                    planGroup.BetLocation.SetConf(item.BetLocation, false);
                    planGroup.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
                    planGroup.GroupBetNums.SetConf(item.GroupBetNums, false);
                }
                else
                {
                    ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        /// Returns null when deserialization fails, and with Initialize set returns the fresh
        /// object without touching this one. Otherwise it merges into this instance, but the value
        /// returned is still the deserialized copy, not this.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo planInfo = new PlanInfo();
           
            planInfo= (号码位置切换投注.PlanInfo) Class_tools.Class_Serialize.XmlDeserialization(confXml, planInfo);
            if (planInfo == null)
            {
                return planInfo;
            }
            if (Initialize)
            {
                return planInfo;
            }
            if (planInfo.R_PlanName != R_PlanName)
            {
                System.Windows.Forms.MessageBox.Show("不可以在不同方案之间保存!");
                return planInfo;
            }
            SetConf(planInfo);
            return planInfo;
        }

        public BetPlanMode S_PlanMode { get; set; }

        public QiQiGunConf S_QQGconf { get; set; }

        public double S_GetMoneyEnd { get; set; }

        public double S_LostMoneyEnd { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList {
            get {
                if (ListGroup == null) { return new List<IPlanGroup>(); }
                return ListGroup.ToList<IPlanGroup>(); }
        }
        public List<PlanGroup> ListGroup { get; set; }
        //内部数据内存或其他
        [System.Xml.Serialization.XmlIgnore]
        private GameTools Tools_;
        [System.Xml.Serialization.XmlIgnore]
        public GameTools Tools
        {
            get
            {
                if (Tools_ == null) { Tools_ = new GameTools(); }
                return Tools_;
            }
        }

        /// <summary>
        /// Number of consecutive rounds a drawn number or location set is reused when CutNumOpen or
        /// CutLoaOpen is on.
        /// </summary>
        public int CutConNum { get; set; }

        public bool CutNumOpen { get; set; }

        public bool CutLoaOpen { get; set; }

        #region 计划自定义
        private OpenForYouyi.Template.Template_GroupAlone TemplatePlan { get; set; }

        /// <summary>
        /// The template is created once and reused, with its content callback bound to this
        /// instance's CreateBetContent.
        /// </summary>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(OpenForYouyi.StructY.Struct_PlanItem planItem)
        {
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = new delegateCreateBetContent(CreateBetContent);
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        private List<string> CreateBetContent(OpenForYouyi.StructY.Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup planGroup = (PlanGroup)group;
            List<string> betContent = new List<string>();

            List<int> betNums;
            // With CutConNum 3, the first call finds LastBetNum null, draws and ends with
            // HasBetNum 1; the next two reuse it (2, then 3); the fourth sees 3 >= 3 and draws
            // again. A CutConNum of 0 or 1, or CutNumOpen off, draws on every call.
            if (!CutNumOpen || planGroup.LastBetNum == null || planGroup.HasBetNum >= CutConNum)
            {
                planGroup.HasBetNum = 0;
                betNums = planGroup.GroupBetNums.GetGroupNum(planItem.LastIsWin, planItem.GameIndex);
                // Stored as a copy so the list used below cannot alter what later rounds reuse.
                planGroup.LastBetNum = new List<int>(betNums);
            }
            else
            {
                betNums = new List<int>(planGroup.LastBetNum);
            }
            planGroup.HasBetNum += 1;

            List<int> betLocations;
            // Locations follow the same reuse rule as numbers, sharing CutConNum but keeping their
            // own counter and stored list.
            if (!CutLoaOpen || planGroup.LastBetLoa == null || planGroup.HasBetLoa >= CutConNum)
            {
                planGroup.HasBetLoa = 0;
                betLocations = planGroup.BetLocation.GetGroupNum(planItem.LastIsWin, planItem.GameIndex);
                planGroup.LastBetLoa = new List<int>(betLocations);
            }
            else
            {
                betLocations = new List<int>(planGroup.LastBetLoa);
            }
            planGroup.HasBetLoa += 1;

            // Produces the cross product with locations outer: 2 locations and 3 numbers give 6
            // strings grouped by location, and an empty list on either side gives none.
            foreach (int location in betLocations)
            {
                foreach (int num in betNums)
                {
                    betContent.Add(GameTools.GetLocationChinese(S_GameType, location) + " " + GameTools.FormatBallNum(S_GameType, num.ToString(), false));
                }
            }
            return betContent;
        }
        #endregion

       
        public string Help()
        {
            System.Windows.Forms.MessageBox.Show("没有帮助");
            return "";
        }

        public bool S_OpenState { get; set; }

        public bool WinningStop { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }
        /// <summary>
        /// Clears each group's money state, lost bet record and number and location sources; the
        /// reuse counters and stored lists on PlanGroup are left as they are, and the result is
        /// always 0.
        /// </summary>
        public double ResetBetMoney()
        {
            double all = 0;
            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
                item.PlanInfo.O_LostBetContent = new List<Struct_UserBet>();
                item.PlanInfo.O_LostBetMoney = 0;
                item.BetLocation.ResetContent();
                item.GroupBetNums.ResetContent();
            }
            return all;
        }

        public BetPlanType R_PlanType
        {
            get { return BetPlanType.通用; }

        }

        public List<GameType> R_SupportGame
        {
            
            get { return new List<GameType>() { GameType.PK10, GameType.SSC, GameType.快乐彩, GameType.北京赛车 }; }

        }
        public GameType S_GameType { get; set; }
    }
}
