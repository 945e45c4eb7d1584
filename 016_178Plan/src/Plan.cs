/*
 * Builds the bet contents for a pk10 plan that bets on the 冠亚和 result, with optional stakes drawn
 * from each group's money pool. GetBetData hands a Template_GroupAlone the CreateBetContent
 * callback, and the template calls it for each group with the drawn planItem. CreateBetContent
 * reads and updates the PlanGroup's runtime counters and its MoneyNumCut tag across calls, so
 * results depend on the order of draws. Settings travel as XML: GetConf serializes this object,
 * and SetConf parses XML and merges it into the live instance group by group name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenForYouyi;
using Class_tools;
using System.Windows.Forms;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;

namespace _178_冠亚和高级资金_Plan
{
    public class PlanInfo : IPlanBet
    {
        #region IPlan 成员
        private I_UC_control UC_Control_;
        /// <summary>
        /// Each read builds a fresh UC_PlanConf, initializes it for the first supported game and
        /// overwrites UC_Control_, so callers should keep the instance they get rather than read
        /// the property again.
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(this.R_SupportGame[0]);
                return UC_Control_;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                // A new single-entry list on each read; UC_Control relies on index 0 being
                // present.
                return new List<GameType>() { GameType.pk10 };
            }
        }
        GameType gameType;
        public GameType S_GameType { get { return gameType; } set { gameType = value; } }
        /// <summary>
        /// The R_ members are fixed values marked XmlIgnore, so GetConf never writes them.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{FAA9D4CF-A35A-4209-9035-8799EED59A9F}"; }
        }
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanName
        {
            get { return "冠亚和高级资金"; }
        }
        [System.Xml.Serialization.XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.半自动; }
        }
        private string S_Index_ = "方案178";
        public string S_Index
        {
            set { this.S_Index_ = value; }
            get { return this.S_Index_; }
        }
        [System.Xml.Serialization.XmlIgnore]
        public string R_Versions
        {
            get
            {
                return "1.1";
            }
        }
        int monitorGameIndex;
        public int S_MonitorGameIndex { get { return monitorGameIndex; } set { monitorGameIndex = value; } }
        PlanExpandInfo expandInfo;
        public PlanExpandInfo ExpandInfo { get { return expandInfo; } set { expandInfo = value; } }
        /// <summary>
        /// The text returned here is what SetConf(string, bool) expects back.
        /// </summary>
        public string GetConf()
        {
            string xmlstr = Class_tools.Class_Serialize.XmlSerializeObject(this);

            return xmlstr;
        }
        public BetPlanMode S_PlanMode { get { return planMode; } set { planMode = value; } }
        BetPlanMode planMode;
        public QiQiGunConf S_QQGconf
        {
            get { return qqgConf; }
            set { qqgConf = value; }
        }
        QiQiGunConf qqgConf;
        public double S_GetMoneyEnd { get { return getMoneyEnd; } set { getMoneyEnd = value; } }
        double getMoneyEnd = 0;

        public double S_LostMoneyEnd { get { return lostMoneyEnd; } set { lostMoneyEnd = value; } }
        double lostMoneyEnd = 0;

        [System.Xml.Serialization.XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            // Returns a new list on each call, so adding to it adds no group to the plan; with no
            // groups set it returns an empty list instead of null.
            get
            {
                if (ListGroup == null) { return new List<IPlanGroup>(); }
                else
                    return ListGroup.ToList<IPlanGroup>();
            }
        }

        public bool S_OpenState
        {
            get { return this.openState; }
            set { this.openState = value; }
        }

        bool openState = false;

        [System.Xml.Serialization.XmlIgnore]
        public bool WinningStop { get { return this.winningStop; } set { this.winningStop = value; } }
        bool winningStop = false;

        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get { return this.lastBetDataResult; }
            set { this.lastBetDataResult = value; }
        }
        Dictionary<string, List<Struct_UserBet>> lastBetDataResult;

        public List<PlanGroup> ListGroup { get => listGroup; set => listGroup = value; }
        List<PlanGroup> listGroup;

        GameTools tools;
        GameTools Tools_ { get { return tools; } set { tools = value; } }
        [System.Xml.Serialization.XmlIgnore]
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
        /// UseMoney1 switches CreateBetContent between plain contents and contents with a stake;
        /// WinBetNum is how many following wins reuse the last unit count before a new one is taken
        /// from MoneyNumCut.
        /// </summary>
        public bool UseMoney1 { get => useMoney1; set => useMoney1 = value; }
        bool useMoney1 = false;
        public int WinBetNum { get => winBetNum; set => winBetNum = value; }
        int winBetNum = 0;
        Template_GroupAlone templatePlan = null;
        Template_GroupAlone TemplatePlan { get => templatePlan; set => templatePlan = value; }
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // Created on first use with CreateBetContent as its content callback; later calls
            // reuse the same template.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            string banner = "生产内容";
            PlanGroup group1 = (PlanGroup)group;
            // Records the group's starting MoneyAll once; -1 marks it as not yet taken.
            if (group1.SouMoneyAll == -1)
            {
                group1.SouMoneyAll = group1.MoneyAll;
            }
            List<string> contents = new List<string>();
            string StartBet = "";
            int ContentRealNum = 0;
            int MaxLostBetNum = 0;
            if (StartBet.Contains("="))
            {
                ContentRealNum = StartBet.GetRight_K("=").TrimEnd().TryParseInt();
                MaxLostBetNum = StartBet.GetLeft_k("=").TrimEnd().TryParseInt();
            }
            else
            {
                MaxLostBetNum = StartBet.TryParseInt();
            }
#region 生产内容数据

            string numR0 = "";
            string numR1 = "";
            // The same 冠亚和 value is fetched with a last argument of 1 and then 2; when the two
            // differ, no content is produced and the group skips this draw.
            numR0 = GameTools.GetBallShuangMian(S_GameType, Struct_ShuangMianGroup.冠亚和, planItem.WinningNums, 1);
            numR1 = GameTools.GetBallShuangMian(S_GameType, Struct_ShuangMianGroup.冠亚和, planItem.WinningNums, 2);
            if (numR0 != numR1)//开奖结果不一致
            {
                return contents;
            }
            if (this.UseMoney1 == false)
            {
                // Without stakes, the first two positions get the 冠亚和 value and a third line bets
                // 冠亞 單, with no amount attached.
                contents.Add(GameTools.GetLocationChinese(S_GameType, 1) + " " + numR1);
                contents.Add(GameTools.GetLocationChinese(S_GameType, 2) + " " + numR1);
                contents.Add("冠亞 單" );
                return contents;
            }
            if (this.UseMoney1)
            {
                double Money = 0;
                bool UpdateMode = false;
                int targetMoneyNum = 0;
                // Reuse mode needs a win on the last draw, wins left on the counter and a tag
                // showing the current count came from a fresh pick. Example with WinBetNum 2: a
                // fresh pick sets the counter to 2, the next win reuses the count and drops it to
                // 1, the one after drops it to 0 and sets the tag to false, so the third win picks
                // afresh.
                if (group1.WinBetNum_update > 0 && planItem.LastIsWin &&
                    group1.MoneyNumCut.tempTag != null && group1.MoneyNumCut.tempTag.ToString()== "true")
                {
                    targetMoneyNum = group1.last_targetMoneyNum;
                    group1.WinBetNum_update--;
                    if(group1.WinBetNum_update<1)
                    {
                        group1.MoneyNumCut.tempTag = "false";
                    }
                    UpdateMode = true;
                }
                else
                {
                    // A loss or a spent counter asks MoneyNumCut for a new count from the last
                    // result and game index, then rearms the counter and the tag.
                    targetMoneyNum = group1.MoneyNumCut.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex).TryParseInt();
                    group1.WinBetNum_update = WinBetNum;
                    group1.MoneyNumCut.tempTag = "true";
                }
                group1.last_targetMoneyNum = targetMoneyNum;
                // MoneyNumAll_Update is the number of units left; -1 means not yet loaded, which
                // is also its value after deserialization because it is XmlIgnore'd.
                if (group1.MoneyNumAll_Update == -1)
                {
                    group1.MoneyNumAll_Update = group1.MoneyNumAll;
                }
                // On a fresh pick after a win, any marked amount in the group's statistics is
                // added to MoneyAll and cleared, and the units left are refilled to MoneyNumAll.
                if (planItem.LastIsWin && UpdateMode==false)
                {
                    if (group1.PlanInfo.StatisticsInfo.MarkMoneySum > 0)
                    {
                        group1.MoneyAll = group1.MoneyAll + group1.PlanInfo.StatisticsInfo.MarkMoneySum;
                        group1.PlanInfo.StatisticsInfo.MarkMoneySum = 0;
                    }
                    group1.MoneyNumAll_Update = group1.MoneyNumAll;
                }
                // When a loss has left fewer units than the new count needs, the group is switched
                // off and returns no content; for example, 3 units left and a count of 4 close it.
                if (group1.MoneyNumAll_Update < targetMoneyNum && !planItem.LastIsWin)
                {
                    Tu_System.log(LogRank.Default, "[{0}] 已经没有金额可以,当前小组开关将关闭.. ", banner);
                    group1.PlanInfo.S_OpenState = false;
                    return contents;
                }
                if (!UpdateMode)
                {
                    // Only fresh picks use up units; counts reused after wins are not charged
                    // again.
                    group1.MoneyNumAll_Update = group1.MoneyNumAll_Update - targetMoneyNum;
                }
                if (UpdateMode)
                {
                    // Reuse mode rebuilds the stake for each line from the last one plus the last
                    // marked amount, spread over three lines: a last stake of 40 and a marked 30
                    // give round((120 + 30) / 3) = 50.
                    double tempLostMoney = group1.PlanInfo.O_LostBetMoney * 3;
                    Money = Math.Round((tempLostMoney + group1.PlanInfo.O_LastBetMarkMoney) / 3);
                }
                else
                {
                    // Fresh mode prices each unit as MoneyAll / MoneyNumAll and splits the count's
                    // worth over the three lines: 900 over 30 units with a count of 4 gives 900 /
                    // 30 * 4 / 3 = 40. Math.Round rounds halves to even by default, so 40.5
                    // becomes 40.
                    Money = Math.Round((group1.MoneyAll / group1.MoneyNumAll) * targetMoneyNum / 3);
                }
                // Saved as the last stake for each line, which the next reuse-mode call multiplies
                // back by three.
                group1.PlanInfo.O_LostBetMoney = Money;
                // The same three lines as the plain case, each with $ and the stake for that line
                // appended.
                contents.Add(GameTools.GetLocationChinese(S_GameType, 1) + " " + numR1+ "$" + Money);
                contents.Add(GameTools.GetLocationChinese(S_GameType, 2) + " " + numR1+ "$" + Money);
                contents.Add("冠亞 單$"+ Money);
            }
#endregion
            return contents;
        }


        /// <summary>
        /// Clears each group's BetMoney content and always returns 0; ListGroup must be set, since
        /// foreach over null throws.
        /// </summary>
        public double ResetBetMoney()
        {
            double OnlyLostMoney = 0;
            foreach (PlanGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return OnlyLostMoney;
        }

        /// <summary>
        /// Parses GetConf XML into a new PlanInfo. A null result is returned as it is. With
        /// Initialize set, the parsed plan is returned without touching this instance. Otherwise it
        /// is merged in by SetConf(PlanInfo), unless its name differs, in which case a message box
        /// is shown and nothing is merged.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo plan = new PlanInfo();
            plan = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, plan);
            if (plan == null)
            {
                return plan;
            }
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

        /// <summary>
        /// Copies settings field by field rather than replacing this object, so runtime state such
        /// as each group's counters is kept.
        /// </summary>
        public void SetConf(PlanInfo info)
        {

            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is merged through SetInfo; a null incoming value leaves the current one
            // untouched.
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

            this.UseMoney1 = info.UseMoney1;
            this.WinBetNum = info.WinBetNum;

            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            // Groups are matched by S_GroupName. A match gets its group settings, MoneyAll,
            // MoneyNumCut and MoneyNumAll updated while its runtime counters stay; an unmatched
            // group is added as it is; groups missing from info are kept.
            foreach (PlanGroup item in info.ListGroup)
            {
                PlanGroup existing = this.ListGroup.Find(groupItem => groupItem.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (existing != null)
                {
                    existing.PlanInfo.SetConf(item.PlanInfo);
                    existing.MoneyAll = item.MoneyAll;
                    // An existing group without MoneyNumCut gets a new one before the incoming
                    // settings are applied to it.
                    if (existing.MoneyNumCut == null)
                    {
                        existing.MoneyNumCut = new Struct_InWinContentCutMode();
                    }
                    existing.MoneyNumCut.SetConf(item.MoneyNumCut);
                    existing.MoneyNumAll = item.MoneyNumAll;
                }
                else
                {
                    this.ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        /// Shows a fixed message box and returns an empty string.
        /// </summary>
        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }
        #endregion
    }
    /// <summary>
    /// One betting group's settings and money pool: MoneyAll is the pool, MoneyNumAll the number of
    /// units it is split into, and MoneyNumCut gives how many units each fresh bet uses. The
    /// XmlIgnore'd members carry CreateBetContent's state between draws.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        #region IPlanGroup 成员
        Struct_PlanGroup planInfo;
        public Struct_PlanGroup PlanInfo { get => planInfo; set => planInfo = value; }

        double moneyAll;
        public double MoneyAll { get => moneyAll; set => moneyAll = value; }
        /// <summary>
        /// Starting MoneyAll captured by CreateBetContent, with -1 meaning not yet captured; as a
        /// public field it is still written by the XML serializer.
        /// </summary>
        public double SouMoneyAll = -1;


        Struct_InWinContentCutMode moneyNumCut;
        public Struct_InWinContentCutMode MoneyNumCut { get => moneyNumCut; set => moneyNumCut = value; }

        int lastTargetMoneyNum = 0;
        [System.Xml.Serialization.XmlIgnore]
        public int last_targetMoneyNum { get => lastTargetMoneyNum; set => lastTargetMoneyNum = value; }
        int moneyNumAll = 0;
        public int MoneyNumAll { get => moneyNumAll; set => moneyNumAll = value; }
        [System.Xml.Serialization.XmlIgnore]
        public int MoneyNumAll_Update = -1;
        int winBetNumUpdate = 0;
        [System.Xml.Serialization.XmlIgnore]
        public int WinBetNum_update { get => winBetNumUpdate; set => winBetNumUpdate = value; }
        #endregion
    }

}
