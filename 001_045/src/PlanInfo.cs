/*
 * Defines a prediction plan for the PK10 game type that picks pair-based bets for each configured
 * group. GetBetData hands the draw to a lazily built group template, which calls back
 * CreateBetContent for each group. CreateBetContent refreshes that group's win history, scans it
 * for two adjacent draws with the same number at the group's selected position, and turns that
 * number into one bet string per bet location. GetConf serializes the settable state to XML.
 * SetConf parses such XML and merges it into this instance, matching groups by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.View.User.Control;

namespace _045_对子投注位置
{
    /// <summary>
    /// 方案"{90F53CF1-F586-4F4B-86A0-43840C4ED6F2}"的 执行动作
    /// </summary>
    public   class PlanInfo : IPlanBet
    {
        #region 接口属性实现
        private I_UC_control UC_Control_;
        /// <summary>
        /// Builds and initializes a new configuration control for PK10 on every read, replacing the
        /// one stored in the field.
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize( GameType.公式_PK10);
                 
                return UC_Control_;
            }
        }
        /// <summary>
        /// Computed, read-only values like this carry XmlIgnore, so GetConf's XML holds only the
        /// settable plan state.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                return new List<GameType>() { GameType.公式_PK10};
            }
        }

        private GameType s_GameType;
        public GameType S_GameType
        {
            get { return s_GameType; }
            set { s_GameType = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{90F53CF1-F586-4F4B-86A0-43840C4ED6F2}"; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanName
        {
            get { return "对子投注位置"; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.预测; }
        }

        /// <summary>
        /// Default index string, which SetConf overwrites with the incoming configuration's value.
        /// </summary>
        private string S_Index_ = "方案045";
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
        [System.Xml.Serialization.XmlIgnore]
        public string R_Versions
        {
            get { return "1.0"; }
        }

        private int s_MonitorGameIndex;
        public int S_MonitorGameIndex
        {
            get { return s_MonitorGameIndex; }
            set { s_MonitorGameIndex = value; }
        }

        private PlanExpandInfo expandInfo_;
        public PlanExpandInfo ExpandInfo
        {
            get { return expandInfo_; }
            set { expandInfo_ = value; }
        }
        /// <summary>
        /// Serializes the whole object, including ListGroup, so the result can be fed back into
        /// SetConf.
        /// </summary>
        public string GetConf()
        {
            string strXml = Class_Serialize.XmlSerializeObject(this);
            return strXml;
        }
        /// <summary>
        /// 方案执行方式 0=顺序    1=随机
        /// </summary>
        private BetPlanMode s_PlanMode;
        public BetPlanMode S_PlanMode
        {
            get { return s_PlanMode; }
            set { s_PlanMode = value; }
        }
        /// <summary>
        /// 起起滚配置
        /// </summary>
        private QiQiGunConf s_QQGconf;
        public QiQiGunConf S_QQGconf
        {
            get { return s_QQGconf; }
            set { s_QQGconf = value; }
        }
        /// <summary>
        /// 方案默认停止盈利金额 小于0:亏损多少金额后,方案停止 等于0:不执行 大于0::盈利多少金额后,停止方案
        /// </summary>
        private double s_GetMoneyEnd;
        public double S_GetMoneyEnd
        {
            get { return s_GetMoneyEnd; }
            set { s_GetMoneyEnd = value; }
        }
        /// <summary>
        /// 方案默认 止损金额 不解释 单位 RMB
        /// </summary>
        private double s_LostMoneyEnd;
        public double S_LostMoneyEnd
        {
            get { return s_LostMoneyEnd; }
            set { s_LostMoneyEnd = value; }
        }

        /// <summary>
        /// Exposes the groups through the interface type as a new list on each read. It returns an
        /// empty list rather than null while ListGroup is unset.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return ListGroup.ToList<IPlanGroup>();
            }
        }
        private bool s_OpenState;
        /// <summary>
        /// 方案当前状态
        /// </summary>
        public bool S_OpenState
        {
            get { return s_OpenState; }
            set { s_OpenState = value; }
        }
        /// <summary>
        /// 中奖后是否关闭方案
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool WinningStop { get; set; }
        /// <summary>
        /// 方案最后 投注数据 结构 为 分组名称,投注内容
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }
        #endregion
        #region 方案参数
        private List<PlanGroup> listGroup_;
        public List<PlanGroup> ListGroup
        {
            get { return listGroup_; }
            set { listGroup_ = value; }
        }
        #endregion

        #region 方案内部
        /// <summary>
        /// Created on first access and then reused for the life of this instance.
        /// </summary>
        private GameTools Tools_;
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
        /// Built by the first GetBetData call and kept, so the callback is wired only once.
        /// </summary>
        OpenForYouyi.Template.Template_GroupAlone TemplatePlan;
        //开始模拟运行 返回 投注内容
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            if (this.TemplatePlan == null)
            {
                TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();                
                TemplatePlan.OnCreateBetContent = this.CreateBetContent;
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
            // Used only as a tag in log messages.
            string stepName = "创建投注内容";

            PlanGroup thisGroup = (PlanGroup)group;
            List<string> resultNow = new List<string>();
            // Passed by ref so the tool can supply a refreshed history, which is stored back on
            // the group only when the call succeeds.
            List<Struct_WinningLogInfo> HistoryWinLog = thisGroup.PlanInfo.HistoryWinLog;
            if (Tools.GetInGameIndexLastWinnLog(S_GameType, this.ExpandInfo.UserPort, planItem, thisGroup.PlanInfo, ref HistoryWinLog, 100))
            {
                thisGroup.PlanInfo.HistoryWinLog = HistoryWinLog;

                // A result below 2 skips the scan, and the method returns an empty list rather
                // than null.
                int hg = GameTools.GetHistorySuccLoationNum(thisGroup.PlanInfo.HistoryWinLog, thisGroup.SelectIndex);
                if (hg >= 2)
                {
                    //出现连续两个相同的历史
                    Tu_System.log(LogRank.普通运行日志, "[{0}] 出现对子,正在往前查找.. ", stepName);
                    // -1 is the sentinel for no previous number yet, so the first entry scanned
                    // can never match.
                    int fHistoryNum = -1; 
                    // The scan starts at index hg and compares each entry's number with the one
                    // just before it, stopping at the first adjacent equal pair.
                    for (int i = hg; i < thisGroup.PlanInfo.HistoryWinLog.Count; i++)
                    {
                        // SelectIndex is a 1-based position, so 1 is subtracted to index the
                        // GameNum array.
                        int HistoryNum = thisGroup.PlanInfo.HistoryWinLog[i].GameNum[thisGroup.SelectIndex -1 ]; //给定的针对属性位置的号码
                        // Example: with position 3 and numbers 5, 7, 7 from index hg, the match
                        // happens at the third entry with HistoryNum 7.
                        if (fHistoryNum !=-1 && fHistoryNum == HistoryNum) {
                            // The pair's number is bet only if the current draw's number at the
                            // same position differs from it. In the example, a current 7 yields no
                            // bets.
                            if (HistoryNum != planItem.WinningNums[(thisGroup.SelectIndex-1)])
                            {
                                // Emits one entry per bet location, formed as the location's
                                // display name, a space and the number, for instance "<location>
                                // 7".
                                foreach (int x in thisGroup.BetLocation)
                                {
                                    string BetLOCAname = GameTools.GetLocationChinese(this.S_GameType, x);                                    
                                    resultNow.Add(BetLOCAname+" "+ HistoryNum);
                                }
                            }
                            // Breaks after the first pair whether or not bets were added, so older
                            // pairs are never considered.
                            break;
                        }
                        fHistoryNum = HistoryNum;                        
                    }
                    
                }
            }
            else
            {
                //未获取到 规则值
                return null;
            }
            // An empty list means no pair was found or the bet was suppressed. Null means the
            // history could not be obtained.
            return resultNow;
        }

        /// <summary>
        /// 重置各分组的投注
        /// </summary>
        /// <returns>返回重置的金额大小</returns>
        public double ResetBetMoney() {
            double val = 0.0; //总金额大小
            // Clears each group's bet money content through its PlanInfo.
            foreach (PlanGroup iGroup in ListGroup)
            {
                iGroup.PlanInfo.BetMoney.ResetContent();
            }

            return val;
        }
        #endregion
        /// <summary>
        /// 方案设置
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // The XML is parsed into a fresh instance. This instance changes only through the
            // merge call further down.
            PlanInfo newInfo = new PlanInfo();
            newInfo = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, newInfo);

            // Failed parsing returns null to the caller.
            if (newInfo == null)
            {
                return newInfo;
            }

            // During initialization, the parsed object is returned as is, without the name check
            // or the merge.
            if (Initialize)
            {
                //初始化 不判断方案名称
                return newInfo;
            }

            // Configurations from a plan with a different name are rejected with a message box.
            // The parsed object is still returned, but not merged.
            if (newInfo.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return newInfo;
            }

            // Merges into this instance, yet the caller receives the separate parsed object.
            SetConf(newInfo);

            return newInfo;
        }

        /// <summary>
        /// 方案设置
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // Expand info is merged through SetInfo into the existing object, which is created
            // first if absent. A null incoming value leaves the current one untouched.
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

            // Groups are matched by S_GroupName. Groups present here but missing from info are
            // kept as they are.
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            foreach (PlanGroup item in info.ListGroup)
            {
                //找到
                PlanGroup planGroupFind = ListGroup.Find(
                         a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);

                // For a matched group, the settings are copied and BetLocation gets a new list. An
                // unmatched incoming group object is appended itself.
                if (planGroupFind != null)
                {
                    //找到分组
                    planGroupFind.PlanInfo.SetConf(item.PlanInfo);
                    planGroupFind.SelectIndex = item.SelectIndex;
                    planGroupFind.BetLocation = new List<int>(item.BetLocation);
                }
                else
                {
                    //追加新组
                    ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        /// Shows a message box and returns an empty string.
        /// </summary>
        public string Help()
        {
            
            MessageBox.Show("没有帮助");
            return "";
        }
    }


    /// <summary>
    /// One bet group: its shared group settings, the 1-based history position it watches, and the
    /// location codes it bets on.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        #region 基础参数
        private Struct_PlanGroup PlanInfo_;
        /// <summary>
        /// 获取 方案分组详细
        /// </summary>
        public Struct_PlanGroup PlanInfo
        {
            get { return PlanInfo_; }
            set { PlanInfo_ = value; }
        }
        #endregion

        /// <summary>
        /// 1-based position in the draw whose history CreateBetContent checks for pairs.
        /// </summary>
        private int s_SelectIndex; //当前选择的位置
        public int SelectIndex
        {
            get { return s_SelectIndex; }
            set { s_SelectIndex = value; }
        }
        /// <summary>
        /// Location codes turned into display names by GameTools.GetLocationChinese, yielding one
        /// bet string per code.
        /// </summary>
        private List<int> betLocation; //分组 投注位置
        public List<int> BetLocation
        {
            get { return betLocation; }
            set { betLocation = value; }
        }


    }
}
