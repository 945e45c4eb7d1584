/*
 * Implements a betting plan that, for each group, looks at the last two draws at one chosen
 * position and bets every number of the two number groups those draws fell into, but only when the
 * groups differ. GetBetData passes the work to a lazily created group template and gives it
 * CreateBetContent as its callback. CreateBetContent reads and updates each PlanGroup's cached
 * history and parsed groups. Configuration round-trips as XML: GetConf serializes this object, and
 * SetConf deserializes text and merges it into the live instance, matching groups by name. Members
 * marked XmlIgnore are computed or runtime-only and stay out of that XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Class_tools;
namespace  _166_位置号码组合投注_Plan
{
    /// <summary>
    /// 分析方案
    /// </summary>
    [Serializable]
    public class PlanInfo : OpenForBrinobex.IPlanBet
    {
        #region IPlanBet 成员
        /// <summary>
        /// 方案配置界面
        /// </summary>
        public OpenForBrinobex.I_UC_control UC_Control
        {
            get
            {
                // A new control is created and initialized on every read, replacing whatever the
                // field held before, so callers should keep the instance they get.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(OpenForBrinobex.GameType.BJPK10);
                return UC_Control_;
            }
        }
        private OpenForBrinobex.I_UC_control UC_Control_ = null;
        /// <summary>
        /// 支持的游戏
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<OpenForBrinobex.GameType> R_SupportGame
        {
            get
            {
                // A fresh single-item list is returned on each read, so changing it has no effect
                // on the plan.
                return new List<OpenForBrinobex.GameType>() { OpenForBrinobex.GameType.BJPK10 };
            }
        }
        /// <summary>
        /// 当前游戏类型
        /// </summary>
        public OpenForBrinobex.GameType S_GameType { get => S_GameType_; set => S_GameType_ = value; }
        private OpenForBrinobex.GameType S_GameType_;

        /// <summary>
        /// 方案ID，程序使用的唯一识别的表识
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                return "{A46D5BA2-297F-4E00-B58C-5011EE9F8D35}";
            }
        }
        /// <summary>
        /// 方案名称
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "位置号码组合投注";
            }
        }

        /// <summary>
        /// 方案类型
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public OpenForBrinobex.BetPlanType R_PlanType
        {
            get
            {
                return OpenForBrinobex.BetPlanType.BetPlanTypePlan;
            }
        }
        private string S_Index_ = "方案166";
        /// <summary>
        /// 方案标识，在所属下注系统中的唯一标识符
        /// </summary>
        public string S_Index
        {
            get { return S_Index_; }
            set { S_Index_ = value; }
        }
        /// <summary>
        /// 版本号
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_Versions
        {
            get
            {
                return "1.0";
            }
        }
        /// <summary>
        /// 监控游戏序号
        /// </summary>
        public int S_MonitorGameIndex { get => S_MonitorGameIndex_; set => S_MonitorGameIndex_ = value; }
        private int S_MonitorGameIndex_;

        public OpenForBrinobex.PlanExpandInfo ExpandInfo { get => ExpandInfo_; set => ExpandInfo_ = value; }
        private OpenForBrinobex.PlanExpandInfo ExpandInfo_;

        /// <summary>
        /// 获得配置信息
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // The whole object goes through the shared serializer, so only members without
            // XmlIgnore end up in the returned text that SetConf later reads back.
            string re = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return re;
        }


        /// <summary>
        /// 方案模式
        /// </summary>
        public OpenForBrinobex.BetPlanMode S_PlanMode { get => S_PlanMode_; set => S_PlanMode_ = value; }
        private OpenForBrinobex.BetPlanMode S_PlanMode_;

        /// <summary>
        /// 七起来配置
        /// </summary>
        public OpenForBrinobex.QiQiGunConf S_QQGconf { get => S_QQGconf_; set => S_QQGconf_ = value; }
        private OpenForBrinobex.QiQiGunConf S_QQGconf_;
        /// <summary>
        /// 中多少钱停止
        /// </summary>
        public double S_GetMoneyEnd { get => S_GetMoneyEnd_; set => S_GetMoneyEnd_ = value; }
        private double S_GetMoneyEnd_;
        /// <summary>
        /// 输光停止金额
        /// </summary>
        public double S_LostMoneyEnd { get => S_LostMoneyEnd_; set => S_LostMoneyEnd_ = value; }
        private double S_LostMoneyEnd_;

        /// <summary>
        /// 方案组列表
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<OpenForBrinobex.IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns a copy typed as the interface list, or an empty list before any groups
                // exist, so callers never get null and cannot add groups through it.
                if(ListGroup == null)
                {
                    return new List<OpenForBrinobex.IPlanGroup>();
                }
                else 
                    return ListGroup.ToList<OpenForBrinobex.IPlanGroup>();
            }
        }
        /// <summary>
        ///是否开始投注
        /// </summary>
        public bool S_OpenState { get => S_OpenState_; set => S_OpenState_ = value; }
        private bool S_OpenState_;
        /// <summary>
        /// 是否在中奖时停止
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool WinningStop { get => WinningStop_; set => WinningStop_ = value; }
        private bool WinningStop_;
        /// <summary>
        /// 在投注时得到正确的本次投注数据。
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<OpenForBrinobex.StructY.Struct_UserBet>> S_lastBetDataResult { get => S_lastBetDataResult_; set => S_lastBetDataResult_ = value; }
        private Dictionary<string, List<OpenForBrinobex.StructY.Struct_UserBet>> S_lastBetDataResult_;

        /// <summary>
        /// 获得要投注的内容
        /// </summary>
        /// <param name="planItem">方案项</param>
        /// <returns></returns>
       
        public Dictionary<string, List<OpenForBrinobex.StructY.Struct_UserBet>> GetBetData(OpenForBrinobex.StructY.Struct_PlanItem planItem)
        {
            // The template is created once and reused. CreateBetContent is attached before the
            // first call so the template can build each group's bet text from this plan.
            if(TemplatePlan == null)
            {
                TemplatePlan = new OpenForBrinobex.Template.Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData( planItem,this);
        }
        /// <summary>
        /// /创建要投注的数
        /// </summary>
        /// <param name="group"></param>
        /// <returns></returns>
        List<string> CreateBetContent(OpenForBrinobex.StructY.Struct_PlanItem planItem,OpenForBrinobex.IPlanGroup group)
        {
            // The cast assumes every group handed back by the template is this plan's PlanGroup.
            PlanGroup planGroup = (PlanGroup)group;
            List<OpenForBrinobex.StructY.Struct_WinningLogInfo> history = planGroup.Winhistory;
            // Asks for the last two draw records, sorted descending, and merges them into the
            // group's cached history by ref. If they can't be obtained, null is returned, which is
            // distinct from the empty list meaning "no bet this time".
            if (!Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, planGroup.PlanInfo, ref history, 2, true, SortOrder.Descending))
            {
                return null;
            }
            planGroup.Winhistory = history;
            List<string> betList = new List<string>();
            // NumCut text is converted to int lists once and cached. SetConf clears the cache
            // whenever NumCut changes.
            if (planGroup.GroupNumCut == null)
            {
                planGroup.GroupNumCut = new List<List<int>>();
                foreach (string numStr in planGroup.NumCut)
                {
                    planGroup.GroupNumCut.Add(Tu_string.ObjectToListInt(numStr));
                }
            }
            // Index 0 and 1 are the two records requested above in descending order. SelectIndex
            // is 1-based, so it is shifted down by one to index GameNum.
            int num1 = planGroup.Winhistory[0].GameNum[planGroup.SelectIndex - 1];
            int num2 = planGroup.Winhistory[1].GameNum[planGroup.SelectIndex - 1];
            List<int> group1 = planGroup.GroupNumCut.Find(x => x.Contains(num1));
            List<int> group2 = planGroup.GroupNumCut.Find(x => x.Contains(num2));
            // Find returns the first group containing each number. If either draw number is in no
            // group, nothing is added and an empty list is returned.
            if (group1 != null && group1.Count > 0 && group2 != null && group2.Count > 0)
            {
                // Groups are compared by their joined text, so bets appear only when the two draws
                // fell into different groups. Example: groups {1,2,3} and {4,5,6} with draws 2
                // then 5 at the position give six entries, the location text followed by 1 to 6,
                // with group1 first. Draws 2 then 3 give an empty list.
                if (Tu_string.JoinList(group2, ",", -1, '0') != Tu_string.JoinList(group1, ",", -1, '0'))
                {
                    string loaStr = OpenForBrinobex.GameTools.GetLocationChinese(S_GameType, planGroup.SelectIndex);
                    group1.ForEach(n => betList.Add(loaStr + " " + n));
                    group2.ForEach(n => betList.Add(loaStr + " " + n));
                }
            }
            return betList;
        }

        /// <summary>
        /// 重置投注金额
        /// </summary>
        /// <returns></returns>
        public double ResetBetMoney()
        {
            // Every group's bet-money progression is reset, but the return value is always 0.0.
            double re = 0.0;
            if (ListGroup == null)
            {
                return re;
            }

            foreach (PlanGroup plangroup in ListGroup)
            {
                plangroup.PlanInfo.BetMoney.ResetContent();
            }
            return re;
        }

        /// <summary>
        /// 设置 字段
        /// </summary>
        /// <param name="confXml">Xml内容</param>
        /// <param name="Initialize">是否初始化</param>
        /// <returns>返回当前方案对象</returns>
        public OpenForBrinobex.IPlanBet SetConf(string confXml, bool Initialize)
        {
            // The text is deserialized into a fresh PlanInfo. That object, not this, is what every
            // path returns, including null when deserialization yields nothing.
            PlanInfo report = new PlanInfo();
            report = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, report);
            if (report == null)
            {
                return report;
            }
            // With Initialize set, the deserialized object is returned as-is and this instance is
            // left untouched.
            if (Initialize)
            {
                return report;
            }
            if (report.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return report;
            }
            // Only this path merges the loaded settings into the running instance.
            SetConf(report);
            return report;
        }

        /// <summary>
        /// 设置 字段
        /// </summary>
        /// <param name="info">新设置字段</param>
        public void SetConf(PlanInfo info)
        {
            // Scalar settings are copied directly. WinningStop and S_lastBetDataResult are not
            // copied and keep their current values.
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is merged through SetInfo rather than replaced, and only when the
            // incoming value is non-null, so a missing section leaves the current one in place.
            if(info.ExpandInfo != null)
            {
                if(ExpandInfo == null)
                {
                    ExpandInfo = new OpenForBrinobex.PlanExpandInfo();
                }
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;
            // Groups are matched by S_GroupName. A matching existing group is updated in place,
            // which keeps its runtime state such as Winhistory. Groups absent from info are kept,
            // not removed.
            if(ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            foreach (var item in info.ListGroup)
            {
                var GroupTemp = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (GroupTemp != null)
                {
                    GroupTemp.PlanInfo.SetConf(item.PlanInfo);
                    GroupTemp.SelectIndex = item.SelectIndex;
                    // NumCut is copied into a new list so later edits to the loaded object don't
                    // reach this group.
                    GroupTemp.NumCut = new List<string>(item.NumCut);
                    // Clearing the parsed cache makes the next CreateBetContent rebuild it from
                    // the new NumCut.
                    GroupTemp.GroupNumCut = null;
                }
                else
                {
                    // An unmatched group is added as the same object from info, so that object is
                    // now shared with the returned one.
                    ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        /// o组列表
        /// </summary>
        public List<PlanGroup> ListGroup { get => ListGroup_; set => ListGroup_ = value; }
        private List<PlanGroup> ListGroup_;

        /// <summary>
        /// 工具类对象
        /// </summary>
        private OpenForBrinobex.GameTools Tools_ { get => Tools_1; set => Tools_1 = value; }
        private OpenForBrinobex.GameTools Tools_1;
        /// <summary>
        /// 工具类对象
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public OpenForBrinobex.GameTools Tools
        {
            get
            {
                // GameTools is created on first read and reused afterwards. The backing property
                // is private, so it stays out of the XML.
                if (Tools_ == null)
                {
                    Tools_ = new OpenForBrinobex.GameTools();
                }
                return Tools_;
            }
        }
        /// <summary>
        /// 模板
        /// </summary>
        private OpenForBrinobex.Template.Template_GroupAlone TemplatePlan { get => TemplatePlan_; set => TemplatePlan_ = value; }
        private OpenForBrinobex.Template.Template_GroupAlone TemplatePlan_;
        /// <summary>
        /// 帮助
        /// </summary>
        /// <returns></returns>
        public string Help()
        {
            // Shows a message box and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }

        #endregion
    }
}
