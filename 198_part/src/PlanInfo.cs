/*
 * Runs a betting plan that checks, for each group, where its watched number fell in the last two
 * draws, and bets the configured numbers on the configured positions when both positions match.
 * GetBetData passes groups to a lazily created template that calls back CreateBetContent. In Order
 * mode the content is built at once; in Bet mode matches are queued and turned into content
 * through the group's AloneBet callbacks. getMoney then sizes each entry from startMoney and the
 * group's carried lastMoney, and the configuration round-trips through XML via GetConf and
 * SetConf, which merges groups by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Class_tools.structSpace;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using Class_tools;
using System.Linq;
namespace 重复号码开某投某
{
    public class PlanInfo : IPlanBet
    {
        string S_Index_ = "方案633_A";

        private I_UC_control UC_Control_;
        public I_UC_control UC_Control
        {
            get
            {
                // Each read builds and initialises a new control, so callers always get a fresh
                // instance and the backing field is overwritten.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.xyft);
                //也可以自己创建显示配置的控件
                return UC_Control_;
            }
        }

        /// <summary>
        /// 支持的游戏（包含编号）
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public System.Collections.Generic.List<OpenForYouyi.GameType> R_SupportGame
        {
            get { return new List<GameType>() { GameType.pk10 }; }
        }

        /// <summary>
        /// 投注游戏
        /// </summary>
        public GameType S_GameType { get; set; }

        /// <summary>
        /// 方案插件编号
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{0510C9AD-7BB8-4F8C-81B3-9BA6468BB096}"; }
        }

        /// <summary>
        /// 方案名称，显示在投注计划边框最上面
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanName
        {
            get { return "重复号码开某投某"; }
        }

        /// <summary>
        /// 方案类型
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.MustBet; }
        }

        /// <summary>
        /// 方案序号（显示在投注方案三个字前面）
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
            get { return "1.0"; }
        }

        /// <summary>
        /// 监控的游戏索引
        /// </summary>
        public int S_MonitorGameIndex { get; set; }

        /// <summary>
        /// 关联的扩展信息
        /// </summary>
        public PlanExpandInfo ExpandInfo { get; set; }

        /// <summary>
        /// 获取投注配置
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // Serializes the whole plan; members marked XmlIgnore are left out, and
            // SetConf(string, bool) reads this text back.
            string result = Class_Serialize.XmlSerializeObject(this);
            return result;
        }

        /// <summary>
        /// 投注模式
        /// </summary>
        public OpenForYouyi.BetPlanMode S_PlanMode { get; set; }

        /// <summary>
        /// 七七过配置
        /// </summary>
        public OpenForYouyi.QiQiGunConf S_QQGconf { get; set; }
        /// <summary>
        /// 方案当日赢利上限
        /// </summary>
        public double S_GetMoneyEnd { get; set; }
        /// <summary>
        /// 方案当日亏损上限
        /// </summary>
        public double S_LostMoneyEnd { get; set; }

        /// <summary>
        /// 获取方案关联的组
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Gives an empty list rather than null when no groups are loaded; otherwise a new
                // list, so changing the result does not change ListGroup.
                if (this.ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                else
                    return this.ListGroup.ToList<IPlanGroup>();
            }
        }
        /// <summary>
        /// 保存方案的状态
        /// </summary>
        public bool S_OpenState { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool WinningStop { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        //保存最后一次的投注内容
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

        //保存组信息
        public List<PlanGroup> ListGroup { get; set; }

        //方案使用的工具
        GameTools Tools_ { get; set; }
        /// <summary>
        /// 方案使用的工具
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first use and reused afterwards.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }
        /// <summary>
        /// 是否递增
        /// </summary>
        public bool WinAdd { get; set; }
        private Template_GroupAlone TemplatePlan { get; set; }



        //以下是自定义方案属性

        public double startMoney { get; set; }

        /// <summary>
        /// Kept apart from S_PlanMode: CreateBetContent only ever sets it to Bet, so the mode
        /// survives the reset of S_PlanMode to Order that happens on every call.
        /// </summary>
        public BetPlanMode planMode = BetPlanMode.Order;
        public int winNperiod { get; set; }

        public List<string> stopTime { get; set; }
        public bool isInsert = false;

        /// <summary>
        /// 获取投注数据
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns></returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            if (TemplatePlan == null)
            {
                // Built once and wired to CreateBetContent, which the template calls back for the
                // groups it handles.
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = this.CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            //一次一个组调用
            PlanGroup itemGroup = (PlanGroup)group;

            //投注内容
            List<string> betList = new List<string>();


            // A Bet setting is latched into planMode before S_PlanMode is forced back to Order, so
            // after the first call the chosen mode lives only in planMode.
            if (this.S_PlanMode == BetPlanMode.Bet)
            {
                planMode = BetPlanMode.Bet;
            }
            this.S_PlanMode = BetPlanMode.Order;

            // Refreshes the group's history with the count 2 and descending order, so index 0 is
            // read as the newer draw and index 1 as the one before; both indexes are read below.
            List<OpenForYouyi.StructY.Struct_WinningLogInfo> PlanHistoryWinLog = itemGroup.PlanInfo.HistoryWinLog;
            //获取历史中奖记录
            if (!this.Tools.GetInGameIndexLastWinnLog(this.S_GameType, this.ExpandInfo.UserPort, planItem,
                itemGroup.PlanInfo, ref PlanHistoryWinLog, 2, true, SortOrder.Descending))
            {
                // Logs the failure and returns null instead of a list, so no content is built for
                // this group.
                Tu_System.log(Class_tools.LogRank.Error, "取期号" + planItem.GameIndex + "前的五十期失败！");
                return null;
            }
            itemGroup.PlanInfo.HistoryWinLog = PlanHistoryWinLog;

            if (planMode==BetPlanMode.Order)
            {
                // IndexOf gives -1 when repeatNum is absent, so adding 1 yields 1-based positions
                // and 0 for absent. Example: repeatNum 7 at index 2 in both draws gives 3 and 3,
                // so rules with openLocation 3 and openState true fire. If the number is absent
                // from both draws, both values are 0 and count as equal.
                int predictLocation = itemGroup.PlanInfo.HistoryWinLog[0].GameNum.IndexOf(itemGroup.repeatNum)+1;
                int openLocation = itemGroup.PlanInfo.HistoryWinLog[1].GameNum.IndexOf(itemGroup.repeatNum)+1;
                if (predictLocation==openLocation)
                {
                    foreach (var item in itemGroup.opNumBetNum)
                    {
                        if (item.openLocation==openLocation&&item.openState==true)
                        {
                            foreach (var loca in item.betLocation)
                            {
                                String locationStr = GameTools.GetLocationChinese(S_GameType, loca);
                                // Each target position yields one entry per bet number;
                                // betLocation [1,2] and betNum [5,8] give four entries, each the
                                // position's name, a space and the number.
                                itemGroup.betNum.ForEach(a => betList.Add(locationStr + " " + a));
                            }
                        }
                    }
                }
                // Order mode ends here; the list is empty when the two positions differ or no rule
                // matches.
                return betList;
            }

            if (planMode == BetPlanMode.Bet)
            {
                // The callbacks are attached once per group and reused. They read itemGroup at
                // call time, so repeatNum, betNum and opNumBetNum replaced later by SetConf are
                // picked up.
                if (itemGroup.Alone==null)
                {
                    itemGroup.Alone = new AloneBet();
                    #region
                    //创建的时机
                    itemGroup.Alone.OnNeedWaitBet = (p) =>
                    {
                        // Same positional test as Order mode, but each matching rule queues a wait
                        // entry carrying a copy of the group's BetMoney and the rule's target
                        // positions instead of building content.
                        int predictLocation = itemGroup.PlanInfo.HistoryWinLog[0].GameNum.IndexOf(itemGroup.repeatNum) + 1;
                        int openLocation = itemGroup.PlanInfo.HistoryWinLog[1].GameNum.IndexOf(itemGroup.repeatNum) + 1;
                        if (predictLocation == openLocation)
                        {
                            foreach (var item in itemGroup.opNumBetNum)
                            {
                                if (item.openLocation == openLocation && item.openState == true)
                                {
                                    Dictionary<String, Object> parm = new Dictionary<string, object>();
                                    parm.Add("betLoca", item.betLocation);
                                    // With noAdd true an entry is queued only while the queue is
                                    // empty; with noAdd false every matching rule queues one, so
                                    // entries can build up.
                                    if ((itemGroup.Alone.WaitBetList.Count == 0 && itemGroup.noAdd == true) || (itemGroup.noAdd == false))
                                        itemGroup.Alone.WaitBetList.Add(new AloneBetWaitBet
                                        {
                                            BetMoney = itemGroup.PlanInfo.BetMoney.CopyThisInfo(true),
                                            Parm = parm
                                        });
                                }
                            }
                        }
                    };

                    //自己创建投注内容
                    itemGroup.Alone.OnNeedCreate = (a, p) =>
                    {
                        List<String> res = new List<string>();
                        // Parm is the dictionary built in OnNeedWaitBet, whose betLoca entry holds
                        // the matching rule's target positions.
                        List<int> betLoca = ((Dictionary<String, Object>)a.Parm)["betLoca"] as List<int>;

                        foreach (var item in betLoca)
                        {
                            String locationStr = GameTools.GetLocationChinese(S_GameType, item);
                            itemGroup.betNum.ForEach(b => res.Add(locationStr + " " + b));
                        }
                        return res;
                    };
                    #endregion
                }
                //返回投注内容
                betList = itemGroup.Alone.StartBet(this.S_GameType, this, itemGroup, planItem);
                return betList;
            }

            // Reached only when planMode is neither Order nor Bet, returning the empty list.
            return betList;
        }




        /// <summary>
        /// 获取总投注金额
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns></returns>
        public double getMoney(Struct_PlanItem planItem, IPlanGroup group)
        {

            PlanGroup groupTemp = (PlanGroup)group;
            // No bet entries means a stake of 0, which also keeps the divisions below from
            // dividing by zero.
            if (groupTemp.LastBetContent.Count == 0)
                return 0;

            double result = 0;
            double basemoney = Tu_string.TryParseDouble(Tu_string.GetLeft_k(groupTemp.PlanInfo.BetMoney.CutContent[0], "="), false);
            // Resets to startMoney on the group's first bet, when the carried total would be zero
            // or negative, or when WinnNumSum is 0; otherwise the total grows by MarkMoneySum.
            // Either way it is split evenly across entries: startMoney 10 with 4 entries gives 2.5
            // each and lastMoney 10, then MarkMoneySum 5 gives (5+10)/4 = 3.75 each and lastMoney
            // 15.
            if (groupTemp.betCount == 1 || planItem.WinningReport.MarkMoneySum + groupTemp.lastMoney <= 0 || planItem.WinningReport.WinnNumSum == 0)
            {
                result = this.startMoney / groupTemp.LastBetContent.Count;
                groupTemp.lastMoney = this.startMoney;
                groupTemp.betCount += 1;
                return result;
            }
            else
            {
                result = (planItem.WinningReport.MarkMoneySum + groupTemp.lastMoney) / groupTemp.LastBetContent.Count;
                groupTemp.lastMoney = planItem.WinningReport.MarkMoneySum + groupTemp.lastMoney;
                groupTemp.betCount += 1;
                return result;

            }

        }
        /// <summary>
        /// 重置方案下的组
        /// </summary>
        /// <returns></returns>
        public double ResetBetMoney()
        {
            // Resets every group's BetMoney and always returns 0; ListGroup must not be null here.
            double result = 0;
            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return result;
        }
        /// <summary>
        /// 设置方案配置
        /// </summary>
        /// <param name="confXml"></param>
        /// <param name="Initialize">是否初始化(只会加载关联信息，不添加方案内容)</param>
        /// <returns></returns>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo result = new PlanInfo();
            // Parses into a fresh PlanInfo; a null result is handed back as is.
            result = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, result);
            if (result == null)
                return result;
            // Initialize returns the parsed plan without changing this instance.
            if (Initialize)
            {
                //初始化只加载关联信息
                return result;
            }
            else
            {
                // When the names differ, a message is shown and the parsed plan is returned
                // without being merged.
                if (result.R_PlanName != this.R_PlanName)
                {
                    MessageBox.Show("不可以在不同方案之间保存!");
                    return result;
                }
                // Merges the parsed values into this instance, and the parsed object is still
                // returned.
                SetConf(result);
                return result;
            }
        }
        /// <summary>
        /// 设置方案配置
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
            // planMode is not copied, so a Bet mode already latched stays on this instance;
            // stopTime is shared by reference, not copied.
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;

            // ExpandInfo is merged through SetInfo rather than replaced, and stays unchanged when
            // the source has none.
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
            this.WinAdd = info.WinAdd;
            this.startMoney = info.startMoney;
            this.winNperiod = info.winNperiod;
            this.isInsert = info.isInsert;
            this.stopTime = info.stopTime;
            //组
            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            // Groups are matched by S_GroupName: a match gets the new settings but keeps its
            // runtime state (Alone, lastMoney, betCount, LastBetContent), and an unknown name adds
            // the incoming object itself. Groups absent from info are kept, later duplicates in
            // info update the one added first, and info.ListGroup must not be null.
            foreach (var item in info.ListGroup)
            {
                PlanGroup finds = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (finds != null)
                {
                    finds.PlanInfo.SetConf(item.PlanInfo);
                    finds.repeatNum = item.repeatNum;
                    finds.betNum = item.betNum;
                    finds.opNumBetNum = item.opNumBetNum;
                    finds.noAdd = item.noAdd;
                }
                else
                {
                    this.ListGroup.Add(item);
                }
            }

        }

        /// <summary>
        /// 显示帮助
        /// </summary>
        /// <returns></returns>
        public String Help()
        {
            // Shows a fixed message and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }
    }
}
