/*
 * Implements a betting plan that, for each group, derives a digit-movement pattern from recent
 * draws, looks it up in a configured table to pick a draw position, and bets the digit found there
 * on the group's chosen positions. GetBetData lazily builds a Template_AloneWait and hands it
 * CreateBetContent and GetMoney as callbacks, so the template drives the per-draw call order.
 * Stake sizing either follows a cut sequence charged against a per-group money pool, or reads the
 * group's own BetMoney sequence. Configuration round-trips through XML via GetConf and SetConf,
 * which merges groups by name.
 */
using System.Collections.Generic;
using System.Linq;
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace _125_位置追踪加减对位_中连投_Plan
{
    public class PlanInfo : IPlanBet
    {
        #region IPlanBet 成员

        I_UC_control UC_Control_;

        public I_UC_control UC_Control
        {
            // Each read builds and initializes a new UC_PlanConf, replacing whatever UC_Control_
            // held before.
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.SSCTimeControl);
                return UC_Control_;
            }
        }

        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                return new List<GameType> { GameType.SSCTimeControl };
            }
        }

        public GameType S_GameType { get; set; }

        [XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{32CCD109-A082-4178-AF2A-CAC870521E26}"; }
        }

        [XmlIgnore]
        public string R_PlanName
        {
            get { return "位置追踪加减对位_中连投"; }
        }

        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.WinningAddMarkType; }
        }

        /// <summary>
        /// Default index text, overwritten by SetConf when a configuration is loaded.
        /// </summary>
        string S_Index_ = "方案125";
        /// <summary>
        /// 方案序号
        /// </summary>
        public string S_Index
        {
            get { return S_Index_; }
            set { S_Index_ = value; }
        }

        [XmlIgnore]
        public string R_Versions
        {
            get { return "1.0"; }
        }

        /// <summary>
        /// 参与中奖和不中计算的游戏期号
        /// </summary>
        public int S_MonitorGameIndex { get; set; }

        /// <summary>
        /// 获取拓展信息
        /// </summary>
        public PlanExpandInfo ExpandInfo { get; set; }

        public string GetConf()
        {
            // Serializes public members not marked XmlIgnore, so runtime state such as Tools and
            // S_lastBetDataResult is left out.
            string conf = Class_Serialize.XmlSerializeObject(this);
            return conf;
        }

        /// <summary>
        /// 方案模式
        /// </summary>
        public BetPlanMode S_PlanMode { get; set; }

        /// <summary>
        /// 启启way
        /// </summary>
        public QiQiGunConf S_QQGconf { get; set; }

        /// <summary>
        /// 挣钱结束
        /// </summary>
        public double S_GetMoneyEnd { get; set; }

        /// <summary>
        /// 输钱结束
        /// </summary>
        public double S_LostMoneyEnd { get; set; }

        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns a new list on every read, empty when ListGroup is null, so adding to the
                // result does not change ListGroup.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                else
                    return ListGroup.ToList<IPlanGroup>();
            }
        }

        public bool S_OpenState { get; set; }

        [XmlIgnore]
        public bool WinningStop { get; set; }

        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

        /// <summary>
        /// 所有计划小组
        /// </summary>
        public List<PlanGroup> ListGroup { get; set; }

        GameTools Tools_;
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
        /// 在这些内容之内找
        /// </summary>
        public List<string> listInLotion { get; set; }

        /// <summary>
        /// 使用金额1,否则使用2
        /// </summary>
        public bool UseMoney1 { get; set; }

        /// <summary>
        /// 赔钱后加码
        /// </summary>
        public bool dotAddNew { get; set; }

        /// <summary>
        /// 中奖后几饭期翻倍
        /// </summary>
        public int WinBetNum { get; set; }


        /// <summary>
        /// Private, so XmlSerializer skips it; it is created on the first GetBetData call and
        /// reused afterwards.
        /// </summary>
        Template_AloneWait TemplatePlan { get; set; }

        /// <summary>
        /// 获得要投注的数据
        /// </summary>
        /// <param name="planItem">当前投注要投注的期号</param>
        /// <returns></returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // Callbacks are wired only once, so later calls share the same template and its state.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_AloneWait();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
                TemplatePlan.OnGetMoney = GetMoney;
            }

            return TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// Returns the per-position stake for a group. With UseMoney1, a cut count is taken either
        /// from the previous draw or from MoneyNumCut. It is charged against the remaining count
        /// and turned into money from the pool. Otherwise the stake comes straight from the group's
        /// BetMoney sequence.
        /// </summary>
        double GetMoney(Struct_PlanItem planItem, IPlanGroup group)
        {
             string TagName = "获取金额";

             PlanGroup planGroup = (PlanGroup)group;
            //通过截取,然后拿余额
            if (UseMoney1)
            {
                double getMoney = 0;

                bool useLastMoneyForAdd = false;
                int targetMoneyNum = 0;
                //如果上期赢了,而且标签真
                if (planGroup.WinBetNum_update > 0 && planItem.LastIsWin && planGroup.MoneyNumCut.tempTag != null && planGroup.MoneyNumCut.tempTag.ToString() == "true")
                {
                    targetMoneyNum = planGroup.last_targetMoneyNum;

                    planGroup.WinBetNum_update--;

                    if (planGroup.WinBetNum_update < 1)
                    {
                        //原因加码
                        planGroup.MoneyNumCut.tempTag = "false";
                    }
                    useLastMoneyForAdd = true;
                }
                else
                {
                    // Reset the repeat budget and set the tag so a following win can enter the
                    // repeat branch.
                    planGroup.WinBetNum_update = WinBetNum;
                    targetMoneyNum = Tu_string.TryParseInt(planGroup.MoneyNumCut.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex));
                    planGroup.MoneyNumCut.tempTag = "true";
                }

                //本期后,要加码的个数
                planGroup.last_targetMoneyNum = targetMoneyNum;

                // -1 marks an unloaded counter; the remaining count starts at the full
                // MoneyNumAll.
                if (planGroup.MoneyNumAll_Update == -1)
                {
                    planGroup.MoneyNumAll_Update = planGroup.MoneyNumAll;
                }

                // On a win outside the repeat branch, MarkMoneySum is moved into the pool and
                // cleared, and the remaining count is refilled.
                if (planItem.LastIsWin && useLastMoneyForAdd == false)
                {
                    if (planGroup.PlanInfo.StatisticsInfo.MarkMoneySum > 0)
                    {
                        planGroup.MoneyAll += planGroup.PlanInfo.StatisticsInfo.MarkMoneySum;
                        planGroup.PlanInfo.StatisticsInfo.MarkMoneySum = 0;
                    }

                    planGroup.MoneyNumAll_Update = planGroup.MoneyNumAll;
                }

                //金额不够
                if (planGroup.MoneyNumAll_Update < targetMoneyNum && planItem.LastIsWin == false)
                {

                    Tu_System.log(LogRank.Normal, "[{0}] 已经没有金额可以,当前小组开关将关闭.. ", TagName);
                    planGroup.PlanInfo.S_OpenState = false;
                    return 0;
                }


                // Repeat draws do not consume counts from the remaining total.
                if (useLastMoneyForAdd == false)
                    planGroup.MoneyNumAll_Update = planGroup.MoneyNumAll_Update - targetMoneyNum;




                // Repeat stake: the previous per-position stake times the positions, plus
                // O_LastBetMarkMoney, spread back over the positions. For example, 10 on 3
                // positions with 6 marked gives (30 + 6) / 3 = 12.
                if (useLastMoneyForAdd == true)
                {
                    double allLausch = planGroup.PlanInfo.O_LostBetMoney * planGroup.BetLoation.Count;
                    getMoney = Math.Round((allLausch + planGroup.PlanInfo.O_LastBetMarkMoney) / planGroup.BetLoation.Count);
                }
                else
                {
                    // Example: MoneyAll 1000, MoneyNumAll 100, count 5, 2 positions gives 1000 /
                    // 100 * 5 / 2 = 25.
                    getMoney = Math.Round(planGroup.MoneyAll / planGroup.MoneyNumAll * targetMoneyNum / planGroup.BetLoation.Count);
                }

                // Stored so a following repeat draw can build on this stake.
                planGroup.PlanInfo.O_LostBetMoney = getMoney;
                return getMoney;

            }
            else
            {
                return Tu_string.TryParseDouble(planGroup.PlanInfo.BetMoney.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex));
            }
        }

        /// <summary>
        /// Builds "position digit" lines, one per bet position of the group. It returns null when
        /// the recent history cannot be fetched, and an empty list when the movement pattern has no
        /// table entry.
        /// </summary>
        List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
             string TagName = "生产内容";

            PlanGroup itemGroup = (PlanGroup)group;

            #region 预定义
            List<string> builds = new List<string>();

            List<Struct_WinningLogInfo> winhistory = itemGroup.Winhistory;

            // Refreshes the group's cached history with the results written back through the ref
            // argument; a false result stops the bet.
            if (Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, itemGroup.PlanInfo, ref  winhistory, 4, true) == false)
            {
                return null;
            }

            itemGroup.Winhistory = winhistory;

            // Built once per group from listInLotion entries of the form key=value, where the
            // first of any duplicate keys wins. SetConf clears it so it is rebuilt after a reload.
            if (itemGroup.InLoation == null)
            {
                itemGroup.InLoation = new Dictionary<string, string>();
                listInLotion.ForEach(delegate(string a)
                {
                    string[] buffer = a.Split('=');
                    if (itemGroup.InLoation.ContainsKey(buffer[0]) == false)
                    {
                        itemGroup.InLoation.Add(buffer[0], buffer[1]);
                    }
                });
            }

            #endregion

            //计算位置到底是哪里
            int num = 0;
            // With dotAddNew on, a loss keeps the previously chosen digit instead of recomputing
            // it. This applies only while earlier bet content exists and the BetMoney sequence has
            // not reached its end.
            if (dotAddNew && itemGroup.PlanInfo.O_LostBetContent != null && itemGroup.PlanInfo.O_LostBetContent.Count > 0 && itemGroup.PlanInfo.BetMoney.IsCutEnd == false && planItem.LastIsWin == false)
            {
                num = itemGroup.lastNum;
            }
            else
            {
                string inlomuder = "";
                // For each consecutive pair of history entries, find the one-based place of the
                // earlier draw's SelectIndex digit within the later draw, writing 10 as 0 so each
                // step adds one character. With n entries the key has n - 1 characters; places 3,
                // 10, 1 give "301".
                for (int i = 0; i < itemGroup.Winhistory.Count; i++)
                {
                    if (i + 1 < itemGroup.Winhistory.Count)
                    {
                        int nextData = itemGroup.Winhistory[i + 1].GameNum.FindIndex(a => a == itemGroup.Winhistory[i].GameNum[itemGroup.SelectIndex - 1]) + 1;
                        if (nextData == 10)
                        {
                            inlomuder += "0";
                        }
                        else
                        {
                            inlomuder += nextData.ToString();
                        }
                    }
                }

                if (itemGroup.InLoation.ContainsKey(inlomuder) == false)
                {
                    Tu_System.log(LogRank.Normal, "[{0}] 注意!没有: " + inlomuder + " 的对应位置..", TagName);
                    return builds;
                }
                int vtargetNum = Tu_string.TryParseInt(itemGroup.InLoation[inlomuder]);
                // A table value of 0 stands for position 10, mirroring the key encoding.
                if (vtargetNum == 0)
                {
                    vtargetNum = 10;
                }

                // The digit at that one-based position of the current WinningNums is the number to
                // bet, saved in lastNum for the dotAddNew case.
                num = planItem.WinningNums[vtargetNum - 1];
                itemGroup.lastNum = num;
            }


            int betCout = num;



            //生成
            foreach (int item in itemGroup.BetLoation)
            {
                string loationStr = GameTools.GetLocationChinese(S_GameType, item);

                builds.Add(loationStr + " " + betCout);
            }

            return builds;
        }


        /// <summary>
        /// Resets every group's BetMoney sequence; the returned total stays 0.
        /// </summary>
        public double ResetBetMoney()
        {
            double allMoney = 0;

            foreach (PlanGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return allMoney;
        }



        /// <summary>
        /// 重写方案保存配置逻辑
        /// </summary>
        /// <param name="confXml"></param>
        /// <returns></returns>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // Deserializes into a new PlanInfo. On null, with Initialize, or on a plan-name
            // mismatch (which shows a message), this instance is left unchanged. Otherwise the
            // values are merged into this instance, and the new object is still what is returned.
            PlanInfo info = new PlanInfo();

            info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, info);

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

            SetConf(info);

            return info;
        }

        /// <summary>
        /// Copies plan-level settings and merges groups by S_GroupName. A matching group keeps
        /// runtime fields such as MoneyNumAll_Update and Winhistory while taking the new settings.
        /// Unmatched incoming groups are added as they are, and groups missing from info stay in
        /// ListGroup.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            #region 创建方案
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




            // A new list, so later edits to info's list do not change this plan.
            this.listInLotion = new List<string>(info.listInLotion);

            this.UseMoney1 = info.UseMoney1;
            this.dotAddNew = info.dotAddNew;
            this.WinBetNum = info.WinBetNum;

            if (this.ListGroup == null)
                this.ListGroup = new List<PlanGroup>();

            foreach (var item in info.ListGroup)
            {
                PlanGroup build = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);

                if (build != null)
                {
                    build.PlanInfo.SetConf(item.PlanInfo);
                    build.SelectIndex = item.SelectIndex;

                    build.MoneyAll = item.MoneyAll;
                    build.MoneyNumCut.SetConf(item.MoneyNumCut);
                    build.MoneyNumAll = item.MoneyNumAll;
                    // Cleared so CreateBetContent rebuilds the table from the new listInLotion.
                    build.InLoation = null;
                    build.BetLoation = new List<int>(item.BetLoation);

                }
                else
                {
                    this.ListGroup.Add(item);
                }
            }
            #endregion
        }

        /// <summary>
        /// Shows a message box and returns an empty string.
        /// </summary>
        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }


        #endregion


    }
}
