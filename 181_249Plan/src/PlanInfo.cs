/*
 * Implements plan 249 for GameType.PK10: each group watches one ball position, and when the number
 * there has repeated for a configured run length it queues bets on that number across a sequence
 * of positions. GetBetData passes CreateBetContent to a Template_GroupAlone as its content
 * callback. CreateBetContent fetches recent draws, judges and prunes the group's queued WaitBets,
 * may queue a new one, then emits bet strings for every queued entry. The queue and each entry's
 * LastBetContent carry state between draws, so judging must run before the strings are rebuilt.
 * SetConf parses XML and merges it into this instance by group name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System.Xml.Serialization;
using System.Windows.Forms;
using Class_tools;

namespace _249_重复号码位置切换_Plan
{
    public class PlanInfo : IPlanBet
    {
        #region 方案基础信息
        private string S_Index_ = "方案249";

        private I_UC_control UC_Control_;
        public I_UC_control UC_Control
        {
            get
            {
                // A new control is built and initialized on every read, so two reads never return
                // the same instance.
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
                return new List<GameType> { GameType.PK10 };
            }
        }

        private GameType S_GameType_;
        public GameType S_GameType
        {
            get
            {
                return S_GameType_;
            }
            set
            {
                S_GameType_ = value;
            }
        }

        [XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                return "{E91EFDF3-B02D-42E7-82BD-1E5445ED4D74}";
            }
        }

        [XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "重复号码位置切换";
            }
        }

        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.PlanofGroup;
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
        #endregion

        #region 方案公共属性

        private int S_MonitorBallIndex_;
        public int S_MonitorGameIndex
        {
            get
            {
                return S_MonitorBallIndex_;
            }
            set
            {
                S_MonitorBallIndex_ = value;
            }
        }

        private PlanExpandInfo ExpandInfo_;
        public PlanExpandInfo ExpandInfo
        {
            get
            {
                return ExpandInfo_;
            }
            set
            {
                ExpandInfo_ = value;
            }
        }


        public string GetConf()
        {
            // Serializes the whole object, including ListGroup; SetConf(string, bool) reads this
            // format back.
            string cc = Class_Serialize.XmlSerializeObject(this);
            return cc;
        }

        private BetPlanMode S_PlanMode_;
        public BetPlanMode S_PlanMode
        {
            get
            {
                return S_PlanMode_;
            }
            set
            {
                S_PlanMode_ = value;
            }
        }

        private QiQiGunConf S_QQGconf_;
        public QiQiGunConf S_QQGconf
        {
            get
            {
                return S_QQGconf_;
            }
            set
            {
                S_QQGconf_ = value;
            }
        }

        private double S_GetMoneyEnd_;
        public double S_GetMoneyEnd
        {
            get
            {
                return S_GetMoneyEnd_;
            }
            set
            {
                S_GetMoneyEnd_ = value;
            }
        }

        private double S_LostMoneyEnd_;
        public double S_LostMoneyEnd
        {
            get
            {
                return S_LostMoneyEnd_;
            }
            set
            {
                S_LostMoneyEnd_ = value;
            }
        }

        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns a new list on each read, so adding to it does not change ListGroup.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                else
                    return ListGroup.ToList<IPlanGroup>();
            }
        }

        private bool S_OpenState_;
        public bool S_OpenState
        {
            get
            {
                return S_OpenState_;
            }
            set
            {
                S_OpenState_ = value;
            }
        }

        private bool WinningStop_;
        [XmlIgnore]
        public bool WinningStop
        {
            get
            {
                return WinningStop_;
            }
            set
            {
                WinningStop_ = value;
            }
        }

        private Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult_;
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get
            {
                return S_lastBetDataResult_;
            }
            set
            {
                S_lastBetDataResult_ = value;
            }
        }

        #endregion


        #region 方案私有属性
        /// <summary>
        /// 投注组集合
        /// </summary>
        public List<PlanGroup> ListGroup { get; set; }

        /// <summary>
        /// 方案帮助执行
        /// </summary>
        private GameTools Tools_;

        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first use; later reads return the same helper.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;

            }
        }
        #endregion

        #region 方法的实现
        /// <summary>
        /// 计划模板
        /// </summary>
        private Template_GroupAlone TemplatePlan;

        /// <summary>
        /// 方案获取投注数据
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns></returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created once and given CreateBetContent as its content callback.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = new delegateCreateBetContent(this.CreateBetContent);
            }
            // Mode is forced to Normal on every call, overriding any value loaded by SetConf.
            S_PlanMode = BetPlanMode.Normal;
            return TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// 创建投注内容
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            List<string> betList = new List<string>();
          
            // The cast requires every group handed in to be a PlanGroup, which ListGroup holds.
            PlanGroup groupItem = (PlanGroup)group;

            List<Struct_WinningLogInfo> winHistory = groupItem.Winhistory;

            // Requests history with ApperNums.Sum() + 1 as its count, e.g. 6 for {2,3}; on failure
            // the method returns null rather than an empty list, so nothing is judged or emitted
            // this draw.
            if (!(Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, groupItem.PlanInfo, ref winHistory, groupItem.ApperNums.Sum() + 1, true, SortOrder.Descending)))
            {
                return null;
            }
            groupItem.Winhistory = winHistory;
            bool win = true;

            #region 处理等待投注的期数
            // Judges each queued bet against this draw: a win removes it, a loss keeps it for
            // another draw, and a loss whose money sequence has IsCutEnd set records the cut in
            // MoneyCutEndList and removes it.
            if (groupItem.WaitBetList != null)
            {
                if (groupItem.WaitBetList.Count > 0)
                {
                    List<WaitBet> listbet = new List<WaitBet>();

                    foreach (WaitBet waitBet in groupItem.WaitBetList)
                    {
                        List<Struct_UserBet> lastBet = new List<Struct_UserBet>();


                        // Rebuilds bets from last draw's LastBetContent strings so they can be
                        // judged against this draw's WinningNums.
                        lastBet = Tools.CreateUserBetStruct(S_GameType, planItem, groupItem.PlanInfo, 10, waitBet.LastBetContent);

                        win = Tools.JudgeBetIsWinning(new Struct_JudgeBetIsWinItem()
                        {
                            betContent = lastBet,
                            gameType = S_GameType,
                            LostWinningNums = planItem.WinningNums,
                            oddsValue = -1,
                            trySyncOrdds = false
                        }).WinnResult;


                        waitBet.LastWin = win;


                        if (waitBet.BetMoney.IsCutEnd)
                        {
                            if (!win)
                            {

                                // Only the first loss for a given CutStartGameIndex is recorded,
                                // keyed to the current game index; later ones for that key are
                                // skipped.
                                if (!groupItem.PlanInfo.MoneyCutEndList.ContainsKey(waitBet.BetMoney.CutStartGameIndex))
                                {
                                    groupItem.PlanInfo.MoneyCutEndList.Add(waitBet.BetMoney.CutStartGameIndex, planItem.GameIndex);
                                }

                            }
                        }
                        else
                        {
                            if (!win)
                            {

                                listbet.Add(waitBet);
                            }
                        }
                    }
                    // Replacing the list drops every entry not kept above.
                    groupItem.WaitBetList = listbet;
                }
            }

            #endregion

            // The queue may still be null here on the first call, and the steps below add to and
            // loop over it.
            if (groupItem.WaitBetList == null)
            {
                groupItem.WaitBetList = new List<WaitBet>();
            }

            // While WinningStop is set no new entry is queued, but existing entries are still
            // judged and emitted.
            if (!WinningStop)
            {
                // n is this draw's number at the watched position.
                int n = planItem.WinningNums[groupItem.SelectIndex - 1];

                // Skips queuing when the last history entry already holds n there, so a run
                // filling the whole fetched history is never counted.
                if (groupItem.Winhistory.Last().GameNum[groupItem.SelectIndex - 1] != n)
                {
                    int APPNUM = 0;
                    // Counts consecutive entries from the start of the history that hold n at the
                    // watched position, stopping at the first other number; entries reading
                    // 7,7,7,4 give APPNUM 3.
                    foreach (Struct_WinningLogInfo where in groupItem.Winhistory)
                    {
                        if (where.GameNum[groupItem.SelectIndex - 1] == n)
                        {
                            APPNUM = APPNUM + 1;
                        }
                        else
                        {
                            break;
                        }

                    }



                    // With ApperNums {2,3}, APPNUM 3 queues a bet and APPNUM 1 does not.
                    if (groupItem.ApperNums.Contains(APPNUM))
                    {
                        // The group's money and location settings are copied into the new entry
                        // and the group's own are reset, so each queued bet runs its own sequence
                        // and the next one starts fresh.
                        Struct_InWinContentCutMode BetMoney = new Struct_InWinContentCutMode();
                        BetMoney.SetConf(groupItem.PlanInfo.BetMoney, false);
                        groupItem.PlanInfo.BetMoney.ResetContent();
                        Struct_InWinContentCutMode BetLocation = new Struct_InWinContentCutMode();
                        BetLocation.SetConf(groupItem.BetLocation, false);
                        groupItem.BetLocation.ResetContent();

                        groupItem.WaitBetList.Add(new WaitBet()
                        {
                            BetMoney = BetMoney,
                            BetLoation = BetLocation,
                            BetNum = n
                        });
                    }
                }
            }



            #region 订投新投注期数

            // index numbers queued entries from 1 in list order and appears in braces in each bet
            // string.
            int index = 1;
            if (groupItem.WaitBetList != null)
            {
                foreach (WaitBet item in groupItem.WaitBetList)
                {

                    item.LastBetContent = new List<string>();
                    bool winn = true;

                    // The money step is taken with false, while the locations below advance using
                    // LastWin.
                    string betMoney = item.BetMoney.GetDisposeLoation(false, planItem.GameIndex);
                    int indexCut = item.BetMoney.GetCutIndex;

                    // Each position produced from the '-' separated string yields one bet on
                    // BetNum.
                    Tu_string.ObjectToListInt(item.BetLoation.GetDisposeLoation(item.LastWin, planItem.GameIndex), "-").ForEach(a =>
                    {
                        string loat = GameTools.GetLocationChinese(S_GameType, a);
                        // Format: location name, space, number, then $money, {entry index} and
                        // [cut index]; all entries add to one shared list.
                        betList.Add(loat + " " + item.BetNum + "$" + betMoney + "{" + index + "}[" + indexCut + ']');
                        // Only location and number are kept, which is what the next draw judges.
                        item.LastBetContent.Add(loat + " " + item.BetNum);

                    });
                    index++;



                }
            }

            #endregion
            return betList;
        }

        /// <summary>
        /// 重置投注金额
        /// </summary>
        /// <returns></returns>
        public double ResetBetMoney()
        {
            // Resets every group's money sequence and always returns 0.
            double dbgetmoneyend = 0;
            foreach (PlanGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return dbgetmoneyend;
        }

        /// <summary>
        /// 设置配置
        /// </summary>
        /// <param name="confXml"></param>
        /// <param name="Initialize"></param>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo planInfo = new PlanInfo();
            // Parses into a fresh object; this instance changes only through the SetConf(PlanInfo)
            // call below.
            planInfo = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, planInfo);


            // A null result is returned as is, so callers must check it.
            if (planInfo == null)
            {
                return planInfo;
            }


            // With Initialize set the parsed object is returned without being merged into this
            // instance.
            if (Initialize)
            {
                return planInfo;
            }

            if (planInfo.R_PlanName != R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return planInfo;
            }
            // Merges into this instance, yet the value returned is the parsed object, not this.
            SetConf(planInfo);

            return planInfo;

        }
        public void SetConf(PlanInfo info)
        {
            // Scalar settings are overwritten outright; ExpandInfo is merged through SetInfo only
            // when the source has one, creating the target if needed.
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;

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

            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            // Groups are matched by S_GroupName: a match is updated in place, keeping its
            // Winhistory and WaitBetList, and an unmatched group is added as the parsed object
            // itself; groups absent from info stay.
            foreach (PlanGroup item in info.ListGroup)
            {
                PlanGroup group = ListGroup.Find(a => { return a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName; });

                if (group != null)
                {
                    group.PlanInfo.SetConf(item.PlanInfo);
                    group.SelectIndex = item.SelectIndex;
                    // A new list is made so the two groups never share one ApperNums list.
                    group.ApperNums = new List<int>(item.ApperNums);
                    group.BetLocation.SetConf(item.BetLocation, false);
                }
                else
                {
                    ListGroup.Add(item);
                }
            }
        }
        #endregion

        #region 帮助方法
        public string Help()
        {
            // Shows a message box and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }

        #endregion
    }
}
