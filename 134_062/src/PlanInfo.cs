/*
 * Implements a betting plan for the 极速赛车 game that bets on streaks of repeated two-sided results.
 * PlanInfo holds the plan settings and a list of PlanGroup entries, and saves and restores them as
 * XML through Class_Serialize. For each draw, GetBetData hands the work to a Template_GroupAlone
 * created on first use, which calls back into CreateBetContent with a group. CreateBetContent
 * loads the group's recent winning history, measures streaks at the selected positions and turns
 * matching positions into bet lines, taking content from the group's targetBetContent queue.
 * SetConf merges a loaded configuration into a live plan, matching groups by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenForYouyi;
using OpenForYouyi.Template;
using OpenForYouyi.StructY;
using Class_tools;
using System.Windows.Forms;

namespace _062_指定长龙统计
{
    public class PlanInfo : IPlanBet
    {
        /// <summary>
        /// Overwritten on every read of UC_Control, because the getter builds a fresh UC_PlanConf
        /// each time.
        /// </summary>
        private I_UC_control UC_Control_;
        private string S_Index_ = "062";
        private GameType _GameType_;
        private int _MonitorGameIndex_;
        private PlanExpandInfo _ExpandInfo_;
        private BetPlanMode _PlanMode_;
        private QiQiGunConf _QQGconf_;
        private double S_GetMoneyEnd_;
        private double S_LostMoneyEnd_;
        private bool S_OpenState_;
        private bool WinningStop_;

        /// <summary>
        /// Runtime cache of the last bet data; it is marked XmlIgnore on its property, so it is not
        /// saved.
        /// </summary>
        private Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult_;
        private List<PlanGroup> ListGroup_;
        private GameTools _Tools_;
        /// <summary>
        /// Passed as the count argument when CreateBetContent fetches winning history.
        /// </summary>
        private int v_StatisticsNum;
        private double v_StartMoney;
        private bool v_WinAddMoney;
        private double v_MaxMoney;
        private bool v_DotAdd;
        private Template_GroupAlone _TemplatePlan_;

        public I_UC_control UC_Control
        {
            get
            {
                // A new configuration control is created and initialized for 极速赛车 on each access,
                // so callers get a separate instance every time.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.极速赛车);
                return UC_Control_;
            }
        }
        /// <summary>
        /// 方案支持的彩种
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<GameType> R_SupportGame
        {
            // Builds a new one-item list per call, so callers may change it without affecting the
            // plan.
            get { return ((new List<GameType> { GameType.极速赛车})); }
        }
        /// <summary>
        /// 当前方案使用的彩种
        /// </summary>
        public GameType S_GameType{get { return _GameType_; }set { _GameType_ = value; } }
        /// <summary>
        /// 方案ID
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanGUID { get {return "{CDC16EBE-8D36-4F9E-963A-B51B6CF1F3DE}";} }
        /// <summary>
        /// 方案名称
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanName { get { return "指定长龙路子"; } }
        /// <summary>
        /// 方案类型
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public BetPlanType R_PlanType { get { return BetPlanType.统计; } }
        /// <summary>
        /// 方案编号
        /// </summary>
        public string S_Index { get { return S_Index_; } set { S_Index_ = value; } }
        /// <summary>
        /// 方案版本
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_Versions { get { return "1.3"; } }
        /// <summary>
        /// 中组模式
        /// </summary>
        public int S_MonitorGameIndex { get { return _MonitorGameIndex_; } set { _MonitorGameIndex_ = value; } }
        /// <summary>
        /// 方案配置
        /// </summary>
        public PlanExpandInfo ExpandInfo { get { return _ExpandInfo_; } set { _ExpandInfo_ = value; } }
        /// <summary>
        /// 获取方案的配置
        /// </summary>
        /// <returns>成功返回方案配置字符串，失败返回null</returns>
        public string GetConf() 
        {
            // XmlSerializer skips the XmlIgnore members and read-only properties, so only the
            // editable settings and groups end up in the string that SetConf reads back.
            string str = Class_Serialize.XmlSerializeObject(this);
            return (str);
        }
        /// <summary>
        /// 获取/设置方案工作模式
        /// </summary>
        public BetPlanMode S_PlanMode { get { return _PlanMode_; } set { _PlanMode_ = value; } }
        /// <summary>
        /// 获取/设置起起滚策略
        /// </summary>
        public QiQiGunConf S_QQGconf { get { return _QQGconf_; } set { _QQGconf_ = value; } }
        /// <summary>
        /// 获取/设置方案达成指定盈利后停止下注
        /// </summary>
        public double S_GetMoneyEnd { get { return S_GetMoneyEnd_; } set { S_GetMoneyEnd_ = value; } }
        /// <summary>
        /// 获取/设置方案达成指定亏损后停止下注
        /// </summary>
        public double S_LostMoneyEnd { get { return S_LostMoneyEnd_; } set { S_LostMoneyEnd_ = value; } }
        /// <summary>
        /// 获取方案中的对象列表
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // A null group list is reported as empty rather than null.
                if (ListGroup == null)
                {
                    return (new List<IPlanGroup>());
                }
                // ToList returns a new list, so adding to or removing from the result leaves
                // ListGroup unchanged.
                return ListGroup.ToList<IPlanGroup>();
            }
        }
        /// <summary>
        /// 获取/设置当前方案开关状态
        /// </summary>
        public bool S_OpenState { get { return S_OpenState_; } set { S_OpenState_ = value; } }
        /// <summary>
        /// 是否出现中奖停止
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool WinningStop { get { return WinningStop_; } set { WinningStop_ = value; } }
        /// <summary>
        /// 获取/设置上次获取的下注数据
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get { return S_lastBetDataResult_; } set { S_lastBetDataResult_ = value; } }
        /// <summary>
        /// 获取/设置方案中的自定义配置对象
        /// </summary>
        public List<PlanGroup> ListGroup { get { return ListGroup_; } set { ListGroup_ = value; } }
        private GameTools Tools_ { get { return _Tools_; } set { _Tools_ = value; } }
        /// <summary>
        /// 获取可用于方案制作的GameTool对象
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public GameTools Tools { get { if (Tools_ == null) { Tools_ = new GameTools(); } return Tools_; } }
        /// <summary>
        /// 统计期数
        /// </summary>
        public int StatisticsNum { get { return v_StatisticsNum; } set { v_StatisticsNum = value; } }
        /// <summary>
        /// 起始金额
        /// </summary>
        public double StartMoney { get { return v_StartMoney; } set { v_StartMoney = value; } }
        /// <summary>
        /// 不盈利升档
        /// </summary>
        public bool WinAddMoney { get { return v_WinAddMoney; } set { v_WinAddMoney = value; } }
        /// <summary>
        /// 最大投注
        /// </summary>
        public double MaxMoney { get { return v_MaxMoney; } set { v_MaxMoney = value; } }
        /// <summary>
        /// 位数辅加
        /// </summary>
        public bool DotAdd { get { return v_DotAdd; } set { v_DotAdd = value; } }

        /// <summary>
        /// Private, so XmlSerializer leaves it out; the template is rebuilt lazily after loading.
        /// </summary>
        private Template_GroupAlone TemplatePlan { get { return _TemplatePlan_; } set { _TemplatePlan_ = value; } }

        /// <summary>
        /// 模拟而来的投注内容，封盘到开奖这段时间中
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns></returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(OpenForYouyi.StructY.Struct_PlanItem planItem) 
        {
            // The template and its callback are wired once; later draws reuse the same template,
            // so any state it keeps carries over between draws.
            if (TemplatePlan == null) 
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup itemGroup = (PlanGroup)group;
            List<Struct_WinningLogInfo> Wlog = itemGroup.Winhistory;
            // Wlog starts as the group's stored history and is passed by ref; it is only written
            // back to the group when the fetch succeeds, and a failed fetch yields null instead of
            // a list.
            if (!Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, itemGroup.PlanInfo, ref Wlog, this.StatisticsNum,true))
            {
                return null;
            }
            itemGroup.Winhistory = Wlog;
            List<string> returnList = new List<string>();
            // One counter per selected position, starting at zero; a position listed twice in
            // SelectIndex still gets a single key.
            Dictionary<int, int> loationCut = new Dictionary<int, int>();
            itemGroup.SelectIndex.ForEach(a =>
            {
                if (!loationCut.ContainsKey(a))
                {
                    loationCut.Add(a, 0);
                }
            });
            // Streak length per position: each history entry whose two-sided result equals the
            // current draw's result adds one, and the first mismatch stops the scan. With current
            // result 大, history 大,大,大 gives 3 and 大,大,小 gives 2.
            foreach (int itemID in itemGroup.SelectIndex)
            {
                // Two-sided value of the current draw at this position, using the group's SmType;
                // each history entry is compared against it.
                string botBall2 = GameTools.GetBallShuangMian(S_GameType, itemGroup.SmType, planItem.WinningNums, itemID);
                foreach (Struct_WinningLogInfo itemLog in itemGroup.Winhistory)
                {
                    string botBall1 = GameTools.GetBallShuangMian(S_GameType, itemGroup.SmType, itemLog.GameNum, itemID);
                    if (botBall1 == botBall2)
                    {
                        loationCut[itemID] += 1;
                    }
                    else
                    {
                        break;
                    }
                }
            }
            // Copies the entries first so the tie-breaking pass below can remove keys from
            // loationCut while it walks this separate list.
            List<KeyValuePair<int, int>> listApper = new List<KeyValuePair<int, int>>();

            // The predicate always returns false, so Any visits every entry and serves only to
            // copy them.
            loationCut.Any(a =>
            {
                listApper.Add(new KeyValuePair<int, int>(a.Key, a.Value));
                return false;
            });
            // Keeps at most one position per streak length. With streaks {1:3, 2:3, 3:1},
            // positions 1 and 2 tie at 3, one of them is kept at random, and the result is {1:3,
            // 3:1} or {2:3, 3:1}. Later entries with the same value then find only one match and
            // change nothing.
            listApper.ForEach(a =>
            {
                IEnumerable<KeyValuePair<int, int>> es = loationCut.Where(k => k.Value == a.Value);
                if (es.Count() > 1)
                {
                    List<int> removeID = es.Select(k => k.Key).ToList();
                    List<string> keys = new List<string>();
                    removeID.ForEach(f => { keys.Add(f.ToString()); });
                    // Picks the survivor by string key; the remaining keys are parsed back to int
                    // and removed.
                    string ramKY = Tu_string.ListGetRandomOne(keys);
                    keys.Remove(ramKY);
                    keys.ForEach(r => { loationCut.Remove(int.Parse(r)); });
                }
            });
            // Drops the queued content when the group's last bet won in any cut mode other than
            // 按位数裁剪, or when the draw's LastIsWin is false in 按位数裁剪 mode, so a new queue is built
            // before the next bet.
            if (itemGroup.PlanInfo.O_LastIsWin && itemGroup.PlanInfo.BetMoney.CutMode != GroupCutMode.按位数裁剪)
            {
                itemGroup.targetBetContent = null;
            }
            else if (!planItem.LastIsWin && itemGroup.PlanInfo.BetMoney.CutMode == GroupCutMode.按位数裁剪)
            {
                itemGroup.targetBetContent = null;
            }
            // A bet is placed only when a surviving position's streak length appears in ApperList
            // and no queued content is left. It is also held back when DotAdd is on, the group
            // still has lost content, BetMoney.IsCutEnd is false, and either the draw's LastIsWin
            // is true or the mode is 按位数裁剪. The last guard holds it back when LastIsWin is true in
            // 按位数裁剪 mode.
            if (loationCut.Any(a => { return (itemGroup.ApperList.Contains(a.Value)); }) && (itemGroup.targetBetContent == null || itemGroup.targetBetContent.Count <= 0) && !(this.DotAdd && itemGroup.PlanInfo.O_LostBetContent != null && itemGroup.PlanInfo.O_LostBetContent.Count > 0 && !itemGroup.PlanInfo.BetMoney.IsCutEnd &&
                            (planItem.LastIsWin || itemGroup.PlanInfo.BetMoney.CutMode == GroupCutMode.按位数裁剪)) &&
                            !(planItem.LastIsWin && itemGroup.PlanInfo.BetMoney.CutMode == GroupCutMode.按位数裁剪))
            {
                if (itemGroup.targetBetContent == null || itemGroup.targetBetContent.Count < 1 || itemGroup.PlanInfo.O_LastIsWin)
                {
                    // Refills the queue from BetContent.GetDisposeLoation for the group's last
                    // result and the current game index, converted to a string list with "-" as
                    // the separator argument.
                    itemGroup.targetBetContent = Tu_string.ObjectToListString(itemGroup.BetContent.GetDisposeLoation(itemGroup.PlanInfo.O_LastIsWin,planItem.GameIndex), "-");
                }
                // Each matching position consumes one queued entry in dictionary order, so the
                // queue must hold at least as many entries as matching positions or First() throws
                // InvalidOperationException.
                foreach (KeyValuePair<int, int> item in loationCut)
                {
                    if (itemGroup.ApperList.Contains(item.Value))
                    {
                        string itemLoaString = GameTools.GetLocationChinese(S_GameType, item.Key);
                        // Each line is the position's display name, a space, then the queued entry
                        // formatted for that position.
                        returnList.Add(itemLoaString + " " + GameTools.FormatBallNum_ShuangMian(planItem,item.Key, itemGroup.targetBetContent.First()));
                        itemGroup.targetBetContent.RemoveAt(0);
                    }
                }
            }
            // Empty when no position qualifies; null is returned only when the history fetch
            // fails.
            return (returnList);
        }
        /// <summary>
        /// 重置方案累计投注金额，重置方案中的所有下注次数，返回还在使用倍投的投注金额
        /// </summary>
        /// <returns></returns>
        public double ResetBetMoney() 
        {
            double returnMoney = 0;
            // ListGroup must be non-null here. Each group's BetMoney counters are reset, and the
            // method returns 0 in every case.
            foreach (PlanGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return returnMoney;
        }
        /// <summary>
        /// 将XML配置应用到方案中，只有相同方案才可以应用，
        /// </summary>
        /// <param name="confXml">配置XML</param>
        /// <param name="Initialize">是否返回新的方案对象，True时返回新对象，false修改当前方案属性</param>
        /// <returns>成功返回新的方案对象，失败返回null</returns>
        public IPlanBet SetConf(string confXml,bool Initialize) 
        {
            PlanInfo newItemInto = new PlanInfo();
            newItemInto = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, newItemInto);
            // A failed deserialization returns null and leaves this plan unchanged.
            if (newItemInto == null) 
            { 
                return (newItemInto); 
            }
            if (Initialize) 
            {
                // With Initialize set, the loaded object is returned as a separate plan and this
                // instance is not modified.
                return (newItemInto);
            }
            //检查方案名称是否相同
            if (newItemInto.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                // The message box is modal and the unapplied object is still returned, so callers
                // cannot use a null result to detect this case.
                return (newItemInto);
            }
            // Applies the loaded settings to this instance, but the method returns the
            // deserialized object rather than this.
            SetConf(newItemInto);
            return (newItemInto);
        }
        /// <summary>
        /// 应用方案到当前方案对象
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // Merges into the existing ExpandInfo through SetInfo instead of replacing the
            // reference, creating one only if missing; a null source leaves the current value
            // untouched.
            if (info.ExpandInfo != null)
            {
                if(this.ExpandInfo==null){
                    this.ExpandInfo = new PlanExpandInfo();
                }
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }
            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;
            this.StartMoney = info.StartMoney;
            this.StatisticsNum = info.StatisticsNum;
            this.WinAddMoney = info.WinAddMoney;
            this.MaxMoney = info.MaxMoney;
            this.DotAdd = info.DotAdd;
            if (this.ListGroup == null) {
                this.ListGroup = new List<PlanGroup>();
            }
            // info.ListGroup must be non-null. Groups are matched by S_GroupName: matches are
            // updated in place and keep their runtime targetBetContent and Winhistory, unmatched
            // groups are added by reference so both plans share them, and groups missing from info
            // are kept.
            foreach (PlanGroup item in info.ListGroup)
            {
                PlanGroup findGroup = this.ListGroup.Find(a => { return (a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName); });
                if (findGroup != null)
                {
                    findGroup.PlanInfo.SetConf(item.PlanInfo);
                    // The index and streak lists are copied, so later edits to the source group do
                    // not leak into this plan.
                    findGroup.SelectIndex = new List<int>(item.SelectIndex);
                    findGroup.ApperList = new List<int>(item.ApperList);
                    findGroup.BetContent.SetConf(item.BetContent,false);
                    findGroup.SmType = item.SmType;
                }
                else
                {
                    this.ListGroup.Add(item);
                }
            }
        }
        /// <summary>
        /// Shows a modal message box and returns an empty string.
        /// </summary>
        public string Help()
        {
            System.Windows.Forms.MessageBox.Show("没有帮助");
            return "";
        }
    }
    /// <summary>
    /// Only the settings are meant to persist; the queue and history properties are XmlIgnore
    /// runtime state that CreateBetContent rebuilds.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        private Struct_PlanGroup clsPlanInfo;
        private Struct_ShuangMianGroup clsSmType;
        private List<int> clsSelectIndex;
        private List<int> clsApperList;
        private Struct_InWinContentCutMode clsBetContent;
        private List<string> targetContent;
        private List<Struct_WinningLogInfo> clasWinhistory;
        /// <summary>
        /// 组名称
        /// </summary>
        public Struct_PlanGroup PlanInfo { get { return clsPlanInfo; } set { clsPlanInfo = value; } }
        /// <summary>
        /// 双面类型
        /// </summary>
        public Struct_ShuangMianGroup SmType { get { return clsSmType; } set { clsSmType = value; } }
        /// <summary>
        /// 名次位置
        /// </summary>
        public List<int> SelectIndex { get { return clsSelectIndex; } set { clsSelectIndex = value; } }
        /// <summary>
        /// 择期连开出现次数
        /// </summary>
        public List<int> ApperList { get { return clsApperList; } set { clsApperList = value; } }
        /// <summary>
        /// 投注内容与中奖监控
        /// </summary>
        public Struct_InWinContentCutMode BetContent { get { return clsBetContent; } set { clsBetContent = value; } }
        /// <summary>
        /// 已中奖监控期的号码
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<string> targetBetContent { get { return targetContent; } set { targetContent = value; } }
        /// <summary>
        /// 上次中奖
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory { get { return clasWinhistory; } set { clasWinhistory = value; } }
        /// <summary>
        /// 投注金额
        /// </summary>
        public double BetMoney = -1;
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to rebuild groups during
        /// deserialization.
        /// </summary>
        public PlanGroup()
        {
        }
    }
}
