/*
 * Defines a betting plan for the PK10 game and the per-group settings it keeps. The host reads and
 * writes the plan through the IPlanBet members; GetBetData hands the work to a shared
 * Template_GroupAlone, which calls back into CreateBetContent with a group. CreateBetContent
 * fetches the group's last two winning records and emits bets once the chosen number has appeared
 * twice in a row at a watched position. Configuration goes out as XML through GetConf and comes
 * back through SetConf, which merges it into the live instance group by group.
 */
using System;
using System.Windows.Forms;
using OpenForYouyi;
using OpenForYouyi.StructY;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;

namespace _199_重复号码投指定内容_Plan
{
    /// <summary>
    /// Holds plan-wide settings plus the list of PlanGroup entries that the bet callback works
    /// through.
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        /// <summary>
        /// Default index label, used until configuration sets S_Index.
        /// </summary>
        private string S_Index_ = "方案001";

        /// <summary>
        /// 返回用户控件，此控件为方案所对应的配置控件
        /// </summary>
        private I_UC_control UC_Control_;

        public I_UC_control UC_Control
        {
            // Each read builds and initializes a fresh control, so two reads give two different
            // instances and the field holds only the latest one.
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.PK10);
                return UC_Control_;
            }
        }

        /// <summary>
        /// 返回此方案所支持的游戏集体,方案将根据此集体显示
        /// </summary>
        [XmlIgnore]
        public List<GameType> R_SupportGame { get { return new List<GameType> { GameType.PK10 }; } }

        /// <summary>
        /// 配置此方案将被使用的游戏类型,方案自已判断此类型是否在游戏集体中,不在集体，则不会使用
        /// </summary>
        GameType gameType_;
        /// <summary>
        /// Only PK10 appears in R_SupportGame, but this setter accepts any value, and that value is
        /// passed on to the history lookup and the location formatting.
        /// </summary>
        public GameType S_GameType
        {
            get { return gameType_; }
            set { gameType_ = value; }
        }

        /// <summary>
        /// 获取本方法的唯一标识,GUID不可重复
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID { get { return "{049B1151-3468-4901-A107-9894A600BE3E}"; } }
        /// <summary>
        /// 获取方法名称
        /// </summary>
        [XmlIgnore]
        public string R_PlanName { get { return "重复号码投指定内容"; } }
        /// <summary>
        /// 返回方案类型
        /// </summary>
        [XmlIgnore]
        public BetPlanType R_PlanType { get { return BetPlanType.AndMoney; } }

        /// <summary>
        /// 方案序号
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
        /// 获取本方案的版本号
        /// </summary>
        [XmlIgnore]
        public string R_Versions { get { return "1.0"; } }
        /// <summary>
        /// 指定几球为监控号码
        /// </summary>
        private int monitorGameIndex_;
        public int S_MonitorGameIndex
        {
            get { return monitorGameIndex_; }
            set { monitorGameIndex_ = value; }
        }
        /// <summary>
        /// 扩展信息
        /// </summary>
        private PlanExpandInfo expandInfo_;
        public PlanExpandInfo ExpandInfo
        {
            get { return expandInfo_; }
            set { expandInfo_ = value; }
        }

        /// <summary>
        /// 序列化当前所有配置信息为字符串<br />
        /// </summary>
        /// <returns>返回此方案的所有配置信息，可使用此字符串进行序列化</returns>
        public string GetConf()
        {
            // Serializes the whole instance, so SetConf(string, bool) can rebuild it from the
            // result. The XmlIgnore members, such as the fixed identity values, history and tools,
            // are left out of the XmlSerializer output.
            string value = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return value;
        }

        /// <summary>
        /// 投注模式
        /// </summary>
        private BetPlanMode planMode_;
        public BetPlanMode S_PlanMode
        {
            get { return planMode_; }
            set { planMode_ = value; }
        }
        /// <summary>
        /// 投注金额七七滚配置
        /// </summary>
        private QiQiGunConf qqgConf_;
        public QiQiGunConf S_QQGconf
        {
            get { return qqgConf_; }
            set { qqgConf_ = value; }
        }

        /// <summary>
        /// 获利停止额
        /// </summary>
        private double getMoneyEnd_;
        public double S_GetMoneyEnd
        {
            get { return getMoneyEnd_; }
            set { getMoneyEnd_ = value; }
        }
        /// <summary>
        /// 亏损停止
        /// </summary>
        private double lostMoneyEnd_;
        public double S_LostMoneyEnd
        {
            get { return lostMoneyEnd_; }
            set { lostMoneyEnd_ = value; }
        }

        /// <summary>
        /// GroupAlone方案专用，获取组列表
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            // Returns a new list each time, or an empty list when no groups are set, so callers
            // changing the result do not change ListGroup.
            get {
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return ListGroup.ToList<IPlanGroup>();
            }
        }
        private bool openState_;
        /// <summary>
        /// 方案开关状态
        /// </summary>
        public bool S_OpenState
        {
            get { return openState_; }
            set { openState_ = value; }
        }
        private bool winningStop_;
        /// <summary>
        /// 当期有人中奖则不再执行投注
        /// </summary>
        [XmlIgnore]
        public bool WinningStop
        {
            get { return winningStop_; }
            set { winningStop_ = value; }
        }
        private Dictionary<string, List<Struct_UserBet>> lastBetDataResult_;
        /// <summary>
        /// 投注演示结果，2017-10-1 22:07:51
        /// </summary>
        /// <returns>返回此次最后执行投注时的演示结果数据</returns>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get { return lastBetDataResult_; }
            set { lastBetDataResult_ = value; }
        }
        /// <summary>
        /// 组列表
        /// </summary>
        public List<PlanGroup> ListGroup { get; set; }

        GameTools gameTools_;
        private GameTools Tools_ { get { return gameTools_; } set { gameTools_ = value; } }
        /// <summary>
        /// 游戏工具集，用于判断最后一期是否有人中奖，以使方案更智能化
        /// </summary>
        [XmlIgnore]
        public GameTools Tools
        {
            // Created lazily on first access and then reused by every later CreateBetContent call.
            get
            {
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }

        /// <summary>
        /// Built on the first GetBetData call and kept, so the callback is wired only once.
        /// </summary>
        OpenForYouyi.Template.Template_GroupAlone templatePlan_;
        private OpenForYouyi.Template.Template_GroupAlone TemplatePlan { get { return templatePlan_; } set { templatePlan_ = value; } }
        /// <summary>
        /// 此方案的计划投注内容，框架常调用此函数获取投注内容,False=此次方案不投注本期(对于隔期方案)
        /// </summary>
        /// <param name="planItem">当期计划</param>
        /// <returns>传递一个投注内容列表，如果方案需要终止执行，请设置开关为False或者实现条件停止方法</returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            if (TemplatePlan == null)
            {
                TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();
                // The template calls this method back with a group to get that group's bet lines.
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            // Passes this plan, so the template can read its groups and settings.
            return TemplatePlan.GetBetData(planItem, this);
        }
        List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            // The cast assumes every group given by the template is a PlanGroup, which holds for
            // groups coming from ListGroup.
            PlanGroup groupInfo = (PlanGroup)group;
            List<Struct_WinningLogInfo> list = groupInfo.Winhistory;
            // Asks for the 2 most recent winning records, newest first, into the group's history
            // list. If the lookup fails, no bets are made for this group.
            if (Tools.GetInGameIndexLastWinnLog(S_GameType, this.ExpandInfo.UserPort, planItem, groupInfo.PlanInfo, ref list, 2, true, SortOrder.Descending) == false)
            {
                return null;
            }
            // Stores the list the lookup may have replaced, so index 0 is the newest draw and
            // index 1 the draw before it.
            groupInfo.Winhistory = list;
            List<string> ballNumList = new List<string>();
            //遍例位置
            int ball;
            string location;
            string BallFmat;
            // SelectIndex holds 1-based positions, hence the item - 1 when reading GameNum.
            foreach (var item in groupInfo.SelectIndex)
            {
                ball = groupInfo.Winhistory[0].GameNum[item - 1];
                // Fires only when the newest and previous draws both show SelectNum at this
                // position. Example: SelectIndex {3,5}, SelectNum 7, newest GameNum[2]=7 and
                // previous GameNum[2]=7, so position 3 triggers.
                if (ball == groupInfo.SelectNum && ball == groupInfo.Winhistory[1].GameNum[item - 1])
                {
                    location = GameTools.GetLocationChinese(S_GameType, item);
                    foreach (var ball_ in groupInfo.BetContent)
                    {
                        // Each entry of BetContent turns into one line of the form "location
                        // formatted-content". With two entries, position 3 gives two lines.
                        BallFmat = GameTools.FormatBallNum_ShuangMian(planItem, item, ball_);
                        ballNumList.Add(location + " " + BallFmat);
                    }
                    // Only the first matching position produces bets; later positions are not
                    // checked.
                    break;
                }
            }
            // An empty list means the check ran but no position matched; null means the history
            // lookup failed.
            return ballNumList;
        }
        public double ResetBetMoney()
        {

            double totalMoney = 0;
            // Resets the bet money state of every group. The returned total stays 0.
            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return totalMoney;
        }
        /// <summary>
        /// 设置配置信息
        /// </summary>
        /// <param name="confXml">方案配置信息</param>
        /// <param name="Initialize">True=程序首次配置,False=程序运行中配置</param>
        /// <returns>返回反序列化后的类,如序列化失败,返回null</returns>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // Deserializes into a separate instance. On failure the result is null and goes back
            // to the caller unchanged.
            PlanInfo plan = new PlanInfo();
            plan = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, plan);
            if (plan == null)
            {
                return plan;
            }
            //程序启动时进行配置操作
            if (Initialize)
            {
                // At startup the deserialized plan is returned as is, and nothing is merged into
                // this instance.
                return plan;
            }
            // On a name mismatch the user is warned and the deserialized plan is returned without
            // being merged.
            if (plan.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return plan;
            }
            // Merges the loaded values into this live instance, but the return value is still the
            // deserialized copy.
            SetConf(plan);
            return plan;
        }
        /// <summary>
        /// 设置计划进度等配置，注意：此方法仅在GetConf之后的方案才会使用
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
            // Copies the scalar settings as they are, and the QiQiGun configuration by reference.
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            // A null incoming ExpandInfo leaves the current one untouched; otherwise it is merged
            // through SetInfo, creating a target first if there is none.
            if (info.ExpandInfo != null)
            {
                if (this.ExpandInfo == null)
                {
                    this.ExpandInfo = new PlanExpandInfo();
                }
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }
            S_Index = info.S_Index;
            S_PlanMode = info.S_PlanMode;
            S_QQGconf = info.S_QQGconf;
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;

            // Groups are matched by S_GroupName. Existing groups absent from the incoming list are
            // kept, and their Winhistory is never overwritten.
            if (this.ListGroup == null) { this.ListGroup = new List<PlanGroup>(); }
            PlanGroup addItem;
            foreach (var item in info.ListGroup)
            {
                addItem = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (addItem != null)
                {
                    addItem.PlanInfo.SetConf(item.PlanInfo);
                    // Fresh list copies keep the live group from sharing list instances with the
                    // deserialized one.
                    addItem.SelectIndex = new List<int>(item.SelectIndex);
                    addItem.SelectNum = item.SelectNum;
                    addItem.BetContent = new List<string>(item.BetContent);
                }
                else
                {
                    // Groups with an unseen name are added by reference, without copying.
                    this.ListGroup.Add(item);
                }
            }

        }
        /// <summary>
        /// 返回隔期方案帮助内容
        /// </summary>
        /// <returns></returns>
        public string Help()
        {
            // Shows a message box, then returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }
    }
    /// <summary>
    /// One monitored setup: which positions to watch, the number that must repeat there, and the
    /// bet lines to place when it does.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// 组基础设置
        /// </summary>
        private Struct_PlanGroup planInfo_;
        public Struct_PlanGroup PlanInfo
        {
            get { return planInfo_; }
            set { planInfo_ = value; }
        }
        /// <summary>
        /// 监控位置集合
        /// </summary>
        private List<int> selectIndex_;
        public List<int> SelectIndex
        {
            get { return selectIndex_; }
            set { selectIndex_ = value; }
        }
        /// <summary>
        /// 监控号码
        /// </summary>
        private int selectNum_;
        public int SelectNum
        {
            get { return selectNum_; }
            set { selectNum_ = value; }
        }
        /// <summary>
        /// 投注内容集合
        /// </summary>
        private List<string> betContent_;
        public List<string> BetContent { get { return betContent_; } set { betContent_ = value; } }
        /// <summary>
        /// Filled by CreateBetContent on each evaluation and kept out of the XML; CreateBetContent
        /// reads it after filling it and expects at least two entries.
        /// </summary>
        private List<Struct_WinningLogInfo> winhistory_;
        [XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory
        {
            get { return winhistory_; }
            set { winhistory_ = value; }
        }

    }
}
