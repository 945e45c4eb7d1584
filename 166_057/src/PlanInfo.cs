/*
 * Builds the bet strings for a pk10 plan. For each configured group it counts how many draws in a
 * row, within the current 06:00–05:00 day, put each selected number at the watched positions. It
 * then bets the numbers whose run length matches one of the group's target counts. GetBetData
 * hands the work to a Template_GroupAlone object, which calls back into CreateBetContent. Between
 * calls each group keeps its fetched history, its open bets and the numbers to skip. SetConf and
 * GetConf move settings through XML, and SetConf merges groups by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenForYouyi;
using System.Xml.Serialization;
using System.Windows.Forms;
using OpenForYouyi.StructY;
using Class_tools.Struct;
namespace _057_统计号码指定数量
{
    /// <summary>
    /// 方案介绍 统计指定位置的号码指定次号则投注对应号码 （只考虑一个开奖号码）
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        /// <summary>
        /// Default value of S_Index, kept until SetConf or deserialization replaces it.
        /// </summary>
        string S_Index_ = "224";
        I_UC_control UC_Control_;
        public I_UC_control UC_Control
        {
            get
            {
                // Each read builds a new UC_PlanConf set up for pk10, so every caller gets a fresh
                // control rather than a shared one.
                UC_Control_ = new UC_PlanConf();
                this.UC_Control_.initialize(GameType.pk10);
                return UC_Control_;
            }
        }

        /// <summary>
        /// XmlIgnore keeps this computed list out of the XML. Only pk10 is listed, and a new list
        /// is made on each read, so a caller that changes it changes only its own copy.
        /// </summary>
        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                return new List<GameType>() { GameType.pk10 };
            }
        }
        GameType gameType;
        public GameType S_GameType
        {
            get
            {
                return gameType;
            }
            set
            {
                gameType = value;
            }
        }
        /// <summary>
        /// The GUID, name, plan type and version are constants, so they are marked XmlIgnore and
        /// never read back from XML.
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                return "{B705D410-C7C2-4615-8954-542B5E661055}";
            }
        }
        [XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "统计位置号码指定数量";
            }
        }
        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.BP_同步投注;
            }
        }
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
        [XmlIgnore]
        public string R_Versions
        {
            get
            {
                return "1.1";
            }
        }
        int monitorGameIndex;
        public int S_MonitorGameIndex
        {
            get
            {
                return monitorGameIndex;
            }
            set
            {
                monitorGameIndex = value;
            }
        }
        /// <summary>
        /// CreateBetContent reads ExpandInfo.UserPort when fetching history, so this must be set
        /// before GetBetData runs.
        /// </summary>
        PlanExpandInfo expandInfo;
        public PlanExpandInfo ExpandInfo
        {
            get
            {
                return expandInfo;
            }
            set
            {
                expandInfo = value;
            }
        }

        /// <summary>
        /// Serializes the whole object. The public members not marked XmlIgnore, such as the
        /// settings and ListGroup with each group's selections, form the config that
        /// SetConf(string, bool) reads back.
        /// </summary>
        public string GetConf()
        {
            string conf = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return conf;
        }
        BetPlanMode planMode;
        public OpenForYouyi.BetPlanMode S_PlanMode
        {
            get
            {
                return planMode;
            }
            set
            {
                planMode = value;
            }
        }
        QiQiGunConf qqgConf;
        public OpenForYouyi.QiQiGunConf S_QQGconf
        {
            get
            {
                return qqgConf;
            }
            set
            {
                qqgConf = value;
            }
        }
        double getMoneyEnd;
        public double S_GetMoneyEnd
        {
            get
            {
                return getMoneyEnd;
            }
            set
            {
                getMoneyEnd = value;
            }
        }
        double lostMoneyEnd;
        public double S_LostMoneyEnd
        {
            get
            {
                return lostMoneyEnd;
            }
            set
            {
                lostMoneyEnd = value;
            }
        }
        /// <summary>
        /// ToList builds a new list, so adding or removing entries in the result leaves ListGroup
        /// alone. A null ListGroup gives an empty list instead of null.
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return ListGroup.ToList<IPlanGroup>();
            }
        }
        bool openState;
        public bool S_OpenState
        {
            get
            {
                return openState;
            }
            set
            {
                openState = value;
            }
        }
        bool winningStop;
        [XmlIgnore]
        public bool WinningStop
        {
            get
            {
                return winningStop;
            }
            set
            {
                winningStop = value;
            }
        }
        Dictionary<string, List<Struct_UserBet>> lastBetDataResult;
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get
            {
                return lastBetDataResult;
            }
            set
            {
                lastBetDataResult = value;
            }
        }
        List<PlanGroup> listGroup;
        public List<PlanGroup> ListGroup
        {
            get
            {
                return listGroup;
            }
            set
            {
                listGroup = value;
            }
        }
        /// <summary>
        /// Private, so it stays out of the saved XML, and it is only filled through the lazy Tools
        /// getter below.
        /// </summary>
        GameTools tools;
        GameTools Tools_
        {
            get
            {
                return tools;
            }
            set
            {
                tools = value;
            }
        }
        /// <summary>
        /// Created on first use and reused afterwards for every location and history lookup.
        /// </summary>
        [XmlIgnore]
        public GameTools Tools
        {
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
        /// Passed along when each group's history is fetched in CreateBetContent, and copied by
        /// SetConf(PlanInfo).
        /// </summary>
        int statisticsNumValue;
        public int statisticsNum
        {
            get
            {
                return statisticsNumValue;
            }
            set
            {
                statisticsNumValue = value;
            }
        }
        OpenForYouyi.Template.Template_GroupAlone templatePlan;
        OpenForYouyi.Template.Template_GroupAlone TemplatePlan
        {
            get
            {
                return templatePlan;
            }
            set
            {
                templatePlan = value;
            }
        }
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {

            // The template is built once and wired to CreateBetContent, so later calls reuse the
            // same instance and callback.
            if (TemplatePlan == null)
            {
                TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }
        /// <summary>
        /// Produces one group's bet strings for the current plan item and updates the group's open
        /// bets, skip list and history on the way. Returns null when history can't be fetched.
        /// </summary>
        List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup itemGroup = group as PlanGroup;
            if (itemGroup.BetNumList == null)
            {
                itemGroup.BetNumList = new List<BetNumInfo>();

            }

            //清除上次的号码 避免打破
            if (itemGroup.GiveUpNum == null)
            {
                itemGroup.GiveUpNum = new List<int>();
            }
            // Numbers drawn at this group's bet positions in the current result; these decide
            // which open bets just won.
            List<int> tempNum = Tools.GetLocationWinningNums(planItem.WinningNums, itemGroup.BetLoation);

            // A skipped number becomes eligible again once a new draw puts it at a bet position.
            tempNum.ForEach((a) => itemGroup.GiveUpNum.Remove(a));

            //上次中奖号码特殊处理
            List<BetNumInfo> listfilter = new List<BetNumInfo>();
            // Open bets whose number just came up are dropped and moved to GiveUpNum, and the rest
            // carry over with their money object. With open bets 4 and 7 and a drawn 7, the list
            // keeps 4 and GiveUpNum gains 7.
            foreach (var item in itemGroup.BetNumList)
            {

                if (!tempNum.Contains(item.BetNum))
                {
                    //不包含则保留
                    listfilter.Add(new BetNumInfo()
                    {
                        BetMoney = item.BetMoney,
                        BetNum = item.BetNum
                    });
                }
                else
                {
                    //添加中奖号码到下次号码忽略
                    itemGroup.GiveUpNum.Add(item.BetNum);
                }
            }
            itemGroup.BetNumList = listfilter;

            List<string> BetData = new List<string>();

            //得到本期往期开奖号码对比
            List<Struct_WinningLogInfo> Winhistory = itemGroup.Winhistory;
            // Refreshes the group's cached history through ref. On a false result nothing more is
            // computed and null goes back to the template.
            if (Tools.GetInGameIndexLastWinnLog(S_GameType, this.ExpandInfo.UserPort, planItem, itemGroup.PlanInfo, ref Winhistory, statisticsNum, true, SortOrder.Descending) == false)
            {
                return null;
            }
            itemGroup.Winhistory = Winhistory;


            //每个选定号码的出现次数
            Dictionary<int, int> apperNumCut = new Dictionary<int, int>();
            // Every selected number starts at 0, so each one has an entry even if it never
            // appears.
            foreach (var item in itemGroup.SelectNums)
            {
                apperNumCut.Add(item, 0);
            }
            //计算6点前后数据
            DateTime newDate = Winhistory.First().OpenTime;
            if (newDate.Hour < 6)
            {
                newDate = newDate.AddDays(-1);
            }
            // Start and end are inclusive, and draws between 05:00 and 06:00 fall outside the
            // window.
            ScopeTime timeScrope = new ScopeTime()
            {
                StartTime = Class_tools.Tu_string.TryParseTime(newDate.ToString("yyyy-MM-dd") + " " + "06:00"),
                EndTime = Class_tools.Tu_string.TryParseTime(newDate.AddDays(1).ToString("yyyy-MM-dd") + " " + "05:00")
            };

            // Selected numbers that have already missed once in the walk; their count no longer
            // grows.
            List<int> dotChekNum = new List<int>();
            //遍历查询是否已经存在以计数 存在则不统计， 不存在则计数
            foreach (var item in itemGroup.Winhistory.Where((a) => a.OpenTime >= timeScrope.StartTime && a.OpenTime <= timeScrope.EndTime))
            {
                List<int> tempNum2 = Tools.GetLocationWinningNums(item.GameNum, itemGroup.SelectIndex);
                // Misses are recorded before counting, so a number absent from this draw is
                // already frozen when the counting step below runs.
                itemGroup.SelectNums.ForEach((a) =>
                {
                    if (!tempNum2.Contains(a))
                    {
                        if (!dotChekNum.Contains(a))
                        {
                            dotChekNum.Add(a);
                        }
                    }

                });
                // Only numbers in the count table, which are the selected ones, are counted; other
                // drawn numbers are ignored.
                tempNum2.ForEach((a) =>
                {
                    if (!dotChekNum.Contains(a) && apperNumCut.ContainsKey(a))
                    {
                        apperNumCut[a] = apperNumCut[a] = (apperNumCut[a] + 1);
                    }
                });
            }

            //出现次数符合指定次数的号码加入投注
            foreach (var item in apperNumCut)
            {
                //计数等于指定次数之一
                if (itemGroup.ApperNum.Contains(item.Value))
                {
                    // Each number has at most one open bet, so an already-open bet keeps its
                    // existing money object, and skipped numbers are not reopened. With ApperNum
                    // {2,3} and a count of 2, the number is bet.
                    if (itemGroup.BetNumList.Find((a) => a.BetNum == item.Key) == null
                        && !itemGroup.GiveUpNum.Contains(item.Key))
                    {
                        // A new bet gets its own money object, configured from the group's
                        // BetMoney setting.
                        Struct_InWinContentCutMode cutMode = new Struct_InWinContentCutMode();
                        cutMode.SetConf(itemGroup.PlanInfo.BetMoney, false);

                        itemGroup.BetNumList.Add(new BetNumInfo()
                        {
                            BetNum = item.Key,
                            BetMoney = cutMode
                        });
                    }
                }
            }
            // Makes one string per bet number and bet position: position name, number, "$" and
            // amount, then in braces the bet's 1-based order, shared by all positions of the same
            // number. Number 5 on two positions gives two strings that both end in {1}.
            int indexx = 0;
            foreach (var item in itemGroup.BetNumList)
            {
                indexx++;
                string money = "";
                // Amount taken from this bet's money object for the current game index.
                money = item.BetMoney.GetDisposeLoation(false, planItem.GameIndex);
                foreach (var item2 in itemGroup.BetLoation)
                {
                    string loationStr = GameTools.GetLocationChinese(S_GameType, item2);
                    BetData.Add(loationStr + " " + item.BetNum + "$" + money + "{" + indexx + "}");
                }
            }
            return BetData;
        }



        /// <summary>
        /// Resets the money setting of every group. The returned total stays 0 because nothing is
        /// added to forSum.
        /// </summary>
        public double ResetBetMoney()
        {
            double forSum = 0;
            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }

            return forSum;
        }
        /// <summary>
        /// Deserializes a new PlanInfo. A null result is returned as is, and with Initialize set
        /// the new object is returned without touching this one. A name mismatch shows a message
        /// and skips the merge. Otherwise the settings are merged into this instance, but the
        /// deserialized object is what is returned.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo item = new PlanInfo();
            item = (PlanInfo)(Class_tools.Class_Serialize.XmlDeserialization(confXml, item));
            if (item == null)
            {
                return item;
            }
            if (Initialize)
            {
                return item;
            }
            if (item.R_PlanName != R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return item;
            }
            SetConf(item);
            return item;
        }
        /// <summary>
        /// Copies plan-level settings from info, then merges ExpandInfo through SetInfo instead of
        /// replacing the reference.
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
                    this.ExpandInfo = new PlanExpandInfo();
                }
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }
            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;
            this.statisticsNum = info.statisticsNum;

            //自定义方案  数据
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            // Groups are matched by S_GroupName, so a group keeps its runtime state when only its
            // settings change.
            foreach (var item in info.ListGroup)
            {
                var newItem = ListGroup.Find((a) => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (newItem != null)
                {
                    newItem.PlanInfo.SetConf(item.PlanInfo);
                    // Matched groups get fresh copies of their lists, so later edits to info's
                    // lists don't reach this plan. Their Winhistory, BetNumList and GiveUpNum are
                    // left as they were.
                    newItem.SelectIndex = new List<int>(item.SelectIndex);
                    newItem.SelectNums = new List<int>(item.SelectNums);
                    newItem.BetLoation = new List<int>(item.BetLoation);
                    newItem.ApperNum = new List<int>(item.ApperNum);
                }
                else
                {
                    // An unmatched group is added as the same instance taken from info, not a
                    // copy.
                    ListGroup.Add(item);
                }
            }
        }


        /// <summary>
        /// Shows a message box and returns an empty string.
        /// </summary>
        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }
    }

    /// <summary>
    /// 定义投注分组
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        Struct_PlanGroup planInfo;
        public Struct_PlanGroup PlanInfo
        {
            get
            {
                return planInfo;
            }
            set
            {
                planInfo = value;
            }
        }
        /// <summary>
        /// Positions read from past draws when counting runs in CreateBetContent.
        /// </summary>
        List<int> selectIndex;
        public List<int> SelectIndex
        {
            get
            {
                return selectIndex;
            }
            set
            {
                selectIndex = value;
            }
        }
        /// <summary>
        /// Candidate numbers; only these are counted and can be bet.
        /// </summary>
        List<int> selectNums;
        public List<int> SelectNums
        {
            get
            {
                return selectNums;
            }
            set
            {
                selectNums = value;
            }
        }
        /// <summary>
        /// Positions bets are placed on, and the positions whose draws decide whether an open bet
        /// won.
        /// </summary>
        List<int> betLoation;
        public List<int> BetLoation
        {
            get
            {
                return betLoation;
            }
            set
            {
                betLoation = value;
            }
        }
        /// <summary>
        /// Target run lengths; a selected number is bet when its count equals any of these.
        /// </summary>
        List<int> apperNum;
        public List<int> ApperNum
        {
            get
            {
                return apperNum;
            }
            set
            {
                apperNum = value;
            }
        }
        /// <summary>
        /// Refreshed each round by the history fetch in CreateBetContent.
        /// </summary>
        List<Struct_WinningLogInfo> winhistory;

        /// <summary>
        /// 往期开奖记录
        /// </summary>
        [XmlIgnore()]
        public List<Struct_WinningLogInfo> Winhistory
        {
            get
            {
                return winhistory;
            }
            set
            {
                winhistory = value;
            }
        }
        /// <summary>
        /// Not saved in XML. After a reload it starts as null and CreateBetContent replaces it with
        /// an empty list.
        /// </summary>
        List<BetNumInfo> betNumList;

        /// <summary>
        /// 已经已经投注
        /// </summary>
        [XmlIgnore()]
        public List<BetNumInfo> BetNumList
        {
            get
            {
                return betNumList;
            }
            set
            {
                betNumList = value;
            }
        }
        double lastMoneySumValue;

        /// <summary>
        /// 正在计算的期号的上一期用户剩余总金额
        /// </summary>
        public double lastMoneySum
        {
            get
            {
                return lastMoneySumValue;
            }
            set
            {
                lastMoneySumValue = value;
            }
        }
        /// <summary>
        /// Not marked XmlIgnore, so the skip list is saved with the config. SetConf(PlanInfo)
        /// leaves it unchanged on matched groups.
        /// </summary>
        List<int> giveUpNum;

        /// <summary>
        /// 要忽略忽略的号码 投注中奖号码会计入这个字段 方便下期忽略
        /// </summary>
        public List<int> GiveUpNum
        {
            get
            {
                return giveUpNum;
            }
            set
            {
                giveUpNum = value;
            }
        }
    }

    #region 独立分组投注内容
    /// <summary>
    /// One open bet: the number and the money object that gives its amount for each game index.
    /// </summary>
    public class BetNumInfo
    {
        int betNum;
        public int BetNum
        {
            get
            {
                return betNum;
            }
            set
            {
                betNum = value;
            }
        }
        Struct_InWinContentCutMode betMoney;
        public Struct_InWinContentCutMode BetMoney
        {
            get
            {
                return betMoney;
            }
            set
            {
                betMoney = value;
            }
        }

    }
    #endregion
}
