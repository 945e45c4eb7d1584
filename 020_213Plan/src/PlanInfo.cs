/*
 * A betting plan for GameType.PK10 and GameType.XYFT that bets on pairs. For each group it reads
 * three recent draw records, and if the number at the group's chosen position repeats across the
 * first two, it bets that number on every configured location. GetBetData hands generation to a
 * Template_GroupAlone, which calls back into CreateBetContent. Settings go out as XML through
 * GetConf and come back through SetConf, which merges groups by group name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;

namespace _213_对子投注位置_Plan
{
    #region 方案源码
    public class PlanInfo
        : IPlanBet
    {
        #region 方案界面资料
        /// <summary>
        /// Each read builds a new control, initializes it for PK10 whatever S_GameType holds, and
        /// replaces the stored UC_Control_.
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.PK10);
                return UC_Control_;
            }
        }
        [XmlIgnore]
        public List<GameType> R_SupportGame { get { return new List<GameType>() { GameType.PK10, GameType.XYFT }; } }
        
        private I_UC_control UC_Control_;
        public GameType S_GameType { get; set; }
        [XmlIgnore]
        public string R_PlanGUID { get { return "{E1E3E4AB-C477-4B05-86F9-BE442CAA6365}"; } }
        [XmlIgnore]
        public string R_PlanName { get { return "对子投注位置"; } }
        [XmlIgnore]
        public BetPlanType R_PlanType { get { return BetPlanType.SameBet; } }
        public string S_Index { get { return S_Index_; } set { S_Index_ = value; } }
        private string S_Index_ = "方案213";
        [XmlIgnore]
        public string R_Versions { get { return "1.1"; } }


        public int S_MonitorGameIndex { get; set; }
        public PlanExpandInfo ExpandInfo { get; set; }
        #endregion

        #region 方案公共设置
        public string GetConf()
        {
            //保存本地方案参数
            string ConfXML_Plan = Class_Serialize.XmlSerializeObject(this);
            return ConfXML_Plan;
        }
        public BetPlanMode S_PlanMode { get; set; }
        public QiQiGunConf S_QQGconf { get; set; }
        public double S_GetMoneyEnd { get; set; }
        public double S_LostMoneyEnd { get; set; }
        #endregion

        #region 方案分组数据
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList { get { if (ListGroup == null) { return new List<IPlanGroup>(); } else return ListGroup.ToList<IPlanGroup>(); } }
        public bool S_OpenState { get; set; }
        [XmlIgnore]
        public bool WinningStop { get; set; }
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }
        #endregion

        #region 方案计划数据
        public List<PlanGroup> ListGroup { get; set; }
        GameTools Tools_;
        /// <summary>
        /// 工具库
        /// </summary>
        [XmlIgnore()]
        public GameTools Tools { get { if (Tools_ == null) { Tools_ = new GameTools(); } return Tools_; } }
        #endregion

        #region 方案独立属性
        /// <summary>
        /// When false, a pair counts only if the third record differs at that position; when true,
        /// three in a row also bet.
        /// </summary>
        public bool AllTwo { get; set; }
        /// <summary>
        /// 框架
        /// </summary>
        Template_GroupAlone TemplatePlan;
        #endregion


        #region 方案函数
        /// <summary>
        /// The template is created once, on first use, and keeps CreateBetContent as its content
        /// callback for later calls.
        /// </summary>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            //框架模式生成器
            return TemplatePlan.GetBetData(planItem, this);
        }
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup PlanGroup = (PlanGroup)group;
            List<Struct_WinningLogInfo> winHistory = PlanGroup.Winhistory;
            // If the history lookup fails, returning null tells the template there is no content,
            // unlike the empty list returned when there is no pair.
            if (!Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, PlanGroup.PlanInfo, ref winHistory, 3, true, SortOrder.Descending))
            {
                return null;
            }
            // Winhistory is passed by ref and stored back, so the group keeps the latest records
            // between calls; it is XmlIgnore and never saved.
            PlanGroup.Winhistory = winHistory;
            List<string> betList = new List<string>();

            // SelectIndex is one-based. For example, SelectIndex 3 reads index 2; values 7, 7, 4
            // give a bet, while 7, 7, 7 bets only when AllTwo is true.
            if (PlanGroup.Winhistory[0].GameNum[PlanGroup.SelectIndex - 1] == PlanGroup.Winhistory[1].GameNum[PlanGroup.SelectIndex - 1]
                && (AllTwo == true || PlanGroup.Winhistory[1].GameNum[PlanGroup.SelectIndex - 1] != PlanGroup.Winhistory[2].GameNum[PlanGroup.SelectIndex - 1]))
            {
                int betNum = PlanGroup.Winhistory[0].GameNum[PlanGroup.SelectIndex - 1];
                // Each location becomes its Chinese name followed by the number. With betNum 7 and
                // two locations, two strings are added.
                PlanGroup.BetLocation.ForEach(a =>
                {
                    string location = GameTools.GetLocationChinese(S_GameType, a);
                    betList.Add(location + " " + betNum);
                });
            }
            return betList;
        }

        #endregion

        /// <summary>
        /// Resets each group's BetMoney content and always returns 0 as the start amount.
        /// </summary>
        public double ResetBetMoney()
        {
            double startMoney = 0;
            foreach (PlanGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return startMoney;
        }
        /// <summary>
        /// Returns null if deserialization fails. When Initialize is true, the parsed plan is
        /// returned without touching this instance.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo ConfInfo = new PlanInfo();
            ConfInfo = Class_Serialize.XmlDeserialization(confXml, ConfInfo) as PlanInfo;
            if (ConfInfo == null)
            {
                return ConfInfo;
            }
            if (Initialize)
            {
                return ConfInfo;
            }
            //判断两个方案是否是同一方案
            if (ConfInfo.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return ConfInfo;
            }
            this.SetConf(ConfInfo);
            return ConfInfo;
        }
        /// <summary>
        /// Copies scalar settings directly. ExpandInfo is merged through SetInfo only when the
        /// incoming value is non-null.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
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

            AllTwo = info.AllTwo;


            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            // Groups are matched by S_GroupName. Matches take new settings and a copied
            // BetLocation list, unmatched incoming groups are added as the same objects, and
            // groups missing from info stay.
            foreach (PlanGroup item in info.ListGroup)
            {
                PlanGroup group = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (group != null)
                {
                    group.PlanInfo.SetConf(item.PlanInfo);
                    group.SelectIndex = item.SelectIndex;
                    group.BetLocation = new List<int>(item.BetLocation);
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
    #endregion

    [Serializable]
    public class PlanGroup
        : IPlanGroup
    {
        /// <summary>
        /// 当前组数据
        /// </summary>
        public Struct_PlanGroup PlanInfo { get; set; }

        /// <summary>
        /// 计划序号
        /// </summary>
        public int SelectIndex { get; set; }
        /// <summary>
        /// 投注序号
        /// </summary>
        public List<int> BetLocation { get; set; }

        /// <summary>
        /// 记录
        /// </summary>
        [XmlIgnore()]
        public List<Struct_WinningLogInfo> Winhistory { get; set; }
    }
}
