/*
 * Defines a betting plan that reports PK10_Plan as its only supported game. For each configured
 * group, it counts how many of the latest draws in a row share the current draw's big/small or
 * odd/even label at one position. When that run length is listed in the group's ApperList, it bets
 * on the other numbers with the same label. GetBetData lazily builds a Template_GroupAlone and
 * hands it CreateBetContent as a callback, which reloads the group's Winhistory through GameTools.
 * Settings travel as XML: GetConf serializes this object, and SetConf parses XML and merges it
 * into the current instance, matching groups by name.
 */
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace _121_统计双面下号码
{
    /// <summary>
    /// 方案的主信息
    /// </summary>
    public class PlanInfo : IPlanBet
    {

        private I_UC_control UC_Control_;
        /// <summary>
        /// 方案使用的UC界面
        /// </summary> 
        public I_UC_control UC_Control
        {
            get
            {
                // A new UC_PlanConf is created and initialized for PK10_Plan on every read,
                // replacing the stored one, so two reads return two separate controls.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.PK10_Plan);
                return UC_Control_;
            }

        }
        /// <summary>
        /// 可以支持的彩种
        /// </summary>
        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                // Each read builds a fresh list, so a caller's changes to it do not persist.
                return new List<GameType>()
                { 
                    GameType.PK10_Plan 
                };
            }
        }
         
        private GameType gameType;
        /// <summary>
        /// 游戏类型
        /// </summary>
        public GameType S_GameType
        {
            get { return gameType; }
            set { gameType = value; }
        }
        /// <summary>
        /// 获取一个字符串的GUID号
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{AFD4EE29-A0CC-48C4-80A2-FAB2127484B0}"; }
        }
        /// <summary>
        /// 替代名称, 通过名字转换成Guid
        /// </summary>
        [XmlIgnore]
        public string R_PlanName
        {
            get { return "统计双面下号码"; }
        }

        /// <summary>
        /// 方案的类型
        /// </summary>
        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.IN_GameIndex; }
        }

        /// <summary>
        /// Defaults to "121"; a value loaded through SetConf replaces it.
        /// </summary>
        private string S_Index_ = "121";
        /// <summary>
        /// 方案编号
        /// </summary>
        public string S_Index
        {
            get { return S_Index_; }
            set { S_Index_ = value; }
        }
        /// <summary>
        /// 方案的版本号
        /// </summary>
        [XmlIgnore]
        public string R_Versions
        {
            get { return "1.3"; }
        }
        private int monitorGameIndex;
        /// <summary>
        /// 在游戏列表中的索引
        /// </summary>
        public int S_MonitorGameIndex
        {
            get { return monitorGameIndex; }
            set { monitorGameIndex = value; }
        }

        /// <summary>
        /// CreateBetContent reads ExpandInfo.UserPort, so this must be set before bets are
        /// generated.
        /// </summary>
        private PlanExpandInfo expandInfo;
        /// <summary>
        /// 方案的扩张信息
        /// </summary>
        public PlanExpandInfo ExpandInfo
        {
            get { return expandInfo; }
            set { expandInfo = value; }
        }
        /// <summary>
        /// 获取方案的配置信息(通过UC_control就能完成配置信息的输入)
        /// </summary>
        public string GetConf()
        {
            // Properties marked XmlIgnore, including each group's Winhistory and the fixed R_
            // members, are left out of the XML; SetConf(string, bool) reads this text back.
            string data = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return data;
        }
        private BetPlanMode planMode;
        /// <summary>
        /// 方案模式
        /// </summary>
        public BetPlanMode S_PlanMode
        {
            get { return planMode; }
            set { planMode = value; }
        }
        private QiQiGunConf qqgConf;
        /// <summary>
        /// 方案的滚仓设置
        /// </summary>
        public QiQiGunConf S_QQGconf
        {
            get { return qqgConf; }
            set { qqgConf = value; }
        }
        private double getMoneyEnd;
        /// <summary>
        /// 最终获利 >=0 就停止方案
        /// </summary>
        public double S_GetMoneyEnd
        {
            get { return getMoneyEnd; }
            set { getMoneyEnd = value; }
        }
        private double lostMoneyEnd;
        /// <summary>
        /// 最终亏损 >=0 就停止方案
        /// </summary>
        public double S_LostMoneyEnd
        {
            get { return lostMoneyEnd; }
            set { lostMoneyEnd = value; }
        }
        /// <summary>
        /// 方案下属的组
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns an empty list rather than null when no groups exist; otherwise ToList
                // builds a new list, so adding or removing items here does not change ListGroup.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return ListGroup.ToList<IPlanGroup>();
            }
        }
        private bool openState;
        /// <summary>
        /// 开关状态
        /// </summary>
        public bool S_OpenState
        {
            get { return openState; }
            set { openState = value; }
        }

        private bool winningStop = false;
        /// <summary>
        /// 赢利后就停止
        /// </summary>
        [XmlIgnore]
        public bool WinningStop
        {
            get { return winningStop; }
            set { winningStop = value; }
        }
        private Dictionary<string, List<Struct_UserBet>> lastBetDataResult;
        /// <summary>
        ///上一次下注的时候的 下注数据 
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get { return lastBetDataResult; }
            set { lastBetDataResult = value; }
        }
        /// <summary>
        /// 方案自己配置的组
        /// </summary>
        public List<PlanGroup> ListGroup
        {
            get { return listGroup; }
            set { listGroup = value; }
        }
        private List<PlanGroup> listGroup;

        private GameTools tools;
        /// <summary>
        /// 游戏的快捷计算工具
        /// </summary>
        private GameTools Tools_
        {
            get { return tools; }
            set { tools = value; }
        }
        /// <summary>
        /// 游戏的快捷计算工具
        /// </summary>
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first use and kept, so every later read returns the same GameTools.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }
        /// <summary>
        /// Passed to GetInGameIndexLastWinnLog in CreateBetContent when each group's Winhistory is
        /// loaded.
        /// </summary>
        private int statisticsNum;
        /// <summary>
        /// 统计个数
        /// </summary>
        public int StatisticsNum
        {
            get { return statisticsNum; }
            set { statisticsNum = value; }
        }
        /// <summary>
        /// Being a private field, it is not part of the XML that XmlSerializer writes; it lives
        /// only for this object's lifetime.
        /// </summary>
        private Template_GroupAlone TemplatePlan;

        /// <summary>
        /// 获取方案的下次下注数据
        /// </summary>
        /// <param name="planItem">当前方案最新的开奖记录Item</param>
        /// <returns>key为游戏编号， 值为游戏下注数据列表（ 编号,位置,个数,方式,模式,金额 ）</returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built once and reused; its OnCreateBetContent hook is pointed at
            // CreateBetContent so the template can ask this plan for a group's bet list.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }

            Dictionary<string, List<Struct_UserBet>> betData = TemplatePlan.GetBetData(planItem, this);

            return betData;
        }
        /// <summary>
        /// 组的下注方法，该方法中完成方案分析
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="group"></param>
        /// <returns>组的完成后生成的下注清单【 投注格式 位置、方式、玩法 】</returns>
        List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            string LogTitle = "生产数据";
            // The cast requires the group to be a PlanGroup; any other IPlanGroup implementation
            // throws InvalidCastException.
            PlanGroup itemGroup = (PlanGroup)group;
            List<Struct_WinningLogInfo> winlist = itemGroup.Winhistory;
            // The tool refills winlist, passed by ref, using StatisticsNum and ascending order.
            // When it returns false, null is returned and Winhistory is not reassigned.
            if (!Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, itemGroup.PlanInfo, ref winlist, StatisticsNum, true, System.Windows.Forms.SortOrder.Ascending))
            {
                return null;

            }
            itemGroup.Winhistory = winlist;

            List<string> betList = new List<string>();

            int apper = 0;
            // souBall is the big/small or odd/even label of the current draw's number at
            // SelectIndex; every history entry is labelled the same way in the loop below.
            string souBall = GameTools.GetBallShuangMian(S_GameType, itemGroup.SmType, planItem.WinningNums, itemGroup.SelectIndex, false);


            // apper ends as the length of the run of matching labels at the end of Winhistory,
            // because any mismatch resets it to 0. Example: labels 大, 小, 大, 大 against souBall 大
            // give 1, 0, 1, 2, so apper is 2. If the last entry does not match, apper is 0.
            foreach (var item in itemGroup.Winhistory)
            {
                string Guanball = GameTools.GetBallShuangMian(S_GameType, itemGroup.SmType, item.GameNum, itemGroup.SelectIndex, false);
                if (Guanball == souBall)
                {
                    apper++;
                }
                else
                {
                    apper = 0;
                }
            }



            // A bet is built only when the run length is one of the group's ApperList values;
            // otherwise the empty betList is returned.
            if (itemGroup.ApperList.Contains(apper))
            {


                List<int> betNums = new List<int>();
                // SelectIndex is 1-based here, hence the minus one. Reading index Count - 2
                // requires Winhistory to hold at least two entries.
                int num1 = itemGroup.Winhistory[itemGroup.Winhistory.Count - 1].GameNum[itemGroup.SelectIndex - 1];
                int num2 = itemGroup.Winhistory[itemGroup.Winhistory.Count - 2].GameNum[itemGroup.SelectIndex - 1];
                // When the latest two history entries hold the same number at this position,
                // nothing is bet and an empty list is returned.
                if (num1 != num2)
                {
                    StaticTools.GetGameScopeNum(S_GameType).ForEach(a =>
                    {
                        // Skips the two numbers from the latest two history entries, then keeps
                        // only those whose big/small or odd/even attribute equals the newest
                        // draw's attribute.
                        if (a != num1 && a != num2)
                        {
                            string BetBall = "";
                            if (itemGroup.SmType == Struct_ShuangMianGroup.大小)
                            {
                                BetBall = GameTools.GetBallNumDaXiao(S_GameType, a, false, false);
                            }
                            else if (itemGroup.SmType == Struct_ShuangMianGroup.单双)
                            {
                                BetBall = GameTools.GetBallNumDanShuang(a, false);
                            }
                            else
                            {
                                // For any other SmType, the type is logged and BetBall stays an
                                // empty string for the comparison below.
                                Tu_System.log(LogRank.Debug, "[{0}] 不支持类型: " + itemGroup.SmType, LogTitle);
                            }
                            if (souBall == BetBall)
                            {
                                betNums.Add(a);
                            }
                        }
                    });

                    // Each bet string is the position name from GetLocationChinese, one space,
                    // then the number.
                    string loationStr = GameTools.GetLocationChinese(S_GameType, itemGroup.SelectIndex);

                    betNums.ForEach(a => betList.Add(loationStr + " " + a));
                }
            }

            return betList;
        }

        /// <summary>
        /// 赢利或者亏损完成后, 重置倍投数据
        /// </summary>
        /// <returns>目前剩余资金</returns>
        public double ResetBetMoney()
        {
            // RemainMoney is never changed, so after calling ResetContent on each group's BetMoney
            // the method returns 0.
            double RemainMoney = 0; //剩余资金
            foreach (PlanGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return RemainMoney;
        }
        /// <summary>
        /// 设置方案的配置信息
        /// </summary>
        /// <param name="confXml"></param>
        public IPlanBet SetConf(String confXml, bool Initialize)
        {

            PlanInfo info = new PlanInfo();
            // Every branch below returns this parsed object, not the current instance.
            info = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, info);

            if (info == null)
            {
                return info;
            }
            // With Initialize set, the parsed object is returned as is and the current instance is
            // left untouched.
            if (Initialize)
            {
                return info;
            }
            // On a name mismatch, a message box is shown and nothing is copied into the current
            // instance.
            if (info.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }


            // Only this path merges the parsed settings into the current instance.
            SetConf(info);
            return info;
        }
        /// <summary>
        /// 配置参数
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
            // Scalar settings and S_QQGconf are taken over by plain assignment.
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is merged through SetInfo rather than replaced, and only when the source
            // has one, creating the target first if needed. A source without ExpandInfo keeps the
            // current value.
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

            S_QQGconf = info.S_QQGconf;

            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;
            StatisticsNum = info.StatisticsNum;

            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            // Groups are matched by S_GroupName, with Find taking the first match. A matched group
            // keeps its own object and Winhistory, but takes the source's PlanInfo settings,
            // SelectIndex, SmType and a copy of ApperList. An unmatched source group is added as
            // the same object. Groups that exist only in the current list stay.
            foreach (PlanGroup item in info.ListGroup)
            {
                PlanGroup a = ListGroup.Find(a1 => a1.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (a != null)
                {
                    a.PlanInfo.SetConf(item.PlanInfo);
                    a.SelectIndex = item.SelectIndex;
                    a.ApperList = new List<int>(item.ApperList);
                    a.SmType = item.SmType;
                }
                else
                {
                    ListGroup.Add(item);
                }



            }

        }
        /// <summary>
        /// 方案的解析【方案原理】
        /// </summary>
        /// <returns></returns>
        public String Help()
        {
            // Shows a message box and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }
    }
    /// <summary>
    /// 方案组
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        private Struct_PlanGroup planInfo;
        /// <summary>
        /// 方案组信息
        /// </summary>
        public Struct_PlanGroup PlanInfo
        {
            get { return planInfo; }
            set { planInfo = value; }
        }

        /// <summary>
        /// Chooses whether CreateBetContent labels numbers by big/small or by odd/even;
        /// CreateBetContent logs any other value.
        /// </summary>
        private Struct_ShuangMianGroup smType;
        /// <summary>
        /// 双面类型
        /// </summary>
        public Struct_ShuangMianGroup SmType
        {
            get { return smType; }
            set { smType = value; }
        }
        /// <summary>
        /// 1-based position: CreateBetContent reads GameNum[SelectIndex - 1] and passes the value
        /// to the GameTools label and location helpers.
        /// </summary>
        private int selectIndex;
        /// <summary>
        /// 标记位置
        /// </summary>
        public int SelectIndex
        {
            get { return selectIndex; }
            set { selectIndex = value; }
        }
        /// <summary>
        /// Run lengths of matching labels that trigger a bet in CreateBetContent. SetConf copies it
        /// into a new list instead of sharing the source's list.
        /// </summary>
        private List<int> apperList;
        /// <summary>
        /// 开始下注的条件
        /// </summary>
        public List<int> ApperList
        {
            get { return apperList; }
            set { apperList = value; }
        }
        /// <summary>
        /// Replaced by CreateBetContent with the list loaded by GetInGameIndexLastWinnLog.
        /// XmlIgnore keeps it out of the saved XML, and SetConf leaves it in place on matched
        /// groups.
        /// </summary>
        private List<Struct_WinningLogInfo> winhistory;
        /// <summary>
        /// 先记数据
        /// </summary>
        [XmlIgnore]
        public List<OpenForYouyi.StructY.Struct_WinningLogInfo> Winhistory
        {
            get { return winhistory; }
            set { winhistory = value; }
        }
    }
}
