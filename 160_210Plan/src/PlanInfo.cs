/*
 * Plan 210 builds bet strings from the last winning numbers and stores its settings as XML.
 * GetBetData creates a Template_GroupAlone on first use and registers CreateBetContent with it as
 * the callback that takes a plan item and a group. That callback sums, or with UseJian evaluates,
 * the draw numbers selected by each enabled BetInfo. It then takes the last digit, with 0 mapped
 * to 10, and bets the numbers of the matching entry. GetConf serializes this instance, and SetConf
 * deserializes a copy and merges its groups into this one by BetLoation and group name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using OpenForYouyi;
using Class_tools;
using StructY = OpenForYouyi.StructY;
using Template = OpenForYouyi.Template;
using System.Windows.Forms;

namespace _210_位置相加位置投注_Plan
{
    /// <summary>
    /// 托管信息实例
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        private I_UC_control UC_Control_;
        /// <summary>
        /// 方案配置控件
        /// </summary>
        public I_UC_control UC_Control
        {
            // Each read creates and initializes a new UC_PlanConf for PK10, replacing any control
            // kept from an earlier read.
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.PK10);
                return UC_Control_;

            }
        }
        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get 
            {
                // A new list is built on each read.
                return new List<GameType>() {GameType.PK10,GameType.KLC };
            }
        }
        /// <summary>
        /// 下注游戏
        /// </summary>
        private GameType _S_GameType;
        /// <summary>
        /// 下注游戏
        /// </summary>
        public GameType S_GameType
        {
            get { return _S_GameType; }
            set { _S_GameType = value; }
        }
        /// <summary>
        /// Read-only and XmlIgnore, so the identifier is never written to or read from the
        /// configuration XML.
        /// </summary>
        private string _R_PlanGUID = "{90974AD1-21D6-4B25-893A-5F06E0F14EA6}";
        /// <summary>
        /// 方案编号，
        /// (方案编号：见方案编号对应表)
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID
        {
            get
            { return _R_PlanGUID; }
        }
        /// <summary>
        /// SetConf(string, bool) compares this name and refuses to apply configuration from a plan
        /// whose name differs.
        /// </summary>
        private string _R_PlanName = "位置相加位置投注";
        /// <summary>
        /// 方案名称
        /// </summary>
        [XmlIgnore]
        public string R_PlanName
        {
            get { return _R_PlanName; }
        }
        private BetPlanType _R_PlanType = BetPlanType.独立;
        /// <summary>
        /// 方案类型，
        /// (方案类型,0=互斥,1=独立,2=分组)
        /// </summary>
        [XmlIgnore] //忽略
        public BetPlanType R_PlanType
        {
            get { return _R_PlanType; }
        }
        private string S_Index_ = "方案210";
        public string S_Index //方案索引 -----编辑索引----- 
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
        private string _R_Versions = "1.1";
        /// <summary>
        /// 方案版本
        /// (方案版本)
        /// </summary>
        [XmlIgnore]
        public string R_Versions
        {
            get { return _R_Versions; }
        }
        private int _S_MonitorGameIndex;
        /// <summary>
        /// 监控游戏索引,-1=全部
        /// </summary>
        public int S_MonitorGameIndex
        {
            get { return _S_MonitorGameIndex; }
            set { _S_MonitorGameIndex = value; }
        }
        /// <summary>
        /// 方案扩展属性
        /// (方案扩展属性)
        /// </summary>
        private PlanExpandInfo _ExpandInfo;
        /// <summary>
        /// 方案扩展属性
        /// </summary>
        public PlanExpandInfo ExpandInfo
        {
            get { return _ExpandInfo; }
            set { _ExpandInfo = value; }
        }
        /// <summary>
        /// 这个方法用于获取当前相应的方案配置信息(XML序列化 后的字符串)
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // Members marked XmlIgnore (name, GUID, version, group view, tools, last bet data) are
            // left out; ListGroup, UseJian, S_QQGconf and the other public settings are written.
            string results = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return results;
        }
        private BetPlanMode _S_PlanMode;
        /// <summary>
        /// 方案模式
        /// </summary>
        public BetPlanMode S_PlanMode
        {
            get { return _S_PlanMode; }
            set { _S_PlanMode = value; }
        }
        private QiQiGunConf _S_QQGconf;
        /// <summary>
        /// 起投滚动(本值实现 [修改期信息] 里面相应属性赋值即可)
        /// (起投滚动，从什么时候开始下注)
        /// </summary>
        public QiQiGunConf S_QQGconf
        {
            get { return _S_QQGconf; }
            set { _S_QQGconf = value; }
        }
        /// <summary>
        /// 方案小组列表
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get 
            {
                // With no groups, an empty list is returned instead of null.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>() ;
                }
                return ListGroup.ToList<IPlanGroup>();
            }
        }
        /// <summary>
        /// 是否启动
        /// </summary>
        private bool _S_OpenState;
        /// <summary>
        /// 是否启动
        /// </summary>
        public bool S_OpenState
        {
            get { return _S_OpenState; }
            set { _S_OpenState = value; }
        }
        /// <summary>
        /// 分组中的某个小组中了，全部组停止
        /// </summary>
        private bool _WinningStop;
        /// <summary>
        /// 分组中的某个小组中了，全部组停止
        /// </summary>
        [XmlIgnore]
        public bool WinningStop
        {
            get { return _WinningStop; }
            set { _WinningStop = value; }
        }
        /// <summary>
        /// 最后一期该方案的下注内容集(键：GroupGUID ,值：下注集)
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<StructY.Struct_UserBet>> S_lastBetDataResult { get; set; }
        /// <summary>
        /// The serialized list that R_PlanGroupList exposes as IPlanGroup.
        /// </summary>
        private List<PlanGroup> _ListGroup;
        /// <summary>
        /// 各个小组情况
        /// </summary>
        public List<PlanGroup> ListGroup
        {
            get { return _ListGroup; }
            set { _ListGroup = value; }
        }
        private GameTools Tools_;
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first access and reused by this plan afterwards.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }
        /// <summary>
        /// When true, CreateBetContent evaluates the selected numbers joined by "-" instead of
        /// summing them.
        /// </summary>
        private bool _UseJian;
        public bool UseJian
        {
            get { return _UseJian; }
            set { _UseJian = value; }
        }
        private Template.Template_GroupAlone TemplatePlan;
        /// <summary>
        /// 获取下注信息 包含下注号码和下注金额
        /// </summary>
        /// <param name="planItem">期号信息</param>
        /// <returns>下注内容</returns>
        public Dictionary<string, List<StructY.Struct_UserBet>> GetBetData(StructY.Struct_PlanItem planItem)
        {
            // The template and its callback are set up once; later calls reuse the same template.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template.Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }
        /// <summary>
        /// 创建下注内容
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        private List<string> CreateBetContent(StructY.Struct_PlanItem planItem, IPlanGroup group) 
        {
            // Used only as the tag in the log message below.
            string PlanName = "生产内容";
            PlanGroup Group = (PlanGroup)group;
            // Location label that prefixes every bet string of this group.
            string loaStr = GameTools.GetLocationChinese(this.S_GameType, Group.BetLoation);
            List<string> betList = new List<string>();
            // Only enabled entries are evaluated; each may append numbers, so the result can
            // repeat a number when two entries select the same target.
            foreach (BetInfo item in Group.CutList.Where(a => a.OpenState == true))
            {
                List<int> resultNums = Tools.GetLocationWinningNums(planItem.WinningNums, item.SelectIndex);
                int cutResult = resultNums.Sum();
                if (UseJian)
                {
                    // For example the numbers 7, 3 and 2 become "7-3-2", which evaluates to 2.
                    cutResult = Class_tools.Tu_System.ExecuteJSEval(Class_tools.Tu_string.JoinList(resultNums, "-"), Class_tools.Tu_string.JoinList(resultNums, "-")).TryParseInt(false);
                }
                // Keeps only the last character of the decimal text: a sum of 15 gives 5, 20 gives
                // 0, and -4 gives 4.
                cutResult = cutResult.ToString().ToCharArray().Last().TryParseInt(false);
                // Moves 0 to 10 so the value always falls in 1–10.
                if (cutResult == 0) cutResult = 10;
                // The first entry with that CutResult is used, whether or not it is enabled.
                BetInfo betInfo = Group.CutList.Find(a => a.CutResult == cutResult);
                if (betInfo == null)
                {
                    Class_tools.Tu_System.log(Class_tools.LogRank.Information, "[{0}]  注意! 没找到计算结果为:" + cutResult + " 的小组", PlanName);
                    // Bets added by earlier entries are returned and the remaining enabled entries
                    // are not evaluated.
                    return betList;
                }
                else
                {
                    List<int> nums = betInfo.BetNums;
                    // Each bet is the location label, a space and the number.
                    nums.ForEach(num => betList.Add(loaStr + " " + num));
                }

            }


            return betList;
        }       
        /// <summary>
        /// 重置一下注金额
        /// </summary>
        public double ResetBetMoney()
        { 
             // Nothing changes this value, so the method returns 0; its effect is resetting each
             // group's BetMoney.
             double result = 0;
            foreach(PlanGroup group in this.ListGroup)
            {
                group.PlanInfo.BetMoney.ResetContent();
            }
            return result;
        }
        /// <summary>
        /// 设置方案配置信息,配置信息为XML序列化 后的结果
        /// </summary>
        /// <param name="confXml">XML序列化 后的字符串</param>
        /// <param name="Initialize">是否初始化方案</param>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo TempObj = new PlanInfo();//临时实例
            // The XML is read into a fresh instance so this plan is untouched until the checks
            // pass.
            TempObj = Class_tools.Class_Serialize.XmlDeserialization(confXml, TempObj) as PlanInfo;

            // A failed parse gives null, which is passed back to the caller.
            if (TempObj == null) return TempObj;
            // When initializing, the parsed instance is returned as-is and nothing is copied into
            // this plan.
            if (Initialize) return TempObj;
            if (TempObj.R_PlanName != R_PlanName)
            {
                // Warns and returns the parsed instance without applying it.
                MessageBox.Show("不可以在不同方案之间保存!");
                return TempObj;
            }

            SetConf(TempObj);
            return TempObj;

        }
        public void SetConf(PlanInfo info)
        {
            // Scalar settings are copied directly; S_QQGconf is assigned, not copied field by
            // field.
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            if (info.ExpandInfo != null)
            {
                // ExpandInfo is merged through SetInfo into the existing instance, or into a new
                // one when this plan has none.
                if (this.ExpandInfo == null)
                {
                    this.ExpandInfo = new PlanExpandInfo();
                }
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }
            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.UseJian = info.UseJian;
            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            // Keeps only current groups whose BetLoation also appears in the incoming list: with
            // current locations 1 and 2 and incoming 2 and 3, the group at 1 is dropped.
            List<PlanGroup> tempInfo = new List<PlanGroup>();
            this.ListGroup.ForEach(a => {    
                tempInfo.Add(a);
                if (info.ListGroup.Find(l => l.BetLoation == a.BetLoation) == null)
                {
                    tempInfo.Remove(a);
                }
            });
            this.ListGroup = tempInfo;
            // Incoming groups are matched by S_GroupName: a match is updated in place, and an
            // unmatched group is added as the incoming object itself.
            foreach (PlanGroup item in info.ListGroup)
            {
                PlanGroup m = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (m != null)
                {
                    m.PlanInfo.SetConf(item.PlanInfo);
                    m.BetLoation = item.BetLoation;
                    m.CutList = item.CutList;
                }
                else {
                    this.ListGroup.Add(item);
                }
            }
            
        }
         /// <summary>
        /// 方案的帮助
        /// </summary>
        /// <returns></returns>
        public string Help()
        {
            // Only shows a message box and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }
    }
}
