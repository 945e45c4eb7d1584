/*
 * Defines a betting plan for PK10 that tracks one number in the draw and bets on the location
 * where that number was drawn and on the location after it. GetBetData hands a Template_GroupAlone
 * this plan and a callback. For each group, the template calls CreateBetContent, which finds the
 * group's tracked number in the plan item's winning numbers and turns the group's left and right
 * code lists into bet lines prefixed with a location. GetConf and SetConf move settings through
 * XML: the string overload deserializes a new PlanInfo and, unless full initialization is asked
 * for, merges it into this instance group by group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System.Xml.Serialization;
namespace _047_追踪号码投两位
{
    /// <summary>
    /// Holds both persisted settings and runtime-only state; members marked XmlIgnore are skipped
    /// by XmlSerializer, while settings such as ListGroup are kept.
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        /// <summary>
        /// Default index label; SetConf overwrites it with the index from the loaded configuration.
        /// </summary>
        private string S_Index_ = "方案047";

        #region 非序列化属性

        private I_UC_control UC_Control_;

        /// <summary>
        /// [非序列化]
        /// 方案组件
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                // A new UC_PlanConf is built and initialized for PK10 on every read, so each
                // caller gets a fresh control and the field only keeps the most recent one.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.PK10);
                return UC_Control_;
            }
        }

        /// <summary>
        /// [非序列化]
        /// </summary>
        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            // Builds a new single-entry list on each read; PK10 is the only game offered.
            get { return new List<GameType> { GameType.PK10 }; }
        }

        /// <summary>
        /// Backing field for S_GameType, which CreateBetContent uses to bound the location range
        /// and to format location names and balls.
        /// </summary>
        private GameType d;
        /// <summary>
        /// 游戏类型
        /// </summary>
        public GameType S_GameType
        {
            get { return d; }
            set { d = value; }
        }

        /// <summary>
        /// [非序列化]
        /// 获取方案唯一ID
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID
        {
            // Fixed identifier, the same for every instance of this plan.
            get { return "{7314BDFE-AFF5-4934-B4E4-D457AB28EA44}"; }
        }

        /// <summary>
        /// [非序列化]
        /// 获取方案名称
        /// </summary>
        [XmlIgnore]
        public string R_PlanName
        {
            // SetConf(string, bool) compares this name to refuse settings saved by a different
            // plan.
            get { return "追踪号码投两位一起翻倍"; }
        }

        /// <summary>
        /// [非序列化]
        /// 插件方案类型
        /// </summary>
        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.GroupAlone; }
        }

        /// <summary>
        /// 返回方案的索引
        /// </summary>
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

        /// <summary>
        /// [非序列化]
        /// 插件版本
        /// </summary>
        [XmlIgnore]
        public string R_Versions
        {
            get { return "1.0"; }
        }

        /// <summary>
        /// 游戏监控索引
        /// </summary>
        public int S_MonitorGameIndex { get; set; }

        /// <summary>
        /// 方案扩展信息
        /// </summary>
        public PlanExpandInfo ExpandInfo { get; set; }

        /// <summary>
        /// 获取冰山配置
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // Serializes the whole instance; the result is the string that SetConf(string, bool)
            // takes back.
            string con = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return con;
        }

        /// <summary>
        /// 投注方案
        /// </summary>
        public BetPlanMode S_PlanMode { get; set; }

        /// <summary>
        /// 期期滚配置
        /// </summary>
        public QiQiGunConf S_QQGconf { get; set; }

        /// <summary>
        /// 达到多少盈利中止
        /// </summary>
        public double S_GetMoneyEnd { get; set; }

        /// <summary>
        /// 达到多少亏损中止
        /// </summary>
        public double S_LostMoneyEnd { get; set; }

        /// <summary>
        /// [非序列化]
        /// 获取方案组列表,应保证每一组的计划开始之后,已创建指定数量的方案组
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {

            get
            {
                // Without groups, an empty list is returned instead of null.
                if (ListGroup == null) {
                    return new List<IPlanGroup>();
                }
                // ToList builds a new list, so adding to or removing from the result leaves
                // ListGroup unchanged, though the group objects themselves are shared.
                return ListGroup.ToList<IPlanGroup>();
            }
        }

        /// <summary>
        /// 方案开关状态
        /// </summary>
        public bool S_OpenState { get; set; }

        /// <summary>
        /// [非序列化]
        /// 未来多少期触发止盈,达到条件后将中止方案
        /// </summary>
        [XmlIgnore]
        public bool WinningStop { get; set; }

        /// <summary>
        /// [非序列化]
        /// 方案上一次的投注结果
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

        /// <summary>
        /// 详细设置
        /// </summary>
        #region 详细设置
        public List<PlanGroup> ListGroup { get; set; }

        private GameTools Tools_;

        /// <summary>
        /// [非序列化]
        /// 工具
        /// </summary>
        [XmlIgnore]
        public GameTools Tools {
            get {
                // Created on first use and reused afterwards.
                if (Tools_ == null) {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }
        #endregion 详细设置

        #endregion 非序列化属性

        private Template_GroupAlone TemplatePlan;

        /// <summary>
        /// 获取投注数据
        /// </summary>
        /// <param name="planItem">方案结构</param>
        /// <returns></returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created once and kept; CreateBetContent is wired in as its callback
            // so the template can ask this plan for each group's codes.
            if (TemplatePlan == null) {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }

            // Passing this lets the template read the groups and settings from the plan.
            return TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        ///创建该方案的每一组投注码.
        /// </summary>
        /// <param name="planItem">方案实体</param>
        /// <param name="group">组信息</param>
        /// <returns></returns>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            string funcName = "创建投注内容";
            PlanGroup itemGroup = (PlanGroup)group;
            List<string> content = new List<string>();

            // FindIndex gives the zero-based slot of the tracked number, or -1 if it was not
            // drawn.
            int index = planItem.WinningNums.FindIndex(a => a == itemGroup.followNum);

            if (index != -1) {
                // Location numbers are one-based: go is the location where the tracked number was
                // drawn and go1 is the location after it. Example: the number found at index 3
                // gives go = 4 and go1 = 5.
                int go = index + 1;
                int go1 = index + 2;

                // When the tracked number sits in the last location, go1 wraps round to location
                // 1; with ten locations in scope, index 9 gives go = 10 and go1 = 11, which is
                // reset to 1.
                if (go1 > StaticTools.GetGameScopeLoation(S_GameType).Count) {
                    go1 = 1;
                }

                string lift = GameTools.GetLocationChinese(S_GameType, go);
                string right = GameTools.GetLocationChinese(S_GameType, go1);


                // Each left code becomes one line: the Chinese location name for go, a space, then
                // the ball formatted for the game.
                foreach (var item_ in itemGroup.BetContet_lift) {
                    string item = item_;
                    content.Add(lift + " " + GameTools.FormatBallNum(S_GameType, item, false));
                }

                // Right codes use location go1 in the same way, so the result lists all left lines
                // before the right lines.
                foreach (var item_ in itemGroup.BetContet_right) {
                    string item = item_;
                    content.Add(right + " " + GameTools.FormatBallNum(S_GameType, item, false));
                }
            }
            else {
                // If the number is missing, a notice is logged and an empty list is returned, so
                // this group gets no bet lines for this item.
                Class_tools.Tu_System.log(Class_tools.LogRank.提示, "[{0}] 注意! 在开奖号码: " + Class_tools.Tu_string.JoinList(planItem.WinningNums, ",", -1, '0') + " 没有找到要追踪的号码:" + itemGroup.followNum, funcName);
            }

            return content;
        }

        /// <summary>
        /// 重设每个方案的倍数
        /// </summary>
        /// <returns>返回当前方案集合的起始倍数.</returns>
        public double ResetBetMoney()
        {
            double setBetMoney = 0;

            // Resets each group's money sequence to its start; ListGroup has to be non-null here.
            foreach (var item in ListGroup) {
                item.PlanInfo.BetMoney.ResetContent();
            }

            // The return is always 0, since setBetMoney is never changed.
            return setBetMoney;
        }

        /// <summary>
        /// 设置投注方案
        /// </summary>
        /// <param name="confXml"></param>
        /// <param name="Initialize">设置计划时是否将完全初始化,当为false时,将尝试保留上一次的状态</param>
        public IPlanBet SetConf(String confXml, bool Initialize)
        {
            PlanInfo Info = new PlanInfo();
            // A fresh instance is passed to the deserializer to give it the target type.
            Info = (PlanInfo)(Class_tools.Class_Serialize.XmlDeserialization(confXml, Info));

            // A null result from a failed parse is passed straight back.
            if (Info == null) {
                return Info;
            }

            // With Initialize set, the loaded object is returned as is and this instance is left
            // untouched.
            if (Initialize) {
                return Info;
            }
            else {
                // Settings from a plan with a different name are rejected with a message box; the
                // loaded object is still returned.
                if (Info.R_PlanName != this.R_PlanName) {
                    MessageBox.Show("不可以在不同方案之间保存!");
                    return Info;
                }
                else {
                    // Otherwise, the loaded settings are merged into this instance, keeping its
                    // existing groups; the loaded object, not this, is what the caller receives.
                    SetConf(Info);
                }
                return Info;
            }
        }

        /// <summary>
        /// 设置方案
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;

            // ExpandInfo is merged through SetInfo rather than replaced; when the loaded one is
            // null, the current one stays.
            if (info.ExpandInfo != null) {
                if (ExpandInfo == null) {
                    ExpandInfo = new PlanExpandInfo();
                }
                ExpandInfo.SetInfo(info.ExpandInfo);
            }

            S_Index = info.S_Index;
            S_PlanMode = info.S_PlanMode;
            S_QQGconf = info.S_QQGconf;
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;

            if (ListGroup == null) {
                ListGroup = new List<PlanGroup>();
            }

            // Groups are matched by S_GroupName. A match keeps its own object but takes the loaded
            // settings, the tracked number and copies of both code lists. An unmatched loaded
            // group is appended as the same object. Groups present here but absent from info are
            // kept.
            foreach (var item in info.ListGroup) {
                var find = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (find != null) {
                    find.PlanInfo.SetConf(item.PlanInfo);
                    find.followNum = item.followNum;
                    find.BetContet_lift = new List<string>(item.BetContet_lift);
                    find.BetContet_right = new List<string>(item.BetContet_right);
                }
                else {
                    ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        /// 获取帮助
        /// </summary>
        /// <returns></returns>
        public String Help()
        {
            // Shows a message box and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }
    }

    /// <summary>
    /// 自定义组信息
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// 组详细信息
        /// </summary>
        public Struct_PlanGroup PlanInfo { get; set; }
        /// <summary>
        /// 跟踪位置
        /// </summary>
        public int followNum { get; set; }

        /// <summary>
        /// 左列投注码
        /// </summary>
        public List<string> BetContet_lift { get; set; }
        /// <summary>
        /// 右列投注码
        /// </summary>
        public List<string> BetContet_right { get; set; }
    }
}
