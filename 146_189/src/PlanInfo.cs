/*
 * Builds bets for each group of a lottery betting plan: the digits drawn at the group's selected
 * positions are bet on the group's target positions, and any digit an earlier group already bet in
 * the same request is skipped. GetBetData lazily creates a Template_GroupAlone, hands it
 * CreateBetContent as its content callback, clears the shared hasAddNum list and delegates to it.
 * hasAddNum therefore carries deduplication state only across the callbacks made within one
 * GetBetData call. Settings are saved by XML-serializing the whole object and restored by SetConf,
 * which either returns a fresh plan or merges into this one, matching groups by name.
 */
using OpenForYouyi;
using StructY = OpenForYouyi.StructY;
using Template = OpenForYouyi.Template;
using Class_tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace _189_位置投注_位置去重
{
    public class PlanInfo : IPlanBet
    {
        #region 接口要求
        #region 实例化界面
        I_UC_control UC_Control_;
        public I_UC_control UC_Control
        {
            get
            {
                // Each read replaces the field with a new control initialized for GameType.SSC31,
                // so callers do not share an instance between reads.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.SSC31);
                return UC_Control_;
            }
        }
        #endregion
        #region 方案的唯一识别码  方案系统自动分配 
        /// <summary>
        /// 方案的唯一识别码  方案系统自动分配 
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                return "{6167B292-DF98-4FA4-96BC-531E18C2B19F}";
            }
        }
        #endregion
        #region 方案名称
        [XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "位置投注_位置去重";
            }
        }
        #endregion
        #region 方案的类别与基本功能
        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.Self;
            }
        }
        #endregion
        #region 方案的版本号
        [XmlIgnore]
        public string R_Versions
        {
            get
            {
                return "1.0";
            }
        }
        #endregion

        #region 监控的游戏编码
        int monitorGameIndex;
        public int S_MonitorGameIndex { get { return monitorGameIndex; } set { monitorGameIndex = value; } }
        #endregion

        #region 方案的扩展配置
        /// <summary>
        /// 方案的扩展配置
        /// </summary>
        private PlanExpandInfo expandInfo_;
        public PlanExpandInfo ExpandInfo { get { return expandInfo_; } set { expandInfo_ = value; } }
        #endregion

        #region 方案获取本身配置
        /// <summary>
        /// Members marked XmlIgnore, such as the plan identity, runtime bet results, Tools and
        /// MarkMoney, are left out of the returned XML.
        /// </summary>
        public string GetConf()
        {
            string conf = Class_Serialize.XmlSerializeObject(this);
            return conf;
        }
        #endregion
        #region 方案设置自身配置
        /// <summary>
        /// Merges a deserialized plan into this one. Scalar settings are overwritten, ExpandInfo is
        /// created if missing and filled through SetInfo, and groups are merged by S_GroupName.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            if (info.ExpandInfo!=null)
            {
                if (this.ExpandInfo==null)
                {
                    this.ExpandInfo = new PlanExpandInfo();
                }
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }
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
            this.DotAdd = info.DotAdd;
            // A plan deserialized without groups has a null ListGroup, so it is created before
            // merging.
            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            // info.ListGroup must not be null, or the foreach throws.
            foreach (var item in info.ListGroup)
            {
                // Groups are matched only by S_GroupName. With duplicate names, Find returns the
                // first match, so later duplicates in this list never receive updates.
                var group=this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (group!=null)
                {
                    group.PlanInfo.S_OpenState = item.PlanInfo.S_OpenState;
                    group.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
                    group.PlanInfo.S_MonitorGameIndex = item.PlanInfo.S_MonitorGameIndex;
                    group.PlanInfo.S_FollowGameIndexNum = item.PlanInfo.S_FollowGameIndexNum;
                    // Both lists are copied rather than shared, so later edits to the source plan
                    // do not leak in. A null SelectIndex or BetLocation in the source makes the
                    // List constructor throw.
                    group.SelectIndex = new List<int>(item.SelectIndex);
                    group.BetLocation = new List<int>(item.BetLocation);
                }
                else
                {
                    // An unmatched group is added by reference, not copied. Groups that exist only
                    // in this plan are kept, so a merge never removes groups.
                    this.ListGroup.Add(item);
                }
            }
        }
        #endregion
        #region 方案的配置序列化并还原配置
        /// <summary>
        /// 方案的配置序列化并还原配置
        /// </summary>
        /// <param name="confXml"></param>
        /// <param name="Initialize">true:完全新建配置;false:合并配置</param>
        /// <returns></returns>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // Deserializes into a new PlanInfo. This instance is changed only by the merge branch
            // below.
            PlanInfo info = new PlanInfo();
            info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, info);
            // A failed deserialization yields null, which is passed straight back to the caller.
            if (info==null)
            {
                return info;
            }
            // With Initialize true, the deserialized plan replaces the caller's plan wholesale,
            // and this instance is left untouched.
            if (Initialize == true)
            {
                return info;
            }
            else if (info.R_PlanName != R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }
            else
            {
                // Merges into this instance but returns the deserialized object, not this.
                SetConf(info);
                return info;
            }
        }
        #endregion
        #endregion

        #region 开奖编号
        string S_Index_;
        public string S_Index
        {
            get
            {
                // A null, empty or whitespace value falls back to the fixed label, so the getter
                // never returns an empty index.
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案189";
                }
                return S_Index_;
            }
            set
            {
                S_Index_ = value;
            }
        }
        #endregion 
        #region 投注方式设置
        /// <summary>
        /// 投注方式设置
        /// </summary>
        BetPlanMode S_PlanMode_;

        public BetPlanMode S_PlanMode { get { return S_PlanMode_; } set { S_PlanMode_ = value; } }
        #endregion
        #region 启动期前方是否倍投
        QiQiGunConf S_QQGconf_;
        public QiQiGunConf S_QQGconf { get { return S_QQGconf_; } set { S_QQGconf_ = value; } }
        #endregion
        #region 赢利结束
        double S_GetMoneyEnd_;
        public double S_GetMoneyEnd { get { return S_GetMoneyEnd_; } set { S_GetMoneyEnd_ = value; } }
        #endregion

        #region 亏损结束
        double S_LostMoneyEnd_;
        public double S_LostMoneyEnd { get { return S_LostMoneyEnd_; } set { S_LostMoneyEnd_ = value; } }
        #endregion
        #region 小组列表
        [XmlIgnore]
        /// <summary>
        /// 小组列表
        /// </summary>
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns a new list each time. Adding to or removing from the result does not
                // change ListGroup.
                if (this.ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return ListGroup.ToList<IPlanGroup>();
            }
        }
        List<PlanGroup> ListGroup_;

        public List<PlanGroup> ListGroup { get { return ListGroup_; } set { ListGroup_ = value; } }
        #endregion 
        #region 彩种工具
        GameTools Tools_;
        [XmlIgnore]
        public GameTools Tools {
            get {
                // Created on first use. Being XmlIgnore, it is never restored from XML, so it is
                // rebuilt after each deserialization.
                if (Tools_==null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_; } }
        #endregion 
        #region 投注后更新金额
        [XmlIgnore]
        public double MarkMoney
        {
            get;
            set;
        }
        #endregion 

        bool DotAdd_;

        /// <summary>
        /// 本期未中奖是否加码
        /// </summary>
        public bool DotAdd { get { return DotAdd_; } set { DotAdd_ = value; } }
        #region 方案的投注模板
        Template.Template_GroupAlone TemplatePlan;
        /// <summary>
        /// Digits already bet during the current GetBetData call. CreateBetContent consults it to
        /// stop later groups from betting the same digit.
        /// </summary>
        List<int> hasAddNum = new List<int>();
        /// <summary>
        /// 获取方案要投注的投注序列
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns></returns>
        public Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> GetBetData(OpenForYouyi.StructY.Struct_PlanItem planItem)
        {
            // The template and its callback are created once and reused by later calls on the same
            // instance.
            if (TemplatePlan==null)
            {
                TemplatePlan = new Template.Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            // Cleared before each request, so deduplication never spans two draws.
            hasAddNum.Clear();
            return TemplatePlan.GetBetData(planItem, this);
        }
        /// <summary>
        /// Produces the bet strings for one group. With DotAdd on and stored losing content
        /// present, it either repeats that content or returns nothing. Otherwise it builds fresh
        /// entries from the winning numbers.
        /// </summary>
        List<string> CreateBetContent(StructY.Struct_PlanItem planItem,IPlanGroup group)
        {
            var conf = (PlanGroup)group;
            List<string> betList = new List<string>();
            // Repeats the group's previous losing content when the last draw lost and BetMoney is
            // not cut off. Each entry's BetContet is cut by GetLeft_k at "@" and trimmed.
            if(DotAdd&&planItem.LastIsWin==false&&conf.PlanInfo.O_LostBetContent!=null&&conf.PlanInfo.O_LostBetContent.Count>0&&conf.PlanInfo.BetMoney.IsCutEnd==false)
            {
                conf.PlanInfo.O_LostBetContent.ForEach(a => betList.Add(a.BetContet.GetLeft_k("@").Trim()));
                return betList;
            }
            else if(DotAdd&&conf.PlanInfo.O_LostBetContent!=null&&conf.PlanInfo.O_LostBetContent.Count>0)
            {
                // Reached when DotAdd is on and losing content exists, but the last draw won or
                // IsCutEnd is true. An empty list means this group places no bet this time.
                return betList;
            }
            else
            {
                // Reads the winning digits at the group's SelectIndex positions through the
                // lottery tools.
                var targetNums = this.Tools.GetLocationWinningNums(planItem.WinningNums, conf.SelectIndex);
                // List.Remove drops only the first match, so a digit appearing twice in targetNums
                // survives once after removal.
                hasAddNum.ForEach(a => targetNums.Remove(a));
                // Each target location is paired with each remaining digit. For example, digits
                // [3, 7] with 7 already used give [3]; BetLocation [0, 2] then yields two entries,
                // the location-0 label plus " 3" and the location-2 label plus " 3".
                conf.BetLocation.ForEach(a =>
                    {
                        var locationStr = GameTools.GetLocationChinese(S_GameType, a);
                        targetNums.ForEach(b =>
                            {
                                betList.Add(locationStr + " " + b);
                                // targetNums was fixed before these loops, so one digit is still
                                // bet at every location of this group. Recording it only affects
                                // groups processed later.
                                if (!hasAddNum.Contains(b))
                                {
                                    hasAddNum.Add(b);
                                }
                            });

                    });
                return betList;
            }

        }
        #endregion
        #region 方案的帮助文档
        /// <summary>
        /// 方案的帮助文档
        /// </summary>
        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }
        #endregion

        #region 方案是否已经开启
        /// <summary>
        /// 方案是否已经开启
        /// </summary>
        bool S_OpenState_;
        public bool S_OpenState { get { return S_OpenState_; } set { S_OpenState_ = value; } }

        /// <summary>
        /// The winning-stop flag and the last bet results are runtime state excluded from the saved
        /// XML.
        /// </summary>
        [XmlIgnore]
        bool WinningStop_;
        [XmlIgnore]
        public bool WinningStop { get { return WinningStop_; } set { WinningStop_ = value; } }
        [XmlIgnore]
        Dictionary<string, List<StructY.Struct_UserBet>> S_lastBetDataResult_;
        /// <summary>
        /// 方案投注后的结果
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<StructY.Struct_UserBet>> S_lastBetDataResult { get { return S_lastBetDataResult_; } set { S_lastBetDataResult_ = value; } }

        [XmlIgnore]
        string O_LastBetDataResultGameIndex_;
        /// <summary>
        /// 上一次投注方案的投注的开奖编号
        /// </summary>
        [XmlIgnore]
        string O_LastBetDataResultGameIndex { get { return O_LastBetDataResultGameIndex_; } set { O_LastBetDataResultGameIndex_ = value; } }
        #endregion

        #region 重置下注金额
        public double ResetBetMoney()
        {
            double num = 0;
            // ListGroup must be set, or the loop throws. Each group's BetMoney is reset through
            // ResetContent.
            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return num;

        }
        #endregion

        #region 支持的玩法
        public List<GameType> R_SupportGame
        {
            get { return new List<GameType>() { GameType.SSC }; }
        }
        #endregion 

        #region 玩法类型
        GameType S_GameType_;
        public GameType S_GameType { get { return S_GameType_; } set { S_GameType_ = value; } }
        #endregion
    }
    #region 单个投注组
    /// <summary>
    /// 单个投注组
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        #region 小组的信息
        OpenForYouyi.StructY.Struct_PlanGroup PlanInfoy;
        /// <summary>
        /// 小组的信息
        /// </summary>
        public OpenForYouyi.StructY.Struct_PlanGroup PlanInfo { get { return PlanInfoy; } set { PlanInfoy = value; } }
        #endregion 

        int GroupIndex_;

        /// <summary>
        /// 小组的序号
        /// </summary>
        public int GroupIndex { get { return GroupIndex_; } set { GroupIndex_ = value; } }

        /// <summary>
        /// Positions whose drawn digits become this group's bet numbers in CreateBetContent.
        /// </summary>
        List<int> SelectIndex_;
        /// <summary>
        /// 投注的位置序号
        /// </summary>
        public List<int> SelectIndex { get { return SelectIndex_; } set { SelectIndex_ = value; } }

        /// <summary>
        /// Positions the chosen digits are bet on. Each one is turned into a location label through
        /// GameTools.GetLocationChinese.
        /// </summary>
        List<int> BetLocation_;
        /// <summary>
        /// 要打入的位置
        /// </summary>
        public List<int> BetLocation { get { return BetLocation_; } set { BetLocation_ = value; } }
    } 
    #endregion
}
