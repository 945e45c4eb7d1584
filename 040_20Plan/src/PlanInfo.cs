/*
 * Implements a PK10 betting plan that bets one tracked number, per group, on the board positions
 * where that number appeared in recent draws (hot) or did not appear (cold). The host reads and
 * writes the configuration as XML through GetConf and SetConf, and groups are merged by
 * S_GroupName. At bet time GetBetData hands control to a lazily built Template_GroupAlone, which
 * calls back CreateBetContent with a group. That callback refreshes the group's cached history,
 * picks positions, and pages further back when too few draws decide them. It returns strings
 * pairing each position name with the number, or null when that group should not bet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OpenForYouyi;
namespace _20_号码在位置遗漏_Plan
{
    //方案信息类，必须实现IPlanBet接口，插件将调用该类的读取和存储方案配置。
    public class PlanInfo : IPlanBet
    {

        private I_UC_control UC_Control_;
        /// <summary>
        /// 返回控制方案配置的黑窗口容器
        /// </summary>
        public I_UC_control UC_Control
        {
            // Each read builds and initializes a new UC_PlanConf for PK10, so a caller that needs
            // one control should keep the returned instance rather than read the property again.
            get
            {
                this.UC_Control_ = new UC_PlanConf();
                this.UC_Control_.initialize(OpenForYouyi.GameType.PK10);//初始化方案配置界面配置。
                return (UC_PlanConf)this.UC_Control_;
            }
        }
        private string S_Index_;
        /// <summary>
        /// 方案的实例化标识，界面根据这里来区分多方案的实例不同配置。
        /// </summary>
        public string S_Index
        {
            // A null, empty or whitespace-only value reads back as the default label "方案020", so
            // setting a blank label restores the default.
            get
            {
                if (string.IsNullOrWhiteSpace(this.S_Index_))
                {
                    return "方案020";
                }
                return this.S_Index_;
            }
            set
            {
                this.S_Index_ = value;
            }
        }
        /// <summary>
        /// The R_ properties return constants and are marked XmlIgnore, so they stay out of the
        /// configuration XML and come from the code on every load.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        /// <summary>
        /// 方案的GUID，非常重要的一个参数，用于区分不同方案的标识。
        /// </summary>
        public string R_PlanGUID
        {
            get
            {
                return "{57C0A056-D1F0-48AA-BBD9-6CD27159F13D}";
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        /// <summary>
        /// 方案名
        /// </summary>
        public string R_PlanName
        {
            get
            {
                return "号码在位置遗漏";
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        /// <summary>
        /// 方案类型
        /// </summary>
        public OpenForYouyi.BetPlanType R_PlanType
        {
            get
            {
                return OpenForYouyi.BetPlanType.单式投注;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        /// <summary>
        /// 方案版本
        /// </summary>
        public string R_Versions
        {
            get
            {
                return "1.0";
            }
        }
        /// <summary>
        /// 方案投注的彩种
        /// </summary>
        public int S_MonitorGameIndex { get; set; }
        /// <summary>
        /// 方案的扩展信息
        /// </summary>
        public OpenForYouyi.PlanExpandInfo ExpandInfo { get; set; }

        /// <summary>
        /// Serializes this instance through Class_tools; the resulting string is what
        /// SetConf(string, bool) parses back.
        /// </summary>
        public string GetConf()
        {
            string output = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return output;
        }
        /// <summary>
        /// Copies the scalar settings and merges ExpandInfo through SetInfo, creating it first when
        /// this plan has none. ExpandInfo is left unchanged when the source has none. Groups are
        /// matched by S_GroupName: a match is updated in place, an unmatched source group is
        /// appended as the same object, and groups found only here are kept.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            if (info.ExpandInfo != null)
            {
                if (this.ExpandInfo == null)
                {
                    this.ExpandInfo = new OpenForYouyi.PlanExpandInfo();
                }
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }
            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;
            // ListGroup can still be null on a fresh instance, so it is created before groups are
            // merged into it.
            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            foreach (var item in info.ListGroup)
            {
                // Example: this plan holds groups A and B and the source holds B and C; B is
                // updated, C is added, A stays, giving A, B, C.
                PlanGroup find = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (find != null)
                {
                    find.PlanInfo.SetConf(item.PlanInfo);
                    // Only PlanInfo (through its own SetConf) and the three selection fields are
                    // copied onto an existing group.
                    find.SelectIndex = item.SelectIndex;
                    find.BetLotionMode = item.BetLotionMode;
                    find.SelectNums = item.SelectNums;
                }
                else
                {
                    this.ListGroup.Add(item);
                }
            }
        }
        /// <summary>
        /// Parses confXml into a new PlanInfo and returns that parsed object, not this, in every
        /// branch.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo item = new PlanInfo();
            item = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, item);
            // A null result is returned as is, and this plan is left unchanged.
            if (item == null)
            {
                return item;
            }
            // In initialize mode the parsed plan is returned without being merged into this
            // instance.
            if (Initialize)
            {
                return item;
            }
            // A plan with a different name is rejected with a message box, and the parsed object
            // is returned unmerged.
            if (item.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return item;
            }
            this.SetConf(item);
            return item;
        }
        /// <summary>
        /// 方案投注的方式。逐浮，翻倍，固定值
        /// </summary>
        public OpenForYouyi.BetPlanMode S_PlanMode { get; set; }

        /// <summary>
        /// 启启滚配置
        /// </summary>
        public OpenForYouyi.QiQiGunConf S_QQGconf { get; set; }
        /// <summary>
        /// 达到投注输赢总额后方案停止
        /// </summary>
        public double S_GetMoneyEnd { get; set; }
        /// <summary>
        /// 达到投注输输赢总额后方案停止
        /// </summary>
        public double S_LostMoneyEnd { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        /// <summary>
        /// 小组数据
        /// </summary>
        public List<IPlanGroup> R_PlanGroupList
        {
            // Builds a new list of the same group objects on each read and returns an empty list
            // when ListGroup is null. Adding to or removing from the returned list therefore does
            // not change ListGroup.
            get
            {
                if (this.ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }

                return this.ListGroup.ToList<IPlanGroup>();
            }
        }
        /// <summary>
        /// The persisted group list is what GetConf writes out and what SetConf merges into.
        /// </summary>
        public List<PlanGroup> ListGroup { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        private OpenForYouyi.GameTools Tools_;
        /// <summary>
        /// 各种游戏公共方法
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public OpenForYouyi.GameTools Tools
        {
            // GameTools is created on first use and then reused for the life of this instance.
            get
            {
                if (this.Tools_ == null)
                {
                    this.Tools_ = new OpenForYouyi.GameTools();
                }
                return Tools_;
            }
        }
        /// <summary>
        /// 方案余额
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public double MarkMoney { get; set; }

        OpenForYouyi.Template.Template_GroupAlone TemplatePlan { get; set; }
        /// <summary>
        /// 自动投注时调用获取下次投注数据。返回空则本次不投注
        /// </summary>
        /// <param name="planItem">期号数据</param>
        /// <returns>不需要投注返回NULL，投注返回球和下注金额</returns>
        public Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> GetBetData(OpenForYouyi.StructY.Struct_PlanItem planItem)
        {
            // The first call builds the template and wires CreateBetContent as its callback. Later
            // calls reuse it, so the callback is assigned only once.
            if (this.TemplatePlan == null)
            {
                this.TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();
                this.TemplatePlan.OnCreateBetContent = this.CreateBetContent;
            }
            return this.TemplatePlan.GetBetData(planItem, this);
        }
        /// <summary>
        /// 创建下注内容
        /// 由模板投注方案进行回调
        /// </summary>
        /// <param name="planItem">期号信息</param>
        /// <param name="group">小组数据</param>
        /// <returns>返回具体下注内容数据</returns>
        private List<string> CreateBetContent(OpenForYouyi.StructY.Struct_PlanItem planItem, IPlanGroup group)
        {
            // LogIndex fills the "[{0}]" slot of every log message written in this method.
            string LogIndex = "生成投注数据";
            List<string> lis = new List<string>();//下注球的集合
            PlanGroup itemGroup = (PlanGroup)group;
            // historyWin is passed by ref; the tools call is asked for SelectNums * 10 draws in
            // descending order. For example, SelectNums 3 requests 30 draws.
            var historyWin = itemGroup.PlanInfo.HistoryWinLog;
            //加载游戏历史开奖数据
            if (this.Tools.GetInGameIndexLastWinnLog(this.S_GameType,
                ExpandInfo.UserPort, planItem, itemGroup.PlanInfo, ref historyWin, itemGroup.SelectNums * 10, true, System.Windows.Forms.SortOrder.Descending) == true)
            {
                // The refreshed history is stored back only on success. On failure the method
                // returns null, so this group places no bet this time.
                itemGroup.PlanInfo.HistoryWinLog = historyWin;
            }
            else
            {
                return null;
            }
            // Hot mode starts empty and grows with positions where the number appeared. Cold mode
            // starts with every position from GetGameScopeLoation and shrinks as appearances are
            // found.
            List<int> ColdAndHotLoation = new List<int>();
            if (itemGroup.BetLotionMode == BetLoationMode.冷位)//如果是冷位，就默认将全部号码载入，然后自动剔除
            {
                ColdAndHotLoation = OpenForYouyi.GameTools.GetGameScopeLoation(this.S_GameType);
            }
            foreach (var item in itemGroup.PlanInfo.HistoryWinLog)
            {
                OpenForYouyi.StructY.Struct_WinningLogInfo log = item;
                // GameNum lists the draw's numbers by position, so FindIndex gives the zero-based
                // position of the tracked number. A draw without it yields -1 and is logged and
                // skipped.
                int index = log.GameNum.FindIndex(a => a == itemGroup.SelectIndex);
                if (index == -1)
                {
                    Class_tools.Tu_System.log(Class_tools.LogRank.INFO, "[{0}]  注意! 在方案:" + this.S_Index
                           + " 小组:" + itemGroup.PlanInfo.S_GroupName
                           + "中从期号:"
                           + log.GameIndex
                           + "中没有找到号码:"
                           + itemGroup.SelectIndex + "这将导致冷热位失效..", LogIndex);
                    continue;
                }
                else
                {
                    // Positions become 1-based here. For example, the number found at index 3
                    // becomes position 4, which is the form GetLocationChinese later receives.
                    index++;
                    // Hot example: SelectNums 3, with the number found at positions 1, 4, 1 and
                    // then 8 in successive draws. The repeated 1 is not added, so the list becomes
                    // 1, 4, 8, and the scan stops at three.
                    if (itemGroup.BetLotionMode == BetLoationMode.热位)
                    {
                        if (!ColdAndHotLoation.Contains(index))
                        {
                            ColdAndHotLoation.Add(index);
                        }
                        if (ColdAndHotLoation.Count >= itemGroup.SelectNums)
                        {
                            Class_tools.Tu_System.log(Class_tools.LogRank.INFO, "[{0}] 热位已足够.. ", LogIndex);
                            break;
                        }
                    }
                    else if (itemGroup.BetLotionMode == BetLoationMode.冷位)
                    {
                        // Cold example: the scope is positions 1 to 10 and SelectNums is 3. Each
                        // draw removes the position where the number appeared, and removing a
                        // position already gone changes nothing. The scan stops once three or
                        // fewer positions remain.
                        ColdAndHotLoation.Remove(index);
                        if (ColdAndHotLoation.Count <= itemGroup.SelectNums)
                        {
                            Class_tools.Tu_System.log(Class_tools.LogRank.INFO, "[{0}] 冷位已足够.. ", LogIndex);
                            break;
                        }
                    }
                }
            }
            // This block runs only when the cached draws ended before enough positions were
            // decided: too few hot positions, or too many cold ones.
            if (((ColdAndHotLoation.Count < itemGroup.SelectNums && itemGroup.BetLotionMode == BetLoationMode.热位) || (ColdAndHotLoation.Count > itemGroup.SelectNums && itemGroup.BetLotionMode == BetLoationMode.冷位)))
            {
                // Paging works on a copy, so the cached HistoryWinLog itself is not replaced by
                // older pages.
                List<OpenForYouyi.StructY.Struct_WinningLogInfo> pageTWinlog = new List<OpenForYouyi.StructY.Struct_WinningLogInfo>(itemGroup.PlanInfo.HistoryWinLog);

                while ((ColdAndHotLoation.Count < itemGroup.SelectNums && itemGroup.BetLotionMode == BetLoationMode.热位) || (ColdAndHotLoation.Count > itemGroup.SelectNums && itemGroup.BetLotionMode == BetLoationMode.冷位))
                {
                    Class_tools.Tu_System.log(Class_tools.LogRank.INFO, "[{0}] 正在无限循环取  " + itemGroup.BetLotionMode.ToString(), LogIndex);
                    // An empty page ends the search with null, which means no bet rather than a
                    // partial selection.
                    if (pageTWinlog.Count < 1)
                    {
                        Class_tools.Tu_System.log(Class_tools.LogRank.INFO, "[{0}]  注意! 020_号码在位置遗漏 获取开奖历史失败.. ", LogIndex);
                        return null;
                    }
                    // Each fetch asks for SelectNums draws, anchored on the GameIndex and OpenTime
                    // of the current page's first entry. The result replaces the page.
                    pageTWinlog = this.Tools.GetInGameIndexLastWinnLog(this.S_GameType, pageTWinlog.First().GameIndex, pageTWinlog.First().OpenTime, itemGroup.SelectNums);
                    if (pageTWinlog.Count < 1)
                    {
                        Class_tools.Tu_System.log(Class_tools.LogRank.INFO, "[{0}]  注意! 020_号码在位置遗漏 获取开奖历史失败.. ", LogIndex);
                        return null;
                    }
                    // The page is reversed before scanning, and the next fetch is anchored on the
                    // first entry of this reversed list.
                    pageTWinlog.Reverse();
                    // The same rules apply as in the first scan. A break here leaves only this
                    // page; the while condition is then checked again.
                    foreach (var item in pageTWinlog)
                    {
                        OpenForYouyi.StructY.Struct_WinningLogInfo log = item;
                        int index = log.GameNum.FindIndex(a => a == itemGroup.SelectIndex);
                        if (index == -1)
                        {
                            Class_tools.Tu_System.log(Class_tools.LogRank.INFO, "[{0}]  注意! 在方案:" + this.S_Index
                                   + " 小组:" + itemGroup.PlanInfo.S_GroupName
                                   + "中从期号:"
                                   + log.GameIndex
                                   + "中没有找到号码:"
                                   + itemGroup.SelectIndex + "这将导致冷热位失效..", LogIndex);
                            continue;
                        }
                        else
                        {
                            index++;
                            if (itemGroup.BetLotionMode == BetLoationMode.热位)
                            {
                                if (!ColdAndHotLoation.Contains(index))
                                {
                                    ColdAndHotLoation.Add(index);
                                }
                                if (ColdAndHotLoation.Count >= itemGroup.SelectNums)
                                {
                                    Class_tools.Tu_System.log(Class_tools.LogRank.INFO, "[{0}] 热位已足够.. ", LogIndex);
                                    break;
                                }
                            }
                            else if (itemGroup.BetLotionMode == BetLoationMode.冷位)
                            {
                                ColdAndHotLoation.Remove(index);
                                if (ColdAndHotLoation.Count <= itemGroup.SelectNums)
                                {
                                    Class_tools.Tu_System.log(Class_tools.LogRank.INFO, "[{0}] 冷位已足够.. ", LogIndex);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            // Turns each chosen position into "<location name> <number>", keeping at most
            // SelectNums entries. Cold mode can stop with fewer than SelectNums positions, and an
            // empty list differs from null.
            foreach (var item in ColdAndHotLoation)
            {
                var locationName = OpenForYouyi.GameTools.GetLocationChinese(this.S_GameType, item);
                lis.Add(locationName + " " + itemGroup.SelectIndex);
                if (lis.Count >= itemGroup.SelectNums)
                {
                    break;
                }
            }
            return lis;
        }
        /// <summary>
        /// Shows a message box and returns an empty string.
        /// </summary>
        public string Help()
        {
            System.Windows.Forms.MessageBox.Show("没有帮助");
            return "";
        }

        /// <summary>
        /// 方案是否开启
        /// </summary>
        public bool S_OpenState
        {
            get; set;
        }
        /// <summary>
        /// 赢一注即停止
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool WinningStop { get; set; }
        /// <summary>
        /// Runtime bet results are excluded from the XML and are not kept across save and load.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        /// <summary>
        /// 剩下的表记.
        /// </summary>
        public Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> S_lastBetDataResult { get; set; }
        /// <summary>
        /// 盘面有数据的最后一期的期号
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private string O_LastBetDataResultGameIndex { get; set; }

        /// <summary>
        /// Resets every group's BetMoney content. The returned value is always 0, because mark is
        /// never changed.
        /// </summary>
        public double ResetBetMoney()
        {
            double mark = 0;
            foreach (PlanGroup item in this.ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return mark;
        }
        /// <summary>
        /// 本方案支持的彩种
        /// </summary>
        public List<GameType> R_SupportGame
        {
            // Returns a new list holding only PK10 on each read.
            get
            {
                return new List<GameType>() { OpenForYouyi.GameType.PK10 };
            }
        }




        /// <summary>
        /// 游戏玩法
        /// </summary>
        public OpenForYouyi.GameType S_GameType { get; set; }
    }
}
