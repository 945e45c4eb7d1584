/*
 * Implements a bet plan for 北京赛车 that watches one position per group and bets when the draws at
 * history offsets 2 and 3 show the same number there. Configuration round-trips through XML:
 * GetConf serializes the public settings, and SetConf deserializes them and merges them into this
 * instance, matching groups by name. GetBetData hands the work to a lazily built
 * Template_GroupAlone, with CreateBetContent registered as its callback for producing a group's
 * bet lines. CreateBetContent fetches recent draws through GameTools and stores them on the group
 * before deciding.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using OpenForYouyi;
using Class_tools;
using OpenForYouyi.StructY;
using Template = OpenForYouyi.Template;

namespace _061_按对子追踪号码
{
    public class PlanInfo : IPlanBet
    {
        public I_UC_control UC_Control
        {
            get
            {
                // Each read builds and initializes a fresh control for 北京赛车; UC_Control_ only
                // keeps the latest one.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.北京赛车);
                return UC_Control_;
            }
        }
        private I_UC_control UC_Control_;
        [XmlIgnore] public List<GameType> R_SupportGame => new List<GameType>() { GameType.北京赛车 };
        private GameType gameType_;
        public GameType S_GameType { get => gameType_; set => gameType_ = value; }
        [XmlIgnore] public string R_PlanGUID => "{2434B010-CAB0-4D18-A2A7-002D7DF518BD}";
        [XmlIgnore] public string R_PlanName => "按对子追踪号码";
        [XmlIgnore] public BetPlanType R_PlanType => BetPlanType.横版;
        [XmlIgnore] public string R_Versions => "1.1";
        public string S_Index { get => S_Index_; set => S_Index_ = value; }
        private string S_Index_ = "061";
        private int monitorGameIndex_;
        public int S_MonitorGameIndex { get => monitorGameIndex_; set => monitorGameIndex_ = value; }
        private PlanExpandInfo expandInfo_;
        public PlanExpandInfo ExpandInfo { get => expandInfo_; set => expandInfo_ = value; }

        public string GetConf()
        {
            // Public members marked XmlIgnore, such as S_lastBetDataResult, Tools and the R_
            // properties, are left out of the XML; SetConf(string, bool) reads this text back.
            string xml = Class_Serialize.XmlSerializeObject(this);
            return xml;
        }
        private BetPlanMode planMode_;
        public BetPlanMode S_PlanMode { get => planMode_; set => planMode_ = value; }
        private QiQiGunConf qqgConf_;

        public QiQiGunConf S_QQGconf { get => qqgConf_; set => qqgConf_ = value; }
        private double getMoneyEnd_;
        public double S_GetMoneyEnd { get => getMoneyEnd_; set => getMoneyEnd_ = value; }
        private double lostMoneyEnd_;
        public double S_LostMoneyEnd { get => lostMoneyEnd_; set => lostMoneyEnd_ = value; }

        [XmlIgnore] public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns a new list on each read, so adding to or removing from the result leaves
                // ListGroup unchanged; a null ListGroup gives an empty list.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                else
                    return ListGroup.ToList<IPlanGroup>();
            }
        }
        private bool openState_;
        public bool S_OpenState { get => openState_; set => openState_ = value; }
        private bool winningStop_;
        [XmlIgnore]
        public bool WinningStop { get => winningStop_; set => winningStop_ = value; }
        [XmlIgnore]
        private Dictionary<string, List<Struct_UserBet>> lastBetDataResult_;
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get => lastBetDataResult_; set => lastBetDataResult_ = value; }
        private List<PlanGroup> listGroup_;
        public List<PlanGroup> ListGroup { get => listGroup_; set => listGroup_ = value; }
        #region 方案真正要下的内容
        private GameTools tools_;
        private GameTools Tools_ { get => tools_; set => tools_ = value; }
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // GameTools is created on first access and reused afterwards.
                if (this.Tools_ == null)
                {
                    this.Tools_ = new GameTools();
                }
                return this.Tools_;
            }
        }
        #endregion
        #region 基本走势组方案实现示例;要求:1.每组数据填写的结果；就是竞彩网携带目标；
        private Template.Template_GroupAlone templatePlan_;
        private Template.Template_GroupAlone TemplatePlan { get => templatePlan_; set => templatePlan_ = value; }

        /// <summary>
        /// 取得 下注数据
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built once and wired to CreateBetContent before its first use; later
            // calls reuse the same template.
            if (this.TemplatePlan == null)
            {
                this.TemplatePlan = new Template.Template_GroupAlone();
                this.TemplatePlan.OnCreateBetContent = new Template.delegateCreateBetContent(this.CreateBetContent);
            }
            return this.TemplatePlan.GetBetData(planItem, this);
        }
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            string showMsg = "生产数据";
            var plan = (PlanGroup)group;
            List<OpenForYouyi.StructY.Struct_WinningLogInfo> Winhistory = plan.Winhistory;
            // Asks GameTools for the group's recent draws (30, SortOrder.Descending) into
            // Winhistory; on false the method returns null rather than an empty list.
            if (!this.Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, plan.PlanInfo, ref Winhistory, 30, true, SortOrder.Descending))
            {//拿不到当前历史；
                return null;
            }
            plan.Winhistory = Winhistory;
            var listBetResult = new List<string>();
            // Bets only when entries 2 and 3 hold the same number at the watched position;
            // otherwise the list comes back empty. Needs at least four entries and a SelectIndex
            // of 1 or more. Example: SelectIndex 3, with entries 2 and 3 both showing 5 at
            // GameNum[2].
            if (Winhistory[2].GameNum[plan.SelectIndex - 1] == Winhistory[3].GameNum[plan.SelectIndex - 1])
            {
                var findNum = Winhistory[1].GameNum[plan.SelectIndex - 1];
                // 1-based position in entry 0 where entry 1's watched number appears; if it is
                // absent, FindIndex gives -1 and index becomes 0. Example: entry 1 shows 7 and
                // entry 0's GameNum is {4,9,7,...}, giving index 3.
                var index = Winhistory[0].GameNum.FindIndex(a => a == findNum) + 1;
                var findHistory = new List<int>();
                // Collects distinct numbers at the watched position from entry 2 onward, stopping
                // once betNums of them are found. Example: with betNums 2 and values 5,5,8,
                // findHistory ends as {5,8}.
                for (int i = 2; i < Winhistory.Count; i++)
                {
                    var item = Winhistory[i];
                    var lastNumber = item.GameNum[plan.SelectIndex - 1];
                    if (!findHistory.Contains(lastNumber))
                    {
                        findHistory.Add(lastNumber);
                        if (findHistory.Count >= plan.betNums)
                        {
                            break;
                        }
                    }
                }
                // Each bet line pairs the location name for index with a collected number; that
                // location is where entry 1's number sits in entry 0, not the watched position.
                var indexChinese = GameTools.GetLocationChinese(S_GameType, index);
                foreach (var lastNumber in findHistory)
                {
                    listBetResult.Add($"{indexChinese} {lastNumber}");
                }
            }
            return listBetResult;
        }
        #endregion
        public double ResetBetMoney()
        {
            double total = 0;
            // Resets the bet-money content of every group; total is never added to, so the result
            // is 0.
            foreach (var gp in ListGroup)
            {
                gp.PlanInfo.BetMoney.ResetContent();
            }
            return total;
        }

        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo re = new PlanInfo();
            re = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, re);
            // When deserialization yields null, null goes back to the caller.
            if (re == null)
            { return re; }
            // With Initialize set, the parsed instance is returned as is and this object is not
            // changed.
            if (Initialize)
            {
                return re;
            }
            // A plan-name mismatch shows a message and returns the parsed object without merging
            // it.
            if (re.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return re;
            }
            this.SetConf(re);
            return re;
        }
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is merged through SetInfo, creating it first if needed; a null source
            // leaves the current one in place.
            if (info.ExpandInfo != null)
            {
                if (this.ExpandInfo == null)
                {
                    this.ExpandInfo = new PlanExpandInfo();
                }
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }
            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;
            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            // Groups are matched by S_GroupName. A match takes the new group info, SelectIndex and
            // betNums but keeps its Winhistory; an unmatched group is added as the same object;
            // groups missing from info stay as they are.
            foreach (var item in info.ListGroup)
            {
                PlanGroup planGroup = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (planGroup != null)
                {
                    planGroup.PlanInfo.SetConf(item.PlanInfo);
                    planGroup.SelectIndex = item.SelectIndex;
                    planGroup.betNums = item.betNums;
                }
                else
                {
                    this.ListGroup.Add(item);
                }
            }
        }
        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }
    }
}
