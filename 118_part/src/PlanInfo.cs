/*
 * Builds bet content for one betting plan that the host drives through IPlanBet, and stores the
 * plan's settings as XML. GetConf writes the plan out as XML, and SetConf reads XML back and
 * merges it into the live object, matching groups by name. GetBetData hands each round to a lazily
 * built Template_GroupAlone, which calls back into CreateBetContent with a group. CreateBetContent
 * turns the group's FollowNum, its fetched win history and its OpenNumToBetNum rules into
 * formatted bet strings. PlanGroup and LoationInfo carry the per-group settings, next to XmlIgnore
 * runtime state that is never saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenForYouyi;
using System.Windows.Forms; 
using OpenForYouyi.StructY;
using OpenForYouyi.Conclution;
using OpenForYouyi.Template;
using System.Xml.Serialization;

namespace 开某投某不中追踪
{
    /// <summary>
    /// Saved settings are the public read/write properties, which XmlSerializer can reach; members
    /// marked XmlIgnore are runtime-only and left out of GetConf's XML.
    /// </summary>
    public class PlanInfo : OpenForYouyi.IPlanBet
    {
        #region IPlanBet 成员

        private I_UC_control UC_Control_;
        public I_UC_control UC_Control
        {
            get
            {
                // Every read builds a new UC_PlanConf initialized for PK10 and overwrites the
                // cached field, so each caller gets a fresh control.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.PK10);
                return UC_Control_;
            }
        }

        public string R_PlanGUID
        {
            get { return "{EEF5372E-FB2D-4414-B5D7-2FCA86E49E2F}"; }
        }

         
        public string R_PlanName
        {
            get { return "开某投某不中追踪"; }
        }

        public string R_Versions
        {
            get { return "1.0"; }
        }

         
        //找出是哪里没中
        private int S_MonitorGameIndex_ ;
        public int S_MonitorGameIndex { get => S_MonitorGameIndex_; set => S_MonitorGameIndex_ = value; }

        private PlanExpandInfo S_ExpandInfo_ ;
        public PlanExpandInfo ExpandInfo { get => S_ExpandInfo_; set => S_ExpandInfo_ = value; }

        public string GetConf()
        {
            string returnXml = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return returnXml;
        }

        /// <summary>
        /// Merges rather than replaces. Groups are matched by S_GroupName. For example, with
        /// existing groups A and B and incoming B and C, B is updated in place and keeps its
        /// runtime Winhistory, C is appended by reference, and A stays. info.ListGroup must be
        /// non-null, or the foreach throws.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            //基础数据
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            //扩展数据
            //扩展配置数据
            S_MonitorGameIndex = info.S_MonitorGameIndex;

            // When the incoming ExpandInfo is null, the existing one is kept unchanged.
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null)
                {
                    ExpandInfo = new PlanExpandInfo();
                }
                ExpandInfo.SetInfo(info.ExpandInfo);
            }

            // Ensures the merge loop below has a list to Find in and Add to.
            if (this.ListGroup == null) {
                this.ListGroup = new List<PlanGroup>();
            }

            S_Index = info.S_Index;
            S_PlanMode = info.S_PlanMode;
            S_QQGconf = info.S_QQGconf;
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;
            // Guarantees ExpandInfo is non-null after a merge, because CreateBetContent reads
            // ExpandInfo.UserPort.
            if (this.ExpandInfo == null)
            {
                this.ExpandInfo = new PlanExpandInfo();
            }
            if (info.ExpandInfo != null)
            {
                this.ExpandInfo.SameCutMoney = info.ExpandInfo.SameCutMoney;
            }

            //分组

            foreach (PlanGroup item in info.ListGroup)
            {
                PlanGroup a = ListGroup.Find((delegate (PlanGroup g) { return g.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName; }));
                if (a != null)
                {
                    a.PlanInfo.SetConf(item.PlanInfo);
                    a.FollowNum = item.FollowNum;
                    // Builds a new list from the incoming one, so later Add or Remove calls on
                    // either list don't affect the other; the LoationInfo objects themselves are
                    // shared.
                    a.OpenNumToBetNum = new List<LoationInfo>(item.OpenNumToBetNum);
                    a.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
                }
                else
                {
                    ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        /// 设置方案配置
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo plan = new PlanInfo();
            //反序列化为planinfo对象
            plan = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, plan);
            // A failed deserialization comes back as null and is returned without touching this
            // plan.
            if (plan == null)
            {
                return plan;
            }
            if (Initialize)
            {
                // With Initialize set, the parsed plan is returned as a separate object and this
                // plan is left as it was.
                return plan;
            }
            if (plan.R_PlanName != R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return plan;
            }

            SetConf(plan);

            // Returns the parsed copy, not this merged instance.
            return plan;
        }

        //id编号
        private string S_Index_;
        public string S_Index
        {
            get
            {
                // A null, empty or whitespace index reads as the default "方案050".
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案050";
                }
                else
                    return S_Index_;
            }
            set
            {
                S_Index_ = value;
            }
        }

        //下注模式
        private BetPlanMode S_PlanMode_ ;
        public BetPlanMode S_PlanMode { get => S_PlanMode_; set => S_PlanMode_ = value; }

        //七七滚
        private QiQiGunConf S_QQGconf_ ;
        public QiQiGunConf S_QQGconf { get => S_QQGconf_; set => S_QQGconf_ = value; }


        //整体盈利限制
        private double S_GetMoneyEnd_ ;
        public double S_GetMoneyEnd { get => S_GetMoneyEnd_; set => S_GetMoneyEnd_ = value; }


        private double S_LostMoneyEnd_ ;
        public double S_LostMoneyEnd { get => S_LostMoneyEnd_; set => S_LostMoneyEnd_ = value; }

        //组
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            // Returns a fresh copy on each call, so adding to or removing from the result does not
            // change ListGroup; it is empty when ListGroup is null.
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

        private List<PlanGroup> ListGroup_;
        public List<PlanGroup> ListGroup { get => ListGroup_; set => ListGroup_ = value; }

        /// <summary>
        /// 工具集
        /// </summary>
        private GameTools Tools_;
        [XmlIgnore]
        public GameTools Tools 
        { 
            get
            {
                // Created on first use and reused afterwards.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }
        //记录金额
        private double MarkMoney_ ;
        public double MarkMoney { get => MarkMoney_; set => MarkMoney_ = value; }

        //逻辑代码模板
        private Template_GroupAlone TemplatePlan_;
        private Template_GroupAlone TemplatePlan 
        { 
            get => TemplatePlan_; 
            set => TemplatePlan_ = value; 
        }

        //获取组的下注内容集合
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // Built once, on the first call; the template is given this plan and calls
            // CreateBetContent to produce each group's bet strings.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = new delegateCreateBetContent(CreateBetContent);
            }
            Dictionary<string, List<Struct_UserBet>> content = TemplatePlan.GetBetData(planItem, this);
            return content;
        }


        /// <summary>
        /// Returns null when the history lookup fails, and an empty list when FollowNum is not
        /// among the winning numbers or no rule matches.
        /// </summary>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {

            string tag = S_Index + "取指定位置号码";
            List<string> tagResultder = new List<string>();

            PlanGroup itemGroup = (PlanGroup)group;
             
            var dx = itemGroup.Winhistory;
            //获取遗漏次数
            if (!Tools.GetInGameIndexLastWinnLog(
                S_GameType,
                ExpandInfo.UserPort,
                planItem,
                itemGroup.PlanInfo,
                ref dx,
                2,
                true,
                SortOrder.Descending))
            {
                return null;
            }
            // The history is passed by ref, and whatever the call leaves in dx is stored back on
            // the group for the next round.
            itemGroup.Winhistory = dx;
            // FindIndex returns -1 when FollowNum is absent, so location is 1-based and 0 means
            // not drawn. For example, WinningNums [3,7,1] with FollowNum 7 gives index 1, so
            // location is 2.
            int location = planItem.WinningNums.FindIndex((delegate (int num) { return num == itemGroup.FollowNum; })) + 1;
            itemGroup.lastLoation = location;
            if (location != 0)
            {
                // Continuing the example, location 2 reads GameNum[1] of the last entry in
                // Winhistory; Last() throws if the history list is empty.
                int targetNum = itemGroup.Winhistory.Last().GameNum[location - 1];

                // Rules are matched on openNum alone; OpenState is not checked here.
                var a = itemGroup.OpenNumToBetNum.Find((delegate (LoationInfo info) { return info.openNum == targetNum; }));
                if (a != null)
                {
                    string locationName = GameTools.GetLocationChinese(S_GameType, location);
                    foreach (string item in a.BetNums)
                    {
                        // Each bet string is the Chinese position name, a space, then the number
                        // formatted for S_GameType.
                        tagResultder.Add(locationName + " " + GameTools.FormatBallNum(S_GameType, item, false));
                    }
                }
            }
            return tagResultder;
        }
        #endregion


        public string Help()
        {
            return "";
        }

        //是否开启
        private bool S_OpenState_;
        public bool S_OpenState { get => S_OpenState_; set => S_OpenState_ = value; }

        
        //赢到盈利终止方案
        private bool WinningStop_ = false;
        public bool WinningStop { get => WinningStop_; set => WinningStop_ = value; }

        //最后下注数据
        private Dictionary<string, List<Struct_UserBet>> s_lastBetDataResult_ ;
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get => s_lastBetDataResult_; set => s_lastBetDataResult_ = value; }


        /// <summary>
        /// 重置投注金额为1倍
        /// </summary>
        public double ResetBetMoney()
        {
            // Resets every group's BetMoney and always returns 0; ListGroup must be non-null.
            double earn = 0;
            foreach (PlanGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return earn;
        }

        public BetPlanType R_PlanType
        { 
            get { return BetPlanType.Game8; }
        }

        public List<GameType> R_SupportGame
        {
            // Builds a new list on every read.
            get { return new List<GameType>() { GameType.PK10 ,GameType.Game8,GameType.XYFT}; }
        }

        private GameType s;
        public GameType S_GameType { get => s; set => s = value; }
    }


    /// <summary>
    /// Holds one group's saved settings, plus runtime fields marked XmlIgnore or overwritten by
    /// CreateBetContent each round.
    /// </summary>
    [Serializable]
    public class PlanGroup: IPlanGroup
    {
        //组基本信息


        private OpenForYouyi.StructY.Struct_PlanGroup _PlanInfo ;
        public OpenForYouyi.StructY.Struct_PlanGroup PlanInfo { get => _PlanInfo; set => _PlanInfo = value; }


        private int _FollowNum ;
        public int FollowNum { get => _FollowNum; set => _FollowNum = value; }

        
        private List<LoationInfo> _OpenNumToBetNum ;
        public List<LoationInfo > OpenNumToBetNum { get => _OpenNumToBetNum; set => _OpenNumToBetNum = value; }



        private List<Struct_WinningLogInfo> _Winhistory;
        [XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory { get => _Winhistory; set => _Winhistory = value; }


        //位置号码   在某里里出现  次日次第投什么号码；
        private int s;
        /// <summary>
        /// Set by CreateBetContent to the 1-based position where FollowNum was last drawn, or 0
        /// when it was not drawn.
        /// </summary>
        public int lastLoation { get => s; set => s = value; }
    }

    /// <summary>
    /// Maps one number, read from the history at FollowNum's position, to the list of numbers to
    /// bet at that position.
    /// </summary>
    public class LoationInfo
    {
        private bool S_OpenState_;
        public bool OpenState { get => S_OpenState_; set => S_OpenState_ = value; }


        //在这个奖号里出现
        private int _openNum;
        public int openNum { get => _openNum; set => _openNum = value; }


        //投这里面的号码的某一个
        private List<string> _BetNums;
        public List<string> BetNums { get => _BetNums; set => _BetNums = value; }
    }
}
