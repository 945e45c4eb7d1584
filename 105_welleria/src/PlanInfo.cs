/*
 * Defines a betting plan that the host drives through IPlanBet: it exposes a fixed identity, a
 * settings view, XML save and load of its configuration, and bet generation for each draw.
 * Configuration is a list of PlanGroup entries, each pairing one watched position (LoationIndex)
 * with LoationInfo rules that map the number drawn there to numbers to bet on the positions in
 * BetLoation. GetBetData hands the plan to a group template, which calls back into
 * CreateBetContent for each group to build bet strings. Loading goes through SetConf(string,
 * bool), which deserializes a fresh PlanInfo and, unless only initializing, merges it into this
 * instance by group name.
 */
using Class_tools.UiProbability;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Class_tools;

namespace welleria_指定位置
{
    public class PlanInfo : IPlanBet
    {

        #region 视图

        OpenForYouyi.I_UC_control UC_Control_;

        /// <summary>
        /// 获取视图
        /// </summary>
        public OpenForYouyi.I_UC_control UC_Control
        {
            get
            {
                // Each read builds and initializes a new control and replaces the one held in
                // UC_Control_, so callers that need the same instance must keep the returned
                // reference.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.北京赛车);
                return UC_Control_;
            }
        }


        #endregion

        #region 需要继承的字段与属性


        /// <summary>
        /// 获取设置方案GUID
        /// </summary>
        public string R_PlanGUID
        {
            get
            {
                // Returned unchanged for every instance, so it identifies the plan type rather
                // than one configured plan.
                return "{185814A9-13ED-4753-8293-9C1B2BCAA27F}";
            }
        }

        /// <summary>
        /// 获取方案名称
        /// </summary>
        public string R_PlanName
        {
            // SetConf(string, bool) compares this value between the deserialized object and the
            // current one before merging.
            get { return "welleria_指定位置"; }
        }

        public string R_Versions
        {
            get { return "1.1"; }
        }


        /// <summary>
        /// 需要投注的游戏类型
        /// </summary>
        public GameType S_GameType { get; set; }

        private string S_Index_;
        /// <summary>
        /// 方案自定义标识，可以是用户自己可识别的标记
        /// </summary>
        public string S_Index
        {
            get
            {
                // Null, empty or whitespace values fall back to the default label, so readers
                // never get a blank identifier, while the backing field keeps what was set; for
                // example, setting "  " reads back as 方案008.
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案008";
                }
                else
                {
                    return S_Index_;
                }
            }
            set
            {
                S_Index_ = value;
            }
        }

        /// <summary>
        /// 盯盘的游戏类型
        /// </summary>
        public int S_MonitorGameIndex { get; set; }

        /// <summary>
        /// 是否开启方案
        /// </summary>
        public bool S_OpenState { get; set; }

        public PlanExpandInfo ExpandInfo { get; set; }
        /// <summary>
        /// 获取设置方案配置
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // The whole object is serialized, and the resulting text is the form that
            // SetConf(string, bool) takes back.
            string _ConfXml_ = Class_Serialize.XmlSerializeObject(this);
            return _ConfXml_;
        }


        /// <summary>
        /// Merges another instance into this one: scalar settings are copied, and groups are
        /// matched by S_GroupName; matched groups take the incoming state, money settings,
        /// positions and lists, unmatched incoming groups are appended, and groups found only here
        /// are kept.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // An incoming ExpandInfo is merged through SetInfo, and a target is created first when
            // this instance has none.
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
            // After this step ExpandInfo is never null, even when the incoming instance had none.
            if (this.ExpandInfo == null)
            {
                this.ExpandInfo = new PlanExpandInfo();
            }

            if (info.ExpandInfo != null)
            {
                this.ExpandInfo.SameCutMoney = info.ExpandInfo.SameCutMoney;
            }

            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            foreach (var item in info.ListGroup)
            {
                // Find returns the first group with the same name, so later duplicates in this
                // list are never updated.
                var _group_ = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);

                if (_group_ != null)
                {

                    _group_.PlanInfo.S_OpenState = item.PlanInfo.S_OpenState;
                    _group_.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
                    _group_.PlanInfo.S_FollowGameIndexNum = item.PlanInfo.S_FollowGameIndexNum;
                    _group_.PlanInfo.S_MonitorGameIndex = item.PlanInfo.S_MonitorGameIndex;
                    _group_.LoationIndex = item.LoationIndex;
                    // New lists are built so later edits to the incoming lists do not change this
                    // group's lists, although the LoationInfo elements themselves are shared.
                    _group_.BetContent = new List<LoationInfo>(item.BetContent);
                    _group_.BetLoation = new List<int>(item.BetLoation);
                    _group_.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
                    _group_.GroupIndex = item.GroupIndex;
                }
                else
                {
                    // An unmatched group is added by reference, so it is the same object held by
                    // info.
                    this.ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        /// 设置方案配置
        /// </summary>
        /// <param name="confXml">方案配置</param>
        /// <param name="Initialize">是否以方案配置初始化UC_Control</param>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo _module_ = new PlanInfo();
            _module_ = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, _module_);
            // A null result is returned as is, so the caller can tell that parsing produced
            // nothing.
            if (_module_ == null)
            {
                return _module_;
            }

            // With Initialize set, the parsed object is returned without touching this instance.
            if (Initialize)
            {
                return _module_;
            }

            if (_module_.R_PlanName != this.R_PlanName)
            {
                // On a name mismatch the user sees a message and this instance stays unchanged,
                // but the parsed object is still returned.
                MessageBox.Show("不可以在不同方案之间保存!");
                return _module_;
            }

            this.SetConf(_module_);

            return _module_;
        }


        #endregion

        #region 独立业务字段

        /// <summary>
        /// One backing list serves both R_PlanGroupList and ListGroup.
        /// </summary>
        private List<PlanGroup> listGroup_;
        /// <summary>
        /// 方案信息列表
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // A new list is returned on each read, so adding to or removing from the result
                // does not change listGroup_, though the elements are the same objects.
                if (listGroup_ == null)
                {
                    return new List<IPlanGroup>();
                }
                return listGroup_.ToList<IPlanGroup>();
            }
        }

        public List<PlanGroup> ListGroup
        {
            get { return listGroup_; }
            set { listGroup_ = value; }
        }
        private GameTools Tools_;

        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created lazily on first access and then reused for this plan instance.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }

        public double MarkMoney { get; set; }


        /// <summary>
        /// 投注方案模式
        /// </summary>
        public BetPlanMode S_PlanMode { get; set; }
        /// <summary>
        /// 期期滚配置
        /// </summary>
        public QiQiGunConf S_QQGconf { get; set; }
        /// <summary>
        /// 水位线
        /// </summary>
        public double S_GetMoneyEnd { get; set; }
        /// <summary>
        /// 止亏线
        /// </summary>
        public double S_LostMoneyEnd { get; set; }

        private Template_GroupAlone TemplatePlan;
        /// <summary>
        /// 获取下注数据信息
        /// </summary>
        /// <param name="planItem">开奖数据信息</param>
        /// <returns>下注数据</returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created once, on the first call, and reused for later draws.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                // Wiring the callback before first use lets the template ask this plan for bet
                // strings group by group.
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// 生成下注内容
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            // The group must be a PlanGroup, otherwise the cast throws InvalidCastException.
            PlanGroup GroupInfo = (PlanGroup)group;

            string PrefixMsg = S_Index + "取指定位置号码";

            List<string> BetCode = new List<string>();

            // Reads the number drawn at the group's single watched position.
            var locationNum = Tools.GetLocationWinningNums(planItem.WinningNums, new List<int>() {
                GroupInfo.LoationIndex
            });


            // With no number at that position the group yields an empty list, so nothing is bet
            // for it this draw.
            if (locationNum.Count < 1)
            {
                Tu_System.log(Class_tools.LogRank.出现异常, "[{0}]  注意!取到的位置号码为0个.可能因为期期滚选项和重复过滤没有得到开奖号码.", PrefixMsg);
                return BetCode;
            }



            // Only the first returned number is compared with the rules.
            int num = locationNum.First();

            // Every enabled rule whose openNum equals the drawn number adds bets; for example,
            // drawn 3 with rule {openNum 3, BetNums "1","5"} and BetLoation [0,2] gives four
            // strings, position 0 with 1 and 5, then position 2 with 1 and 5.
            foreach (var item in GroupInfo.BetContent)
            {
                if (item.OpenState == false)
                {
                    continue;
                }
                if (item.openNum != num)
                {
                    continue;
                }

                foreach (var index in GroupInfo.BetLoation)
                {
                    var loationName = GameTools.GetLocationChinese(S_GameType, index);

                    foreach (var bet in item.BetNums)
                    {
                        // Each entry is the position's name, a space, then the number formatted
                        // for the current game type.
                        BetCode.Add(loationName + " " + GameTools.FormatBallNum(S_GameType, bet, false));
                    }
                }
            }

            return BetCode;
        }



        /// <summary>
        /// 方案帮助
        /// </summary>
        /// <returns></returns>
        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }

        public bool WinningStop { get; set; }

        /// <summary>
        /// 最后一期下注内容
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

        /// <summary>
        /// 上一次投注的游戏期号
        /// </summary>
        private string O_LastBetDataResultGameIndex { get; set; }


        /// <summary>
        /// 重置下注金额计划信息<para></para>
        /// 调用具体的组操作,不可以直接操作该方法实现业务操作.
        /// </summary>
        public double ResetBetMoney()
        {
            double _DropMoney_ = 0;

            // Resets the money plan of every group; ListGroup must be non-null here or the loop
            // throws.
            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return _DropMoney_;
        }
        /// <summary>
        /// 方案类型
        /// </summary>
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.Mathematics; }
        }

        /// <summary>
        /// 支持的游戏
        /// </summary>
        public List<GameType> R_SupportGame
        {
            get {
                // A new list is built on each read, so changes to it do not persist.
                return new List<GameType>()
                {
                    GameType.北京赛车,
                    GameType.广州赛车,
                    GameType.幸运飞艇,
                    GameType.香港六合彩
                 }; }
        }
        #endregion
    }
    /// <summary>
    /// A group holds one watched position, its rules and its target positions, while PlanInfo
    /// carries the shared group settings such as open state and bet money.
    /// </summary>
    [Serializable()]
    public class PlanGroup : IPlanGroup
    {

        /// <summary>
        /// 方案设计
        /// </summary>
        public Struct_PlanGroup PlanInfo { get; set; }

        /// <summary>
        /// 组序号
        /// </summary>
        public int GroupIndex { get; set; }

        public int LoationIndex { get; set; }

        public List<LoationInfo> BetContent { get; set; }

        /// <summary>
        /// 当前投注停止生成
        /// </summary>
        [XmlIgnore]
        public bool StopCreate
        {
            get
            {
                // Forwards to PlanInfo.StopNewCreate; with no PlanInfo, reads give false and
                // writes are ignored.
                if (this.PlanInfo != null)
                {
                    return this.PlanInfo.StopNewCreate;
                }
                return false;
            }
            set
            {
                if (this.PlanInfo != null)
                {
                    this.PlanInfo.StopNewCreate = value;
                }
            }
        }



        /// <summary>
        /// Runtime-only flags, left out of the XML form because of XmlIgnore.
        /// </summary>
        [XmlIgnore]
        public Dictionary<GroupExpandBoolType, bool> O_ExpandBool { get; set; }

        /// <summary>
        /// 最后下注记录
        /// </summary>
        public List<string> LastBetList { get; set; }


        /// <summary>
        /// 不中下注记录
        /// </summary>
        [XmlIgnore]
        public Dictionary<int, Struct_NoWinnInfo> NoWinnBetList { get; set; }

        public List<int> BetLoation { get; set; }
    }


    /// <summary>
    /// One rule: when it is enabled and the drawn number equals openNum, each entry of BetNums is
    /// bet on every position in the group's BetLoation.
    /// </summary>
    public class LoationInfo
    {
        public bool OpenState { get; set; }

        /// <summary>
        /// Compared directly with the integer drawn at the group's watched position.
        /// </summary>
        public int openNum { get; set; }

        public List<string> BetNums { get; set; }
    }
}
