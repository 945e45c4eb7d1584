/*
 * Implements a betting plan that the host drives through IPlanBet: it reports its identity and
 * supported games, saves and restores its settings as XML, and produces bet lists from the latest
 * draw. Settings arrive through SetConf(String, Boolean), which deserializes a PlanInfo and,
 * unless it is only initializing, merges it into this instance, including the PlanGroup sub-plans
 * matched by group name. GetBetData delegates to a Template_GroupAlone that is given
 * CreateBetContent as its content callback. For each configured position, CreateBetContent looks
 * up the drawn number in a group's LoationInfo table and emits that entry's bet numbers when the
 * entry is switched on.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace _高级开某投某
{
    /// <summary>
    ///  高级开某投某
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        private I_UC_control UC_Control_;

        /// <summary>
        /// Each read builds a fresh UC_PlanConf, initializes it for GameType.JiNS and overwrites
        /// the cached field, so two reads never return the same control.
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                this.UC_Control_ = new UC_PlanConf();
                this.UC_Control_.initialize(GameType.JiNS);
                return UC_Control_;
            }
        }

        /// <summary>
        /// These are get-only constants, and SetConf(String, Boolean) compares the loaded object's
        /// R_PlanName against this one before merging.
        /// </summary>
        public String R_PlanGUID { get => "{FC0F692C-2A20-403B-8A23-3C2114364FE6}"; }

        public string R_PlanName { get => "高级开某投某"; }

        public String R_Versions { get => "1.0"; }

        private int S_MonitorGameIndex_;

        public int S_MonitorGameIndex
        {
            get { return S_MonitorGameIndex_; }
            set { S_MonitorGameIndex_ = value; }
        }

        private PlanExpandInfo ExpandInfo_;

        public PlanExpandInfo ExpandInfo
        {
            get { return ExpandInfo_; }
            set { ExpandInfo_ = value; }
        }

        /// <summary>
        /// Serializes this whole object through Class_Serialize; members carrying the XmlIgnore
        /// attribute, such as R_PlanGroupList, Tools and S_lastBetDataResult, are marked for
        /// exclusion from the XML.
        /// </summary>
        public String GetConf()
        {
            String XMLstr = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return XMLstr;
        }

        /// <summary>
        /// Copies the top-level settings from info and then merges rather than replaces: ExpandInfo
        /// is created on demand and filled through SetInfo, and sub-plans are matched by
        /// S_GroupName.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            //初始化的数据--0-1-0的来自"方案约束表"
            //初始化
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;

            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            if (info.ExpandInfo != null)
            {
                if (this.ExpandInfo == null)
                {
                    this.ExpandInfo = new PlanExpandInfo();
                }
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }

            //绑定控制器前赋值，否则会出问题
            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;

            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;
            // From here on ExpandInfo is never null, even when neither side had one. SameCutMoney
            // is copied again from the incoming info whenever it supplies an ExpandInfo.
            if (this.ExpandInfo == null)
            {
                this.ExpandInfo = new PlanExpandInfo();
            }
            if (info.ExpandInfo != null)
            {
                this.ExpandInfo.SameCutMoney = info.ExpandInfo.SameCutMoney;
            }

            #region 子方案配置

            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            PlanGroup gruForm;

            // A matched local group keeps its own object and receives the incoming settings, a new
            // list holding the same LoationInfo entries, and the bet-money and position settings
            // through SetConf with false. An unmatched incoming group is appended as is, and local
            // groups absent from info are left untouched. Example: local A,B merged with incoming
            // B,C gives A, an updated B, then C.
            foreach (PlanGroup item in info.ListGroup)
            {
                //取得本地的分组数据放入窗体
                gruForm = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (null != gruForm)
                {
                    gruForm.PlanInfo.SetConf(item.PlanInfo);
                    gruForm.BetContent = new List<LoationInfo>(item.BetContent);
                    gruForm.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
                    gruForm.Loation.SetConf(item.Loation, false);
                }
                else
                {
                    this.ListGroup.Add(item);//新增的放最后
                }
            }

            #endregion //子方案配置
        }

        /// <summary>
        /// Returns null when deserialization yields no PlanInfo. With Initialize true, it returns
        /// the loaded object without touching this instance.
        /// </summary>
        public IPlanBet SetConf(String confXml, Boolean Initialize)
        {
            PlanInfo info = new PlanInfo();
            info = Class_tools.Class_Serialize.XmlDeserialization(confXml, info) as PlanInfo;
            if (info == null)
            {
                return info;
            }
            if (Initialize)
            {
                return info;
            }

            // On a name mismatch the user is warned, and the loaded object is returned without
            // being merged.
            if (info.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }

            this.SetConf(info);
            return info;
        }

        private String S_Index_;

        /// <summary>
        /// 方案标识，必须唯一、
        /// </summary>
        public String S_Index
        {
            get
            {
                // Null, empty or whitespace-only values fall back to a fixed label, so this getter
                // never returns a blank identifier.
                if (String.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案170";
                }
                else
                {
                    return S_Index_;
                }
            }
            set { S_Index_ = value; }
        }


        private BetPlanMode S_PlanMode_;

        /// <summary>
        /// 投注模式(固定，非固定)
        /// </summary>
        public BetPlanMode S_PlanMode
        {
            get { return S_PlanMode_; }
            set { S_PlanMode_ = value; }
        }

        private QiQiGunConf S_QQGconf_;

        /// <summary>
        /// 奇奇滚  TopLine,TopBehind
        /// </summary>
        public QiQiGunConf S_QQGconf
        {
            get { return S_QQGconf_; }
            set { S_QQGconf_ = value; }
        }

        private Double S_GetMoneyEnd_;

        public Double S_GetMoneyEnd
        {
            get { return S_GetMoneyEnd_; }
            set { S_GetMoneyEnd_ = value; }
        }

        private Double S_LostMoneyEnd_;
        /// <summary>
        /// 为0表示不启用此功能
        /// </summary>
        public Double S_LostMoneyEnd
        {
            get { return S_LostMoneyEnd_; }
            set { S_LostMoneyEnd_ = value; }
        }



        /// <summary>
        /// 取得方案参数配置表
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            // Builds a new list on every read, and returns an empty list when ListGroup is null.
            // Adding to the result does not change ListGroup, though the group objects in it are
            // shared.
            get
            {
                if (this.ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return this.ListGroup.ToList<IPlanGroup>();
            }
        }

        private List<PlanGroup> ListGroup_;

        public List<PlanGroup> ListGroup
        {
            get { return ListGroup_; }
            set { ListGroup_ = value; }
        }

        private GameTools Tools_;

        [System.Xml.Serialization.XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first read and reused afterwards.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }

        private Double MarkMoney_;
        /// <summary>
        /// 备注金额，用于辩识是否是同一个方案
        /// </summary>
        public Double MarkMoney
        {
            get { return MarkMoney_; }
            set { MarkMoney_ = value; }
        }

        Template_GroupAlone TemplatePlan;


        public Dictionary<String, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built once and wired to CreateBetContent. Every later call passes
            // the plan item and this plan to that same instance.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = this.CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }
        /// <summary>
        /// 取得投注的号码
        /// </summary>
        List<String> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup itemGroup = group as PlanGroup;
            String name = this.S_Index + "取指定位置号码";
            List<String> betList = new List<string>();
            // The group's Loation settings produce a position string for the last win/loss state
            // and the game index, and it is split on "-". Example: "1-3" gives [1, 3]. Positions
            // are 1-based, so position 3 reads WinningNums[2].
            List<int> locationList = Class_tools.Tu_string.ObjectToListInt(itemGroup.Loation.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex), "-");
            locationList.ForEach(loation =>
            {
                // Only the first LoationInfo whose openNum equals the drawn number is used, and a
                // missing or switched-off entry adds nothing for that position. Example: if
                // position 1 drew 5 and the entry with openNum 5 has BetNums "2" and "7", two
                // strings are added, each made of the position's Chinese name, a space and the
                // formatted number.
                var L = itemGroup.BetContent.Find(l => l.openNum == planItem.WinningNums[loation - 1]);
                if (L != null && L.OpenState)
                {
                    L.BetNums.ForEach(a => betList.Add(
                    GameTools.GetLocationChinese(this.S_GameType, loation) + " " + GameTools.FormatBallNum(
                              this.S_GameType, a, false)));
                }
            });
            return betList;
        }

        /// <summary>
        /// 帮助
        /// </summary>
        public String Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }

        #region 变量

        /// <summary>
        /// 运行开关 True 表示启动
        /// 由适配器实现写入
        /// </summary>
        public Boolean S_OpenState { get; set; }

        Boolean WinningStop_;
        /// <summary>
        /// 当达到上限时 :true 清除注码重新开始 false 表示从第一次开始投
        /// </summary>
        public Boolean WinningStop
        {
            get { return WinningStop_; }
            set { WinningStop_ = value; }
        }

        private Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult_;

        /// <summary>
        /// 最近投注的结果
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get { return S_lastBetDataResult_; }
            set { S_lastBetDataResult_ = value; }
        }

        /// <summary>
        /// 重置内部的注码值
        /// </summary>
        public Double ResetBetMoney()
        {
            // Resets the bet money of every group. betMoney is never changed afterwards, so the
            // method returns 0.
            double betMoney = 0;
            foreach (var item in this.ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return betMoney;
        }

        #endregion //变量

        public BetPlanType R_PlanType
        {
            // A fixed plan type, reported regardless of configuration.
            get { return BetPlanType.WayGroup; }
        }

        public List<GameType> R_SupportGame
        {
            get
            {
                // A new list is built on each read, so callers can modify it without affecting
                // later reads.
                return new List<GameType>()
                {
                     GameType.JiNS,
                    GameType.SSC  ,
                    GameType.PK10,
                    GameType.FC3D ,
                };
            }
        }

        private GameType S_GameType_;

        public GameType S_GameType
        {
            get { return S_GameType_; }
            set { S_GameType_ = value; }
        }
    }
    /// <summary>
    /// 单个子方案
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        Struct_PlanGroup PlanInfo_;
        /// <summary>
        /// Holds the group's settings, including the S_GroupName that SetConf uses for matching and
        /// the BetMoney it merges.
        /// </summary>
        public Struct_PlanGroup PlanInfo
        {
            get { return PlanInfo_; }
            set { PlanInfo_ = value; }
        }

        Struct_InWinContentCutMode Loation_;
        /// <summary>
        /// 有加减才赋值
        /// </summary>
        public Struct_InWinContentCutMode Loation
        {
            get { return Loation_; }
            set { Loation_ = value; }
        }

        List<LoationInfo> BetContent_;

        /// <summary>
        /// The lookup table that CreateBetContent searches by drawn number. On merge it is replaced
        /// by a new list that shares its entries with the incoming group.
        /// </summary>
        public List<LoationInfo> BetContent
        {
            get { return this.BetContent_; }
            set { this.BetContent_ = value; }
        }
    }
    /// <summary>
    /// Maps one drawn number, openNum, to the numbers to bet, BetNums. The entry only contributes
    /// bets when OpenState is true.
    /// </summary>
    public class LoationInfo
    {
        Boolean OpenState_;

        public Boolean OpenState
        {
            get { return OpenState_; }
            set { OpenState_ = value; }
        }

        int openNum_;

        public int openNum
        {
            get { return openNum_; }
            set { openNum_ = value; }
        }

        List<String> BetNums_;

        public List<String> BetNums
        {
            get { return BetNums_; }
            set { BetNums_ = value; }
        }
    }
}
