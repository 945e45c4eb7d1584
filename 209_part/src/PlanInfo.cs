/*
 * Runs a betting plan for the pk10_xyft168 game that watches one position per group. When every
 * recent draw at that position fell inside the watched numbers, it bets on each of those numbers
 * with a stake taken from a loss-recovery progression. GetBetData hands each group to a
 * Template_GroupAlone, which calls back into CreateBetContent; that method reads history, decides
 * whether to bet and updates the group's stake state. Settings travel as XML: GetConf serializes
 * the instance, and SetConf(string, bool) deserializes and merges by group name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenForYouyi;
using Class_tools;
using System.Windows.Forms;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;

namespace 号码监控金额模式叠加投注
{
    public class PlanInfo : IPlanBet
    {
        OpenForYouyi.I_UC_control UC_Control_;
        public OpenForYouyi.I_UC_control UC_Control
        {
            get
            {
                // Builds and initializes a new control on every read, so each access returns a
                // fresh instance rather than a cached one.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(OpenForYouyi.GameType.pk10_xyft168);
                return UC_Control_;
            }
        }

        string S_Index_ = "";
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{B5022BAE-D100-4F40-886E-4C6A83E0716A}"; }
        }
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanName
        {
            get { return "号码监控金额模式叠加投注"; }
        }
        [System.Xml.Serialization.XmlIgnore]
        public OpenForYouyi.BetPlanType R_PlanType
        {
            get { return OpenForYouyi.BetPlanType.半自动; }
        }
        public string S_Index
        {
            get
            {
                // Blank or whitespace values fall back to the fixed default index.
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案845_F";
                }
                else
                    return S_Index_;
            }
            set { S_Index_ = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        public string R_Versions
        {
            get { return "1.0"; }
        }
        public int S_MonitorGameIndex{get;set;}
        public PlanExpandInfo ExpandInfo
        {
            get;
            set;
        }
        

        /// <summary>
        /// Only public members not marked XmlIgnore are written, so runtime state such as Tools and
        /// the last bet data is left out of the XML.
        /// </summary>
        public string GetConf()
        {
            string xml = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return xml;
        }
        /// <summary>
        /// Merges another instance's settings into this one. Groups are matched by S_GroupName, and
        /// the first match wins. A matched group gets its PlanInfo config, SelectIndex, lookNum and
        /// Nperiod updated while its other fields, including the running stake state, are kept. An
        /// unmatched group is added as the same object, and groups missing from info stay.
        /// </summary>
        public void SetConf(PlanInfo info)
        {  
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            if (info.ExpandInfo != null)
            {
                // ExpandInfo is created on demand so SetInfo has a target; a null ExpandInfo in
                // info leaves the current one untouched.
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
            this.startMoney = info.startMoney;
            this.mutiTime = info.mutiTime;
            if (this.ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            foreach (PlanGroup item in info.ListGroup)
            {
                PlanGroup g = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (g != null)
                {
                    g.PlanInfo.SetConf(item.PlanInfo);
                    g.SelectIndex = item.SelectIndex;
                    g.lookNum = item.lookNum;
                    g.Nperiod = item.Nperiod;
                }
                else
                {
                    this.ListGroup.Add(item);
                }
            }
            
        }
        /// <summary>
        /// Returns the deserialized instance rather than this one, and a failed deserialization
        /// returns null. With Initialize set, or when the plan name differs (after a message box),
        /// nothing is merged; otherwise the data is merged into this through SetConf(PlanInfo).
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo info = new PlanInfo();
            info = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, info);
            if (info == null)
            {
                return info;
            }
            if (Initialize == true)
            {
                return info;
            }
            if (info.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }
            SetConf( info);
            return info;
        }
        #region 账号盈亏自动控制
        public BetPlanMode S_PlanMode { get; set; }
        public QiQiGunConf S_QQGconf { get; set; }
        public double S_GetMoneyEnd { get; set; }
        public double S_LostMoneyEnd { get; set; }
        #endregion
        #region 分组
        [System.Xml.Serialization.XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            // Returns a new list each time, so adding to it does not change ListGroup; a null
            // ListGroup yields an empty list.
            get
            {
                if (this.ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return this.ListGroup.ToList<IPlanGroup>();
            }
        }
        public List<PlanGroup> ListGroup { get; set; }
        #endregion
        
        [System.Xml.Serialization.XmlIgnore]
        OpenForYouyi.GameTools Tools_ { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public OpenForYouyi.GameTools Tools
        {
            get
            {
                // Created lazily on first use and reused afterwards.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }

       
        [System.Xml.Serialization.XmlIgnore]
        public double MarkMoney { get; set; }

        #region 模版-叠加投注
        OpenForYouyi.Template.Template_GroupAlone TemplatePlan { get; set; }
       
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created once and wired to CreateBetContent, which it calls to build
            // the bet lines for each group.
            if (this.TemplatePlan == null)
            {
                this.TemplatePlan = new Template_GroupAlone();
                this.TemplatePlan.OnCreateBetContent = new delegateCreateBetContent(this.CreateBetContent);
            }
            return this.TemplatePlan.GetBetData(planItem, this);

        }
        /// <summary>
        /// Returns null when the history cannot be loaded, and an empty list when the watch
        /// condition fails, leaving the group state unchanged. Otherwise it returns one bet line
        /// per watched number, all at the same per-number stake.
        /// </summary>
        List<string> CreateBetContent(OpenForYouyi.StructY.Struct_PlanItem planItem,
            OpenForYouyi.IPlanGroup group)
        {
            PlanGroup PlanGroup = (PlanGroup)group;
            string MsgCaption = "生成投注数据";
            //投注
            List<string> betList = new List<string>();
            #region 确定数据

            //如果指定的采集量小于需要采集的期数,需要重新读取一遍历史记录
            List<Struct_WinningLogInfo> historyWinLog = PlanGroup.PlanInfo.HistoryWinLog;
            // Refreshes the group's history with the latest Nperiod draws, newest first; the local
            // copy is written back only on success.
            if (Tools.GetInGameIndexLastWinnLog(this.S_GameType, 
                this.ExpandInfo.UserPort,
                planItem, PlanGroup.PlanInfo, 
                ref historyWinLog, 
                PlanGroup.Nperiod, true, SortOrder.Descending))
            {
                PlanGroup.PlanInfo.HistoryWinLog = historyWinLog;
            }
            else
            {
                return null;
            }
            #endregion
            bool openBet = true;
            // Bets only if each fetched draw has its number at the watched position inside
            // lookNum; one miss cancels the bet. An empty history leaves openBet true.
            foreach (Struct_WinningLogInfo item in PlanGroup.PlanInfo.HistoryWinLog)
            {
                int num = item.GameNum[PlanGroup.SelectIndex - 1];
                if (!PlanGroup.lookNum.Contains(num))
                {
                    openBet = false;
                    break;
                }
            }
            if (openBet)
            {
                double money = 0;
                // A first-round bet uses startMoney. After a loss with betCount above 1, isFirst
                // is cleared here so the loss progression below runs in the same call and normally
                // replaces that stake.
                if (PlanGroup.isFirst)//第一次投入
                {
                    if (!planItem.LastIsWin)
                    {
                        if (PlanGroup.betCount != 1)
                        {
                            PlanGroup.isFirst = false;
                        }
                        
                    }
                    money = this.startMoney;
                }
                if (!PlanGroup.isFirst)
                {
                    // After a win, the remaining installments of the current split reuse the last
                    // stake. Once haveCount reaches sumBet, the progression resets to startMoney
                    // and first-round mode.
                    if (planItem.LastIsWin)
                    {
                        if (PlanGroup.haveCount < PlanGroup.sumBet)
                        {
                            money = PlanGroup.lastMoney;
                        }
                        else
                        {
                            money = this.startMoney;
                            PlanGroup.isFirst = true;
                            PlanGroup.haveCount = 0;
                            PlanGroup.sumBet = 1;
                        }
                    }
                    else
                    {
                        // Computes the amount to recover: the last per-number stake times the
                        // number count times mutiTime, plus the installments still unpaid.
                        // Example: lastMoney 2, three numbers and mutiTime 2 give 12; with sumBet
                        // 3, haveCount 1 and evevMoney 10 it adds 20, so thisTotal is 32.
                        double thisTotal = (PlanGroup.lastMoney * PlanGroup.lookNum.Count * this.mutiTime) + ((PlanGroup.sumBet - PlanGroup.haveCount) * PlanGroup.evevMoney);
                        // CutContent holds "amount=count" entries; the amounts of the first and
                        // last entries give the lower and upper bounds.
                        double minMoney = Class_tools.Tu_string.TryParseDouble(Tu_string.GetLeft_k(PlanGroup.PlanInfo.BetMoney.CutContent[0], "="), false);
                        double maxMoney = Class_tools.Tu_string.TryParseDouble(Tu_string.GetLeft_k(PlanGroup.PlanInfo.BetMoney.CutContent.Last(), "="), false);
                        // Below the lowest bound the whole total is staked at once, split across
                        // the numbers.
                        if (thisTotal < minMoney)
                        {
                            PlanGroup.sumBet = 1;
                            PlanGroup.haveCount = 0;
                            money = thisTotal / PlanGroup.lookNum.Count;
                        }
                        else if (thisTotal >= maxMoney)
                        {
                            // At or above the highest bound, the total is split into as many
                            // installments as the last entry's count, and each installment is
                            // spread over the numbers.
                            PlanGroup.sumBet = Tu_string.TryParseInt(Tu_string.GetRight_K(PlanGroup.PlanInfo.BetMoney.CutContent.Last(), "=",false), false);
                            PlanGroup.haveCount = 0;
                            PlanGroup.evevMoney = thisTotal / PlanGroup.sumBet;
                            money = PlanGroup.evevMoney / PlanGroup.lookNum.Count;
                        }
                        else
                        {                           
                            // Otherwise finds the adjacent pair whose amounts bracket the total
                            // and uses the count of the lower entry. Example: with entries 10=1,
                            // 50=2, 100=4, a total of 60 falls in [50, 100), so sumBet is 2,
                            // evevMoney 30 and, with three numbers, money is 10. If no pair
                            // matches, money keeps the value set above.
                            for (int i = 0; i < PlanGroup.PlanInfo.BetMoney.CutContent.Count-1; i++)
                            {
                                string left = Class_tools.Tu_string.TryParseString(PlanGroup.PlanInfo.BetMoney.CutContent[i]);
                                string rigth = Class_tools.Tu_string.TryParseString(PlanGroup.PlanInfo.BetMoney.CutContent[i + 1]);

                                double minLeft = Class_tools.Tu_string.TryParseDouble(Tu_string.GetLeft_k(left, "="), false);
                                int minRigth = Class_tools.Tu_string.TryParseInt(Tu_string.GetRight_K(left, "=",false), false);
                                double maxLeft = Class_tools.Tu_string.TryParseDouble(Tu_string.GetLeft_k(rigth, "="), false);

                                if (thisTotal >= minLeft && thisTotal < maxLeft)
                                {
                                    PlanGroup.sumBet = minRigth;
                                    PlanGroup.haveCount = 0;
                                    PlanGroup.evevMoney = thisTotal / PlanGroup.sumBet;
                                    money = PlanGroup.evevMoney / PlanGroup.lookNum.Count;
                                    break;
                                }
                            }
                        }
                    }
                    // Counts this installment. It runs after every branch above, including the win
                    // reset, so haveCount is at least 1 when this block ends.
                    PlanGroup.haveCount++;
                }

                // Stored per number, which is why the loss total above multiplies it by the number
                // count.
                PlanGroup.lastMoney = money;
                #region 添加投注
                string locationStr = GameTools.GetLocationChinese(this.S_GameType, PlanGroup.SelectIndex);
                // Each line has the form "<position name> <number>$<stake>", one per watched
                // number.
                PlanGroup.lookNum.ForEach(a => betList.Add(string.Format("{0} {1}${2}", locationStr, a, money)));
                // Only emitted bets advance betCount, so the first-round check above sees how many
                // bets were placed.
                PlanGroup.betCount++;
                #endregion
                return betList;
            }
            return betList;
        }
        #endregion

        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }

        #region 开启状态
        //方案是否启动
        public bool S_OpenState { get; set; }
        //中奖停止状态
        [System.Xml.Serialization.XmlIgnore]
        public bool WinningStop { get; set; }//中奖后停止
        //记录上一次投注数据
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        string O_LastBetDataResultGameIndex { get; set; }
        #endregion

        /// <summary>
        /// Resets each group's stake configuration and always returns 0.
        /// </summary>
        public double ResetBetMoney()
        {
            double value = 0;
            foreach (PlanGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return value;
        }
        /// <summary>
        /// 方案当前支持投注的游戏列表
        /// </summary>
        public List<OpenForYouyi.GameType> R_SupportGame
        {
            get
            {
                List<OpenForYouyi.GameType> list = new List<GameType>()
                {
                    OpenForYouyi.GameType.pk10_xyft168
                };
                return list;
            }
        }
        public OpenForYouyi.GameType S_GameType { get; set; }

        /// <summary>
        /// Per-number stake for first-round bets and after a progression reset.
        /// </summary>
        public double startMoney { get; set; }

        /// <summary>
        /// Multiplier applied to the last total stake when a loss is carried into the next total.
        /// </summary>
        public double mutiTime { get; set; }
    }
}
