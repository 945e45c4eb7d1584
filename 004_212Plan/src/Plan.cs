/*
 * Runs a betting plan that keeps betting ("chases") each number found both in the plan item's
 * winning numbers and in the last entry of the group's winning log, with a separate money
 * progression for each chased number. PlanInfo holds the settings, which are written to XML by
 * GetConf and read back by SetConf, and a list of PlanGroup objects. GetBetData hands the work to
 * a Template_GroupAlone and gives it CreateBetContent as its callback. For a group,
 * CreateBetContent refreshes the winning log, removes numbers it no longer chases, adds new
 * matching numbers, and then writes one bet line per chased number and bet location. The log and
 * the chased numbers are stored on each PlanGroup but excluded from XML, so they exist only in
 * memory.
 */
using OpenForYouyi;
using OpenForYouyi.Template;
using OpenForYouyi.StructY;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Class_tools;

namespace _212_相同号码单独期期滚_Plan
{
    /// <summary>
    /// 方案信息(马上生成新的类才!!!)
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        #region “212-相同号码单独期期滚”需要添加的属性和方法!!!!!

        /// <summary>
        /// Default index, replaced by whatever SetConf or XML deserialization assigns through
        /// S_Index.
        /// </summary>
        private string S_Index_ = "方案212";





        /// <summary>
        /// 获取内容
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // 序列化
            string xml = Class_Serialize.XmlSerializeObject(this);
            return xml;
        }
        /// <summary>
        /// 投注方案模式
        /// </summary>
        public BetPlanMode S_PlanMode { get; set; }
        /// <summary>
        /// 起起滚的配置
        /// </summary>
        public QiQiGunConf S_QQGconf { get; set; }


        /// <summary>
        /// 赢盈止盈(0表示没设置)
        /// </summary>
        public double S_GetMoneyEnd { get; set; }

        /// <summary>
        /// 损失止损(0表示没设置)
        /// </summary>
        public double S_LostMoneyEnd { get; set; }

        /// <summary>
        /// Returns a new list on each read, or an empty one when no groups are set. Adding or
        /// removing items in it does not change ListGroup, but the groups in it are the same
        /// objects.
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

        public bool S_OpenState { get; set; }

        /// <summary>
        /// Not saved to XML. When true, CreateBetContent adds no new numbers but still prunes and
        /// bets on the numbers already being chased.
        /// </summary>
        [XmlIgnore]
        public bool WinningStop { get; set; }

        #endregion


        #region IPlanBet Members

        private UC_PlanConf UC_Control_;

        /// <summary>
        /// Each read builds a new control set up for SSC only; the field keeps just the most recent
        /// one.
        /// </summary>
        public I_UC_control UC_Control { get { UC_Control_ = new UC_PlanConf(); UC_Control_.initialize(GameType.SSC); return UC_Control_; } }

        /// <summary>
        /// 支持彩种列表
        /// </summary>
        [XmlIgnore]
        public List<GameType> R_SupportGame { get { return new List<GameType>() { GameType.SSC }; } }


        private GameType gameType_;
        int monitorGameIndex_;
        public GameType S_GameType
        {
            get
            {

                return gameType_;
            }

            set
            {
                gameType_ = value;
            }
        }

        [XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{93C4C40C-BD0F-4105-A867-94F02165A5C2}"; }
        }

        [XmlIgnore]
        public string R_PlanName
        {
            get { return "相同号码单独期期滚"; }
        }

        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.GroupAlone; }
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
            get { return "1.0"; }
        }

        public int S_MonitorGameIndex
        {
            get
            {

                return monitorGameIndex_;
            }
            set
            {
                monitorGameIndex_ = value;
            }
        }

        PlanExpandInfo expandInfo_;
        public PlanExpandInfo ExpandInfo
        {
            get
            {

                return expandInfo_;
            }
            set
            {
                expandInfo_ = value;
            }
        }

       

        #region 组信息


        List<PlanGroup> listGroup_;
        public List<PlanGroup> ListGroup
        {
            get
            {

                return listGroup_;
            }
            set
            {
                listGroup_ = value;
            }
        }




        GameTools tools_;
        GameTools Tools_
        {
            get
            {

                return tools_;
            }
            set
            {
                tools_ = value;
            }
        }

        /// <summary>
        /// Created on first read and reused afterwards.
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



        private Dictionary<string, List<Struct_UserBet>> lastBetDataResult_;
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get
            {

                return lastBetDataResult_;
            }
            set
            {
                lastBetDataResult_ = value;
            }
        }



        #endregion

        #region 核心工作



        Template_GroupAlone templatePlan_;
        Template_GroupAlone TemplatePlan
        {
            get
            {

                return templatePlan_;
            }
            set
            {
                templatePlan_ = value;
            }
        }


        /// <summary>
        /// 工作内容(核心文件)
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns></returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built once, on the first call, and given CreateBetContent as its
            // content callback; later calls reuse it.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = new delegateCreateBetContent(CreateBetContent);
            }
            return TemplatePlan.GetBetData(planItem, this);

        }
        List<string> CreateBetContent(OpenForYouyi.StructY.Struct_PlanItem planItem, IPlanGroup group)
        {
            // The cast requires each group passed in to be a PlanGroup.
            PlanGroup planGp = (PlanGroup)group;
            List<Struct_WinningLogInfo> logList = planGp.Winhistory;
            // If the log lookup fails, null is returned and no content is made for this group. On
            // success, the refreshed list is stored so the next call starts from it.
            if (Tools.GetInGameIndexLastWinnLog(this.S_GameType, this.ExpandInfo.UserPort, planItem, planGp.PlanInfo, ref logList, 2, true, SortOrder.Descending) == false)
            {
                return null;
            }
            else
            {
                planGp.Winhistory = logList;
            }

            List<string> betList = new List<string>();
            // Pruning rebuilds the list. A chased number stays only while its progression has not
            // ended (IsCutEnd false) and its last issued content did not win against
            // planItem.WinningNums. Won or ended numbers are dropped.
            if (planGp.WaitBetList != null && planGp.WaitBetList.Count > 0)
            {
                List<WaitBet> list = new List<WaitBet>();
                foreach (var item in planGp.WaitBetList)
                {
                    if (item.BetMoney.IsCutEnd)
                    {
                        continue;
                    }
                    // LastBetContent holds the lines written for this number in the previous call,
                    // without money or index, so it can be judged against the new winning numbers.
                    List<Struct_UserBet> bettItem = Tools.CreateUserBetStruct(this.S_GameType, planItem, planGp.PlanInfo, 10, item.LastBetContent);
                    if (Tools.JudgeBetIsWinning(new Struct_JudgeBetIsWinItem()
                    {
                        betContent = bettItem,
                        gameType = this.S_GameType,
                        LostWinningNums = planItem.WinningNums,
                        oddsValue = -1,
                        trySyncOrdds = false
                    }).WinnResult == false)
                    {
                        list.Add(item);
                    }
                }
                planGp.WaitBetList = list;
            }
            if (!WinningStop)
            {
                //获得本局的号码  
                List<int> apperNum1 = Tools.GetLocationWinningNums(logList.Last().GameNum, StaticTools.GetGameScopeLoation(S_GameType));
                List<int> targetNums = new List<int>();
                // Keeps the winning numbers that also appear in that entry, in WinningNums order.
                // For example, WinningNums {3,5,8} with log numbers {1,5,8} gives {5,8}.
                planItem.WinningNums.ForEach(a => { if (apperNum1.Contains(a)) { targetNums.Add(a); } });
                if (targetNums.Count > 0)
                {
                    foreach (int item in targetNums)
                    {
                        // A number that is already being chased is not added again. If 5 is
                        // already chased, only 8 is added. This also stops a repeated value in
                        // targetNums from being added twice.
                        if (planGp.WaitBetList != null && planGp.WaitBetList.Find(a => a.BetNum == item) != null)
                        {
                            continue;
                        }
                       
                        // Each new number gets its own progression, copied from the group's money
                        // settings. The group's shared money state is then reset, so the next new
                        // number starts fresh.
                        Struct_InWinContentCutMode bet = new Struct_InWinContentCutMode();
                        bet.SetConf(planGp.PlanInfo.BetMoney, false);
                        planGp.PlanInfo.BetMoney.ResetContent();
                        if (planGp.WaitBetList == null)
                        {
                            planGp.WaitBetList = new List<WaitBet>();
                        }
                        planGp.WaitBetList.Add(new WaitBet() { BetMoney = bet, BetNum = item });
                    }
                }

            }
            if (planGp.WaitBetList != null)
            {
                // Numbers the chased bets from 1 in list order. All locations of one number share
                // the same index.
                int index = 1;
                foreach (WaitBet item in planGp.WaitBetList)
                {

                    // The stake comes from this number's own progression at planItem.GameIndex.
                    string betMoney = item.BetMoney.GetDisposeLoation(false, planItem.GameIndex);

                    item.LastBetContent = new List<string>();
                    planGp.BetLocation.ForEach(a =>
                    {
                        string playName = GameTools.GetLocationChinese(this.S_GameType, a);
                        // For a location named L, number 8, money "2" and index 1, this gives "L
                        // 8$2{1}", and LastBetContent gets "L 8".
                        betList.Add(playName + " " + item.BetNum + "$" + betMoney + "{" + index + "}");
                        item.LastBetContent.Add(playName + " " + item.BetNum);
                    });
                    index++;
                }
            }
            return betList;
        }
        /// <summary>
        /// Resets the money state of every group; the result is always 0.
        /// </summary>
        public double ResetBetMoney()
        {
            double money = 0;
            foreach (PlanGroup gour in ListGroup)
            {
                gour.PlanInfo.BetMoney.ResetContent();
            }
            return money;
        }
        #endregion

        #region Conf




        /// <summary>
        /// 赋值参数(返回状态无所谓吧)
        /// </summary>
        /// <param name="confXml"></param>
        /// <param name="Initialize"></param>
        /// <returns></returns>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // Returns the deserialized object, not this one, or null if deserialization gave null.
            // Its settings are copied into this instance only when Initialize is false and the
            // plan names match.
            PlanInfo plan = new PlanInfo();
            // 反序列化
            plan = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, plan);
            if (plan == null)
            {
                return plan;
            }
            else
            {
                if (Initialize)
                {
                    return plan;
                }
                if (plan.R_PlanName != this.R_PlanName)
                {
                    MessageBox.Show("不可以在不同方案之间保存!");
                    return plan;
                }
                SetConf(plan);
                return plan;
            }
        }

        public void SetConf(PlanInfo info)
        {

            // Settings are copied field by field. S_QQGconf is assigned by reference, so both
            // objects share it.
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is merged through SetInfo and created first if missing. A null incoming
            // ExpandInfo leaves the current one as it is.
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


            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            // Groups are matched by S_GroupName. A match gets the new group settings and a copy of
            // BetLocation, while its in-memory log and chased numbers are kept. An unmatched
            // incoming group is added as the same object. Groups found only in this instance stay.
            foreach (var item in info.ListGroup)
            {
                PlanGroup gp = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (gp != null)
                {
                    gp.PlanInfo.SetConf(item.PlanInfo);
                    gp.BetLocation = new List<int>(item.BetLocation);
                }
                else
                {
                    ListGroup.Add(item);
                }
            }

        }

        public string Help()
        {
            // Shows a message and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }
        #endregion
        #endregion
        
    }
    /// <summary>
    /// One group of the plan. Its settings and bet locations are serialized; the winning log and
    /// chased numbers are XmlIgnore and are rebuilt in memory by CreateBetContent.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {

        Struct_PlanGroup planInfo_;
        public Struct_PlanGroup PlanInfo
        {
            get
            {

                return planInfo_;
            }
            set
            {
                planInfo_ = value;
            }
        }
        /// <summary>
        /// Location codes. Each chased number gets one bet line per entry, named through
        /// GameTools.GetLocationChinese.
        /// </summary>
        List<int> betLocation_;
        public List<int> BetLocation
        {
            get
            {

                return betLocation_;
            }
            set
            {
                betLocation_ = value;
            }
        }

        /// <summary>
        /// Log list passed by ref to GetInGameIndexLastWinnLog and replaced with its result on each
        /// successful call.
        /// </summary>
        List<Struct_WinningLogInfo> winhistory_;
        [XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory
        {
            get
            {

                return winhistory_;
            }
            set
            {
                winhistory_ = value;
            }
        }

        /// <summary>
        /// Null until the first matching number is added. It is replaced by a pruned copy on every
        /// call that finds it non-empty.
        /// </summary>
        List<WaitBet> waitBetList_;
        [XmlIgnore]
        public List<WaitBet> WaitBetList
        {
            get
            {

                return waitBetList_;
            }
            set
            {
                waitBetList_ = value;
            }
        }
    }
    /// <summary>
    /// One chased number, with its own money progression and the content last bet for it. That
    /// content is used to judge whether the number has won.
    /// </summary>
    public class WaitBet
    {

        /// <summary>
        /// Copied from the group's money settings when the number is added, then advanced on its
        /// own.
        /// </summary>
        Struct_InWinContentCutMode betMoney_;
        public Struct_InWinContentCutMode BetMoney
        {
            get
            {

                return betMoney_;
            }
            set
            {
                betMoney_ = value;
            }
        }
        List<string> lastBetContent_;
        public List<string> LastBetContent
        {
            get
            {

                return lastBetContent_;
            }
            set
            {
                lastBetContent_ = value;
            }
        }
        int betNum_;
        public int BetNum
        {
            get
            {

                return betNum_;
            }
            set
            {
                betNum_ = value;
            }
        }
    }

}
