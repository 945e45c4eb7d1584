/*
 * Defines one betting plan that serves its settings control, fixed identity values, XML-stored
 * settings and per-item bet data. GetConf writes the object to XML. SetConf(string, bool) parses
 * XML into a new PlanInfo and, unless initializing or the plan names differ, merges it into this
 * instance through SetConf(PlanInfo), which copies the scalar settings and merges groups by group
 * name. GetBetData hands plan items to one lazily built Template_AloneWait, which calls
 * CreateBetContent back to turn each group's location and numbers into text. PlanGropInfo carries
 * each group's bet location, content and Struct_PlanGroup.
 */
using Class_tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using OpenForYouyi;
using OpenForYouyi.Template;
using OpenForYouyi.ALG;
using OpenForYouyi.StructY;

namespace 高级投注双面
{
    /// <summary>
    /// 方案包
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        private I_UC_control UC_Control_;
        /// <summary>
        /// 方案显示的用户控件
        /// <remarks>如果继续IPlanEvent接口 如果方案需要类显示和管理则返回,否则返回null</remarks>
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                // Each read builds and initializes a new control and overwrites UC_Control_, so
                // every caller gets a fresh instance and the field holds only the latest one.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.河内分分彩_全天);
                return UC_Control_;
            }
        }

        /// <summary>
        /// 方案启用状态
        /// </summary>
        public bool S_OpenState
        {
            get;
            set;
        }

        /// <summary>
        /// 方案唯一编码
        /// </summary>
        public string R_PlanGUID
        {
            get
            {
                return "{4C665880-4551-4665-A065-D4281B08D19F}";
            }
        }

        /// <summary>
        /// 方案名称(最少3个中文字符)
        /// </summary>
        public string R_PlanName
        {
            get { return "高级双面投注"; }
        }

        /// <summary>
        /// 方案版本(1.0)(最多5个字符)
        /// </summary>
        public string R_Versions
        {
            get { return "1.0"; }
        }
        /// <summary>
        /// 监控指定的游戏
        /// </summary>
        public int S_MonitorGameIndex
        {
            get;
            set;
        }


        public PlanExpandInfo ExpandInfo
        {
            get;
            set;
        }

        public string GetConf()
        {
            // Properties marked XmlIgnore (R_PlanGroupList, Tools, S_lastBetDataResult) are left
            // out, and get-only properties such as R_PlanGUID are not written by XmlSerializer.
            string confstr = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return confstr;
        }

        public void SetConf(PlanInfo info)
        {
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            // A null ExpandInfo in the source keeps the current one unchanged; otherwise the
            // existing object is updated in place through SetInfo, or created first if missing.
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null)
                {
                    ExpandInfo = new PlanExpandInfo();
                }
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;

            // PlanGroupInfo has no initializer, so it can still be null here on a freshly
            // constructed instance.
            if (PlanGroupInfo == null)
            {
                PlanGroupInfo = new List<PlanGropInfo>();
            }

            // info.PlanGroupInfo must be non-null for this loop to run.
            foreach (PlanGropInfo item in info.PlanGroupInfo)
            {
                // Groups match on S_GroupName. A match is updated in place, an unmatched group is
                // appended by reference, and groups missing from info are kept. Example: existing
                // A,B merged with incoming B,C gives A, updated B, then C. The query is deferred,
                // so Count and each First re-run it.
                var ss = from a in PlanGroupInfo
                         where a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName
                         select a;
                if (ss != null && ss.Count() > 0)
                {
                    ss.First().PlanInfo.SetConf(item.PlanInfo);
                    ss.First().Betlocation = item.Betlocation;
                    ss.First().BetContet = item.BetContet;
                    continue;
                }
                PlanGroupInfo.Add(item);
            }
        }

        /// <summary>
        /// Every branch returns the parsed object. With Initialize true it is returned without
        /// touching this instance.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo planInfo = new PlanInfo();
            planInfo = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, planInfo);
            // A failed parse comes back as null and is returned as is.
            if (planInfo == null)
            {
                return planInfo;
            }
            if (Initialize)
            {
                return planInfo;
            }
            // On a name mismatch the user sees a message and nothing is merged, but the parsed
            // object is still returned.
            if (planInfo.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return planInfo;
            }
            this.SetConf(planInfo);

            return planInfo;
        }

        /// <summary>
        /// An empty value makes the getter report "003", so that is also what gets serialized.
        /// </summary>
        private string S_Index_ = "";
        [XmlElement()]
        /// <summary>
        /// 方案编号
        /// </summary>
        public string S_Index
        {
            // Null, empty or whitespace-only values all fall back to "003".
            get
            {
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "003";
                }
                return S_Index_;
            }
            set { S_Index_ = value; }
        }


        private BetPlanMode _BetPlanMode;
        /// <summary>
        /// 当前的投注方式
        /// </summary>
        public BetPlanMode S_PlanMode
        {
            get { return _BetPlanMode; }
            set { _BetPlanMode = value; }
        }

        private QiQiGunConf qqgConf;
        /// <summary>
        /// 翻倍数连续投注数量
        /// </summary>
        public QiQiGunConf S_QQGconf
        {
            get { return qqgConf; }
            set { qqgConf = value; }
        }

        private double getMoneyEnd = 0;
        /// <summary>
        /// 自定义止赢金额
        /// </summary>
        public double S_GetMoneyEnd
        {

            get { return getMoneyEnd; }
            set { getMoneyEnd = value; }
        }

        private double lostMoneyEnd = 0;
        /// <summary>
        /// 自定义止损金额
        /// </summary>
        public double S_LostMoneyEnd
        {
            get { return lostMoneyEnd; }
            set { lostMoneyEnd = value; }
        }


        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Builds a new list on each read, so adding to the result does not change
                // PlanGroupInfo; PlanGroupInfo must not be null.
                return PlanGroupInfo.ToList<IPlanGroup>();

            }
        }
        public List<PlanGropInfo> PlanGroupInfo { get; set; }
        private GameTools Tools_;

        /// <summary>
        /// 游戏工具
        /// </summary>
        [XmlIgnore]
        public GameTools Tools
        {
            // Created on first read and reused afterwards unless replaced through the setter.
            get
            {
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
            set { Tools_ = value; }
        }


        Template_AloneWait TemplatePlan;

        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built once and reused. The callback is bound only at creation, and
            // this plan is passed as the group source on every call.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_AloneWait();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }



        /// <summary>
        /// The group must be a PlanGropInfo or the cast throws. The result holds one line: the
        /// location's Chinese name for S_GameType, a space, then the formatted ball numbers.
        /// </summary>
        List<String> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            var item = (PlanGropInfo)group;

            List<string> s = new List<string>();
            s.Add(GameTools.GetLocationChinese(this.S_GameType, item.Betlocation) + " " + GameTools.FormatBallNum(S_GameType, item.BetContet, false));

            return s;
        }

        /// <summary>
        /// 帮助说明
        /// </summary>
        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }


        bool winningStop = false;
        /// <summary>
        /// 当号码中出奖后是否暂停投入
        /// </summary>
        public bool WinningStop
        {
            get { return winningStop; }
            set { winningStop = value; }
        }

        [XmlIgnore]
        /// <summary>
        /// 最后一次下注的结果
        /// </summary>
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }
        /// <summary>
        /// Always returns 0 whatever the plan state.
        /// </summary>
        public double ResetBetMoney()
        {
            return 0;
        }

        /// <summary>
        /// 投注金额
        /// </summary>
        public List<double> S_BetMoeny
        {
            get;
            set;
        }

        /// <summary>
        /// 获取当前游戏设置是最近更新的
        /// <remarks>实现IPlanBet_Dynamic的方案需要外面的接口反馈丢失的投注</remarks>
        /// </summary>
        public string O_LostGameIndex { get; set; }

        /// <summary>
        /// 获取当前游戏设置是的更新后投注金额
        /// <remarks>实现IPlanBet_Dynamic的方案需要外面的接口反馈丢失的投注</remarks>
        /// </summary>
        public List<double> O_UpdateBetMoeny { get; set; }

        /// <summary>
        /// 方案类型
        /// </summary>
        public BetPlanType R_PlanType
        {
            get
            {
                // Reported as a static plan type.
                return BetPlanType.Static;
            }
        }

        /// <summary>
        /// 支持的游戏
        /// </summary>
        public List<GameType> R_SupportGame
        {
            get
            {
                // A new single-entry list is built on each read, so callers may change it freely.
                return new List<GameType>() { GameType.河内分分彩_全天 };
            }
        }

        /// <summary>
        /// 当前关联的游戏类型
        /// </summary>
        public GameType S_GameType
        {
            get;
            set;
        }



    }
    /// <summary>
    /// 方案组信息
    /// </summary>
    public class PlanGropInfo : IPlanGroup
    {
        public int Betlocation { get; set; }
        public string BetContet { get; set; }

        /// <summary>
        /// Its S_GroupName is the key SetConf(PlanInfo) uses to match incoming groups with existing
        /// ones.
        /// </summary>
        public Struct_PlanGroup PlanInfo { get; set; }
    }
}
