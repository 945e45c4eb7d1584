/*
 * Declares the plan's identity and settings as seen through IPlanBet. The identity is a fixed
 * name, GUID, type and version, with CQSSC as the only supported game. The settings include game
 * type, index, bet mode, stop amounts, open state and expand info. GetConf serializes the whole
 * object to XML, and SetConf reads that XML back. Members marked XmlIgnore, including the
 * read-only R_ members and WinningStop, are left out of that XML.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OpenForYouyi;
using Class_tools;
namespace 对子投注
{
    public partial class PlanInfo : IPlanBet
    {
        /// <summary>
        /// 取参数配置控件
        /// </summary>
        I_UC_control UC_Control_;
        public I_UC_control UC_Control
        {
            get { 
                // Every read builds a new UC_PlanConf initialized for CQSSC and overwrites
                // UC_Control_, so callers get a fresh control each time rather than a cached one.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.CQSSC);
                return UC_Control_;
            }
        }
        /// <summary>
        /// 方案支持的游戏种类
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                // A new list on each call, so changes made by a caller do not persist.
                return new List<GameType>() { GameType.CQSSC };
            }
        }
        /// <summary>
        /// 投注游戏种类
        /// </summary>
        public GameType S_GameType { get; set; }
        /// <summary>
        /// 方案GUID
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{D385E929-0A1F-4162-A563-183785162DAC}"; }
        }
        /// <summary>
        /// 方案名称
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanName
        {
            get { return "对子投注"; }
        }
        /// <summary>
        /// 获取方案的类型
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.JiZhiHuaDong_独立方案; }
        }
        /// <summary>
        /// Default index, kept until deserialization or SetConf assigns another value.
        /// </summary>
        string S_Index_ = "方案708";
        /// <summary>
        /// 方案序号
        /// </summary>
        public string S_Index
        {
            get
            {
                return S_Index_;
            }
            set { S_Index_ = value; }
        }
        /// <summary>
        /// 版本
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_Versions
        {
            get { return "1.0"; }
        }
        /// <summary>
        /// 方案监控游戏期号下标
        /// </summary>
        public int S_MonitorGameIndex { get; set; }
        /// <summary>
        /// 方案的扩展信息
        /// </summary>
        public PlanExpandInfo ExpandInfo { get; set; }
        /// <summary>
        /// 获取当前方案的配置信息
        /// </summary>
        public string GetConf()
        {
            // Writes every public read-write member not marked XmlIgnore, including ListGroup,
            // ExpandInfo, start and stopbet. The output is the XML that SetConf(string, bool)
            // expects.
            string conf = Class_Serialize.XmlSerializeObject(this);
            return conf;
        }

        /// <summary>
        /// 方案的投注配置
        /// </summary>
        public OpenForYouyi.BetPlanMode S_PlanMode { get; set; }
        /// <summary>
        /// 启启滚方案配置信息
        /// </summary>
        public OpenForYouyi.QiQiGunConf S_QQGconf { get; set; }
        /// <summary>
        /// 不翻倍投注的盈利停止
        /// </summary>
        public double S_GetMoneyEnd { get; set; }
        /// <summary>
        /// 不翻倍投注的亏损停止
        /// </summary>
        public double S_LostMoneyEnd { get; set; }
        /// <summary>
        /// 方案组集合
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public System.Collections.Generic.List<IPlanGroup> R_PlanGroupList
        {
            get {
                // An empty list is returned when ListGroup is null. Otherwise a new list holds the
                // same group objects, so adding or removing entries does not change ListGroup, but
                // edits to the groups do.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return ListGroup.ToList<IPlanGroup>();
            }
        }
        /// <summary>
        /// 方案状态
        /// </summary>
        public bool S_OpenState { get; set; }
        /// <summary>
        /// 盈利停止方式
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool WinningStop { get; set; }
    }
}
