/*
 * Builds betting content for a plan that, for each group, bets at chosen positions the number
 * drawn there in the last draw, and round-trips its settings through XML. GetBetData creates a
 * Template_GroupAlone once and hands it CreateBetContent as a callback, so the template drives the
 * per-group work and calls back for each group's bet strings. GetConf serializes the plan. SetConf
 * parses XML and merges it into the live instance. Members marked XmlIgnore are left out of that
 * XML, so they are neither saved nor restored. PlanGroup holds one group's settings plus its
 * selected positions.
 */
using OpenForYouyi;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Class_tools;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;

namespace _196_位置取号投注_Plan
{
    public class PlanInfo : IPlanBet
    {
        //======================方案基本固有信息========================
        private I_UC_control UC_Control_ = null;
        public I_UC_control UC_Control
        {
            get
            {
                // Every read builds and initializes a new control and overwrites the field, so
                // each caller gets a separate instance.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.pk10);
                return UC_Control_;
            }
        }
        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                // A new single-item list is returned on each read, so callers can change it
                // without affecting the plan.
                return new List<GameType> { GameType.pk10 };
            }
        }
        private GameType S_GameType_;
        /// <summary>
        /// Game类型
        /// </summary>
        public GameType S_GameType
        {
            get { return S_GameType_; }
            set { S_GameType_ = value; }
        }
        /// <summary>
        /// These identity values are fixed in code and excluded from XML, so a saved configuration
        /// cannot change them.
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID { get { return "{1BF72C09-8912-4013-8B20-94534A24D47E}"; } }
        [XmlIgnore]
        public string R_PlanName { get { return "位置投注取号投注"; } }
        [XmlIgnore]
        public BetPlanType R_PlanType { get { return BetPlanType.CunZhen; } }
        private string S_Index_ = "方案196";
        public string S_Index
        {
            get { return S_Index_; }
            set { S_Index_ = value; }
        }
        [XmlIgnore]
        public string R_Versions { get { return "1.0"; } }
        //======================方案基本固有信息========================


        /// <summary>
        /// 监控的游戏索引
        /// </summary>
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
        /// 获取方案配置
        /// </summary>
        public string GetConf()
        {
            // Only the public read/write members not marked XmlIgnore end up in the XML, and
            // SetConf(string, bool) reads this same format back.
            string result = Class_Serialize.XmlSerializeObject(this);
            return result;
        }
        private BetPlanMode S_PlanMode_;
        /// <summary>
        /// 方案模式
        /// </summary>
        public BetPlanMode S_PlanMode
        {
            get { return S_PlanMode_; }
            set { S_PlanMode_ = value; }
        }
        private QiQiGunConf S_QQGconf_;
        /// <summary>
        /// 奇奇滚模式的配置文件
        /// </summary>
        public QiQiGunConf S_QQGconf
        {
            get { return S_QQGconf_; }
            set { S_QQGconf_ = value; }
        }
        private double S_GetMoneyEnd_;
        /// <summary>
        /// 止盈设置
        /// </summary>
        public double S_GetMoneyEnd
        {
            get
            {
                return S_GetMoneyEnd_;
            }
            set
            {
                S_GetMoneyEnd_ = value;
            }
        }
        private double S_LostMoneyEnd_;
        /// <summary>
        /// 止损设置
        /// </summary>
        public double S_LostMoneyEnd
        {
            get
            {
                return S_LostMoneyEnd_;
            }
            set
            {
                S_LostMoneyEnd_ = value;
            }
        }
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns an empty list rather than null, and otherwise a new list of the same
                // groups, so adding or removing items in the result leaves ListGroup untouched.
                if (ListGroup == null)
                { return new List<IPlanGroup>(); }
                return ListGroup.ToList<IPlanGroup>();
            }
        }
        private bool S_OpenState_;
        /// <summary>
        /// 挂机状态
        /// </summary>
        public bool S_OpenState
        {
            get { return S_OpenState_; }
            set { S_OpenState_ = value; }
        }
        private bool WinningStop_;
        /// <summary>
        /// 中奖停止
        /// </summary>
        [XmlIgnore]
        public bool WinningStop
        {
            get { return WinningStop_; }
            set { WinningStop_ = value; }
        }
        private Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult_ = null;
        /// <summary>
        /// 方案上次获得投注
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get { return S_lastBetDataResult_; }
            set { S_lastBetDataResult_ = value; }
        }

        private List<PlanGroup> ListGroup_;
        /// <summary>
        /// 计划书内容
        /// </summary>
        public List<PlanGroup> ListGroup
        {
            get { return ListGroup_; }
            set { ListGroup_ = value; }
        }
        private GameTools Tools_;
        /// <summary>
        /// 游戏工具
        /// </summary>
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first use and then reused.
                if (Tools_ == null)
                { Tools_ = new GameTools(); }
                return Tools_;
            }
        }
        private Template_GroupAlone TemplatePlan = null;
        /// <summary>
        /// 根据当前配置内容，生成投注数据
        /// </summary>
        /// <param name="planItem">开奖的一笔的詳情</param>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created and wired to CreateBetContent only on the first call, so
            // later calls reuse the same template and callback.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// 创建投注内容
        /// </summary>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            // The template passes groups as IPlanGroup, and the cast relies on them being the
            // PlanGroup items from ListGroup.
            var curPlanGroup = (group as PlanGroup);
            var betList = new List<string>();
            // Positions in SelectIndex are 1-based while WinningNums is 0-based, hence a-1. For
            // example, SelectIndex {1,3} with WinningNums {"05","02","09",…} yields two entries:
            // position 1's name + " 05" and position 3's name + " 09".
            curPlanGroup.SelectIndex.ForEach(a =>
            {
                // The position label follows the configured S_GameType, not the fixed pk10 in
                // R_SupportGame.
                string position=GameTools.GetLocationChinese(S_GameType,a);
                var winNum = planItem.WinningNums[a-1];
                betList.Add(position + " " + winNum);
            });
            return betList;
        }
        /// <summary>
        /// 重置投注金额
        /// </summary>
        public double ResetBetMoney()
        {
            // The returned value is always 0, and the real effect is resetting each group's
            // BetMoney.
            double result = 0;
            foreach (var item in this.ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return result;
        }

        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // Deserialization fills a fresh PlanInfo, so the current instance is untouched until
            // the merge below.
            PlanInfo result = new PlanInfo();
            result = Class_Serialize.XmlDeserialization(confXml, result) as PlanInfo;
            // A null parse result is passed straight back to the caller.
            if (result == null) { return result; }
            // With Initialize set, the parsed plan is returned as a new object and this instance
            // is not changed.
            if (Initialize) { return result; }
            if (result.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return result;
            }
            // Merges the parsed values into this instance, and the caller still receives the
            // parsed object.
            this.SetConf(result);
            return result;
        }
        public void SetConf(PlanInfo info)
        {
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is merged through SetInfo rather than replaced. An incoming null leaves
            // the current value as it is.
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
            // This is a reference assignment, so both plans share the same QiQiGunConf object
            // afterwards.
            S_QQGconf = info.S_QQGconf;
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;

            // WinningStop and S_lastBetDataResult are not copied here, matching their exclusion
            // from XML.
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }

            // Groups are matched by S_GroupName. Groups present only here are kept, groups present
            // only in info are added, and with duplicate names Find updates the first match.
            foreach (var item in info.ListGroup)
            {
                var res = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (res != null)
                {
                    res.PlanInfo.SetConf(item.PlanInfo);
                    // A copied list keeps later edits to the incoming group's positions from
                    // reaching this group.
                    res.SelectIndex = new List<int>(item.SelectIndex);

                }
                else
                {
                    // The incoming group object itself is added, so it is shared with info.
                    this.ListGroup.Add(item);
                }
            }
        }
        public string Help()
        {
            // Shows a message and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }
    }
    /// <summary>
    /// Serializable so groups can travel inside the plan's XML, and the template reads each group
    /// through the IPlanGroup interface.
    /// </summary>
    [Serializable()]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// 组的结构详情
        /// </summary>
        private Struct_PlanGroup PlanInfo_;
        public Struct_PlanGroup PlanInfo
        {
            get { return PlanInfo_; }
            set { PlanInfo_ = value; }
        }
        /// <summary>
        /// 选择的位置
        /// </summary>
        private List<int> SelectIndex_;
        /// <summary>
        /// Positions are 1-based, and CreateBetContent produces one bet string per entry in list
        /// order.
        /// </summary>
        public List<int> SelectIndex
        {
            get { return SelectIndex_; }
            set { SelectIndex_ = value; }
        }
    }
}
