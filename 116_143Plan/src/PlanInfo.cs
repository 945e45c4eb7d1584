/*
 * A PK10 betting plan that stores its settings as XML and builds bet lines per group. GetBetData
 * lazily creates a Template_GroupAlone and hands it CreateBetContent as a callback. That callback
 * classes the winning ball at each selected position, picks the more frequent class and, when it
 * equals the group's MaxType, bets BetContent on every position in that class. SetConf(string,
 * bool) deserializes a saved XML configuration. Unless that call is an initialization, it merges
 * the result into this instance, matching groups by name.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace _143_双面取多开某投某_Plan
{
    public class PlanInfo : IPlanBet
    {
        #region 接口实现
        private I_UC_control UC_Control_;
        public I_UC_control UC_Control
        {
            get
            {
                // A new UC_PlanConf is built and initialized for G_PK10 on every read, replacing
                // any earlier one held in the field.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.G_PK10);
                return UC_Control_;
            }
        }

        /// <summary>
        /// XmlIgnore keeps this fixed value out of the XML that GetConf produces, so only the S_
        /// settings and ListGroup are saved.
        /// </summary>
        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                return new List<GameType>() { GameType.G_PK10 };
            }
        }

        private GameType S_GameType_;

        public GameType S_GameType
        {
            get { return S_GameType_; }
            set { S_GameType_ = value; }
        }

        [XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                return "{B31B3BAC-C1DC-404C-9798-A7F7DE8718AC}";
            }
        }

        [XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "双面取多开某投某";
            }
        }

        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.IsSpecial;
            }
        }

        private string S_Index_ = "方案143";

        /// <summary>
        /// 方案序号
        /// </summary>
        public string S_Index {
            get
            {
                return S_Index_;
            }

            set
            {
                S_Index_ = value;
            }
        }

        [XmlIgnore]
        public string R_Versions
        {
            get
            {
                return "1.0";
            }
        }

        private int S_MonitorGameIndex_;
        public int S_MonitorGameIndex
        {
            get { return S_MonitorGameIndex_; }
            set { S_MonitorGameIndex_ = value; }
        }

        private PlanExpandInfo ExpandInfo_;
        /// <summary>
        /// 计划的扩展信息
        /// </summary>
        public PlanExpandInfo ExpandInfo
        {
            get { return ExpandInfo_; }
            set { ExpandInfo_ = value; }
        }

        public string GetConf()
        {
            string conf = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return conf;
        }

        /// <summary>
        /// 方案下注模式
        /// </summary>
        private BetPlanMode S_PlanMode_;
        public BetPlanMode S_PlanMode
        {
            get { return S_PlanMode_; }
            set { S_PlanMode_ = value; }
        }
        private QiQiGunConf S_QQGconf_;
        public QiQiGunConf S_QQGconf
        {
            get { return S_QQGconf_; }
            set { S_QQGconf_ = value; }
        }
        /// <summary>
        /// 单期中奖就停止 的中奖金额设置
        /// </summary>
        private double S_GetMoneyEnd_;
        public double S_GetMoneyEnd
        {
            get { return S_GetMoneyEnd_; }
            set { S_GetMoneyEnd_ = value; }
        }
        /// <summary>
        /// 单期连续输就停止 的输钱金额设置
        /// </summary>
        private double S_LostMoneyEnd_;
        public double S_LostMoneyEnd
        {
            get { return S_LostMoneyEnd_; }
            set { S_LostMoneyEnd_ = value; }
        }

        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns a new list rather than ListGroup itself, so adding to or removing from
                // the result does not change the groups; it is empty when ListGroup is unset.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return ListGroup.ToList<IPlanGroup>();
            }
        }

        private bool S_OpenState_;
        public bool S_OpenState
        {
            get { return S_OpenState_; }
            set { S_OpenState_ = value; }
        }

        private bool WinningStop_;
        /// <summary>
        /// Like S_lastBetDataResult below, this is run-time state and is not part of the saved XML.
        /// </summary>
        [XmlIgnore]
        public bool WinningStop
        {
            get { return WinningStop_; }
            set { WinningStop_ = value; }
        }

        /// <summary>
        /// 上一次的下注数据 用于追号
        /// </summary>
        private Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult_;
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get { return S_lastBetDataResult_; }
            set { S_lastBetDataResult_ = value; }
        }
        #endregion

        /// <summary>
        /// 分组信息
        /// </summary>
        private List<PlanGroup> ListGroup_;

        public List<PlanGroup> ListGroup
        {
            get { return ListGroup_; }
            set { ListGroup_ = value; }
        }
        /// <summary>
        /// 游戏工具 用于计算
        /// </summary>
        private GameTools Tools_;

        [XmlIgnore]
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

        #region 计算内容

        Template_GroupAlone TemplatePlan_;
        private Template_GroupAlone TemplatePlan
        {
            get { return TemplatePlan_; }
            set { TemplatePlan_ = value; }
        }

        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created once and reused; CreateBetContent must be attached before
            // the first GetBetData call, since the template calls back into it for each group.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }
        /// <summary>
        /// 创建下注内容 并返回
        /// </summary>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup item = (group as PlanGroup);
            List<string> list = new List<string>();
            Dictionary<string, int> dics = new Dictionary<string, int>();

            Dictionary<int, string> tb = new Dictionary<int, string>();
            // dics counts how many selected positions fall into each class, and tb records each
            // position's class so that matching positions can be found again below.
            foreach (int index in item.SelectIndex)
            {
                string ss = GameTools.GetBallShuangMian(S_GameType,item.StatisticsType, planItem.WinningNums, index);
                if (!dics.ContainsKey(ss))
                {
                    dics.Add(ss, 0);
                }
                dics[ss]++;
                tb.Add(index, ss);
            }
            //如果全部都开奖了 或者都不开奖了 添加个字符串进行判断
            if (dics.Count < 2)
            {
                // Ensures First and Last are two entries. If every position shares one class, say
                // A with 3 hits, the added "" has 0 hits, so A wins.
                dics.Add("", 0);
            }
            string max_bs = "";
            // Only the first and last entries are compared, and a tie goes to the last. For
            // example, classes A, A, B give A=2 and B=1, so 2 > 1 selects A; with A=1 and B=1, B
            // is selected.
            if (dics.First().Value > dics.Last().Value)
            {
                max_bs = dics.First().Key;
            }
            else
            {
                max_bs = dics.Last().Key;
            }
            bool ok = false;
            // The class text may be written in simplified or traditional characters, so both it
            // and its ToTraditionalChinese form are checked against the enum name.
            if (max_bs == item.MaxType.ToString() || Class_tools.Tu_string.ToTraditionalChinese(max_bs) == item.MaxType.ToString())
            {
                ok = true;
            }
            if (ok)
            {
                // Each position whose class equals the winning class becomes one line: its
                // location name, a space, then the group's BetContent formatted for the game.
                foreach (KeyValuePair<int,string> pair in tb)
                {
                    if (pair.Value == max_bs)
                    {
                        string location =GameTools.GetLocationChinese(S_GameType, pair.Key);
                        list.Add(location + " " + GameTools.FormatBallNum(S_GameType, item.BetContent));
                    }
                }
            }
            return list;
        }

        public double ResetBetMoney()
        {
            double d = 0;
            // Requires ListGroup to be set; each group's BetMoney is reset, and the method always
            // returns 0.
            foreach (PlanGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return d;
        }
        #endregion

        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            //初始化配置 这里
            PlanInfo info = new PlanInfo();
            // All return paths give back the deserialized object. Its values are merged into this
            // instance only when Initialize is false and the plan names match; a null result or an
            // initialization leaves this instance untouched.
            info = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, info);
            if (info == null)
            {
                return info;
            }
            else if (Initialize)
            {
                return info;
            }
            else if (info.R_PlanName != R_PlanName)
            {
                System.Windows.Forms.MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }


            SetConf(info);
            return info;
        }

        public void SetConf(PlanInfo info)
        {
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is merged through SetInfo only when the source has one, creating the
            // target first if it is missing; otherwise the current value is kept.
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

            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            // Groups are matched by S_GroupName. Groups present here but absent from info are
            // kept, and info.ListGroup must not be null.
            foreach (PlanGroup item in info.ListGroup)
            {
                PlanGroup planInfo = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (planInfo != null)
                {
                    planInfo.PlanInfo.SetConf(item.PlanInfo);
                    // A new list is made so the two groups do not share one SelectIndex list.
                    planInfo.SelectIndex = new List<int>(item.SelectIndex);
                    planInfo.BetContent = item.BetContent;
                    planInfo.MaxType = item.MaxType;
                    planInfo.StatisticsType = item.StatisticsType;
                }
                else
                {
                    // An unmatched incoming group is added as the same object, not a copy.
                    ListGroup.Add(item);
                }
            }
        }

        public string Help()
        {
            // Shows a message box and always returns an empty string.
            System.Windows.Forms.MessageBox.Show("没有帮助");
            return "";
        }
    }
}
