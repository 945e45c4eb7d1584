/*
 * Builds, for each new draw, the bet lines of a plan that settles its earlier bets and opens new
 * ones per group. GetBetData creates a Template_GroupAlone once and registers CreateBetContent_2
 * as its content callback. That callback reads recent draw history, rolls over the chains kept in
 * each PlanGroup's BetInfoList, and opens a new chain where a value has matched the current draw
 * for exactly two trailing history draws. Each group's Winhistory and BetInfoList persist between
 * calls, so every call builds on the list the previous call left. GetConf and the two SetConf
 * overloads move settings to and from XML.
 */
namespace _070_双面两期滚投_Plan
{
    using OpenForYouyi;
    using OpenForYouyi.StructY;
    using OpenForYouyi.Template;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    /// <summary>
    /// Settings in public read-write members not marked XmlIgnore are what GetConf saves and
    /// SetConf restores; runtime state such as Tools and TemplatePlan stays out of the XML.
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        /// <summary>
        /// Default label, replaced through the S_Index setter and by SetConf(PlanInfo).
        /// </summary>
        private string S_Index_ = "方案070";
        private I_UC_control UC_Control_;

        public I_UC_control UC_Control
        {
            get
            {
                // Each read creates and initializes a fresh UC_PlanConf and overwrites the field,
                // so every caller gets a new control.
                this.UC_Control_ = new UC_PlanConf();
                this.UC_Control_.initialize(GameType.pk10_ssc_nc_Plan);
                return this.UC_Control_;
            }
        }

        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                // A new single-entry list is built on every read, so changing it does not affect
                // the plan.
                return new List<GameType>() { GameType.pk10_ssc_nc_Plan };
            }
        }

        public GameType S_GameType { get; set; }

        [XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                return "{73425D4E-781D-4A5A-A58E-A8A0F7E82BED}";
            }
        }

        [XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "双面两期滚投";
            }
        }

        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.Normal_Plan;
            }
        }

        public string S_Index
        {
            get
            {
                return this.S_Index_;
            }
            set
            {
                this.S_Index_ = value;
            }
        }

        [XmlIgnore]
        public string R_Versions
        {
            get
            {
                return "1.0";
            }
        }

        public int S_MonitorGameIndex { get; set; }

        public PlanExpandInfo ExpandInfo { get; set; }

        public string GetConf()
        {
            // Members marked XmlIgnore and the get-only values are skipped by XmlSerializer, so
            // ListGroup and the money settings are saved but Tools and the R_ values are not.
            string str = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return str;
        }

        public BetPlanMode S_PlanMode { get; set; }

        public QiQiGunConf S_QQGconf { get; set; }

        public double S_GetMoneyEnd { get; set; }

        public double S_LostMoneyEnd { get; set; }

        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // A null ListGroup yields an empty list rather than null; otherwise the result is
                // a new list, so adding to it leaves ListGroup unchanged.
                if (this.ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return this.ListGroup.ToList<IPlanGroup>();
            }
        }

        public bool S_OpenState { get; set; }

        [XmlIgnore]
        public bool WinningStop { get; set; }

        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

        /// <summary>
        /// Each PlanGroup carries its own SelectIndex, Winhistory and BetInfoList, which the
        /// content builders read and rewrite.
        /// </summary>
        public List<PlanGroup> ListGroup { get; set; }

        private GameTools Tools_ { get; set; }

        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // GameTools is created on first use and reused by every later call.
                if (this.Tools_ == null)
                {
                    this.Tools_ = new GameTools();
                }
                return this.Tools_;
            }
        }

        /// <summary>
        /// Stake given to each line of a newly opened chain.
        /// </summary>
        public double StartMoney { get; set; }

        /// <summary>
        /// Multiplier applied to the per-line share when a chain rolls over.
        /// </summary>
        public double MoneyDouble { get; set; }

        private Template_GroupAlone TemplatePlan { get; set; }

        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template and its callback are made on the first call and reused afterwards; the
            // callback wired here is CreateBetContent_2.
            if (this.TemplatePlan == null)
            {
                this.TemplatePlan = new Template_GroupAlone();
                this.TemplatePlan.OnCreateBetContent = new delegateCreateBetContent(this.CreateBetContent_2);
            }
            return this.TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// Builds bet lines for one group in the variant that tracks a signed MarkMoney: a chain
        /// rolls on while its running total is below zero, and the next stake spreads that
        /// shortfall over the new lines.
        /// </summary>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            string logName = "双面类型";
            PlanGroup _group = (PlanGroup)group;
            List<string> _datas = new List<string>();
            List<Struct_WinningLogInfo> history = _group.Winhistory;
            // Requests the last 3 draws in ascending order into history; on failure it returns
            // null before BetInfoList is replaced, so the existing chains carry over unchanged to
            // the next call.
            if (!this.Tools.GetInGameIndexLastWinnLog(this.S_GameType, this.ExpandInfo.UserPort, planItem, _group.PlanInfo, ref history, 3, true, SortOrder.Ascending))
            {
                return null;
            }
            _group.Winhistory = history;
            if (_group.BetInfoList == null)
            {
                _group.BetInfoList = new List<BetInfo>();
            }
            // keysIndex gives each distinct stake in this call a number from 1 up, so lines with
            // the same amount share the tag in their {n} suffix.
            Dictionary<double, int> keysIndex = new Dictionary<double, int>();
            int _Index = 0;
            List<BetInfo> keptBetInfos = new List<BetInfo>();
            // Each stored BetInfo is one chain, and its LastBetContent is judged against the
            // current draw's WinningNums.
            foreach (BetInfo item in _group.BetInfoList)
            {
                List<Struct_UserBet> betContent = new List<Struct_UserBet>(item.LastBetContent);
                Struct_JudgeBetIsWinItem judgeItem = new Struct_JudgeBetIsWinItem();
                judgeItem.betContent = betContent;
                judgeItem.gameType = this.S_GameType;
                judgeItem.LostWinningNums = planItem.WinningNums;
                Struct_WinningReport report = this.Tools.JudgeBetIsWinning(judgeItem);
                double lostMoney = report.WinnReport.Where(a => !a.IsWinn).Sum(a => a.BetMoney);
                // The rounded MarkMoneySum is added, so MarkMoney is the chain's running result
                // across all its rolls.
                item.MarkMoney += Math.Round(report.MarkMoneySum);
                // Only chains still below zero roll on; a chain at zero or above gets no entry in
                // keptBetInfos and disappears when the list is replaced.
                if (item.MarkMoney < 0.0)
                {
                    IEnumerable<BetContentWinnReport> source;
                    BetInfo nextBet = new BetInfo();
                    nextBet.MarkMoney = item.MarkMoney;
                    nextBet.changLongLoation = new Dictionary<Struct_ShuangMianGroup, List<int>>();
                    nextBet.LastBetContent = new List<Struct_UserBet>();
                    // GunDongNum counts the rolls, one more than the chain being settled.
                    nextBet.GunDongNum = item.GunDongNum + 1;
                    double debt = -item.MarkMoney;
                    // If the settled chain had already rolled (GunDongNum 1 or more), the lines
                    // that won are bet again; on its first roll (GunDongNum 0) the lines that lost
                    // are bet again.
                    if (nextBet.GunDongNum > 1)
                    {
                        source = report.WinnReport.Where(a => a.IsWinn);
                    }
                    else
                    {
                        source = report.WinnReport.Where(a => !a.IsWinn);
                    }
                    // Example: MarkMoney -100, two lines in source and MoneyDouble 1.5 give debt
                    // 100 and round(100 / 2 * 1.5) = 75 on each line.
                    double betMoney = Math.Round((debt / ((double) source.Count())) * this.MoneyDouble);
                    if (betMoney > 0.0)
                    {
                        if (!keysIndex.ContainsKey(betMoney))
                        {
                            _Index++;
                            keysIndex.Add(betMoney, _Index);
                        }
                        foreach (BetContentWinnReport betReport in source)
                        {
                            int location = GameTools.LoationToInt(this.S_GameType, betReport.BetContent);
                            string locationChinese = GameTools.GetLocationChinese(this.S_GameType, location);
                            Struct_ShuangMianGroup shuangMianGroup = StaticTools.GetShuangMianGroup(betReport.BetContent);
                            // Lines whose group resolves to 百位大小 are not bet again; a warning
                            // tagged with logName is logged instead.
                            if (shuangMianGroup != Struct_ShuangMianGroup.百位大小)
                            {
                                if (!nextBet.changLongLoation.ContainsKey(shuangMianGroup))
                                {
                                    nextBet.changLongLoation.Add(shuangMianGroup, new List<int>());
                                }
                                // The new line keeps the location and group of the judged line and
                                // takes its value from the current draw.
                                string content = locationChinese + " " + GameTools.GetBallShuangMian(this.S_GameType, shuangMianGroup, planItem.WinningNums, location, false);
                                Struct_UserBet userBet = new Struct_UserBet();
                                userBet.BetContet = content + " @1.93";
                                userBet.BetMoney = betMoney;
                                userBet.BetNum = Class_tools.Tu_string.GetGuid();
                                userBet.GameIndex = planItem.GameIndex;
                                userBet.GameType = this.S_GameType;
                                nextBet.LastBetContent.Add(userBet);
                                // Each output line has the form content$amount{tag}, with the tag
                                // taken from keysIndex.
                                _datas.Add(content + "$" + betMoney.ToString() + "{" + keysIndex[betMoney].ToString() + "}");
                            }
                            else
                            {
                                Class_tools.Tu_System.log(Class_tools.LogRank.Warn, "[{0}] 注意!获取投注内容: " + betReport.BetContent + "的双面类型失败..", new object[] { logName });
                            }
                        }
                        // A chain whose lines were all skipped is not kept.
                        if (nextBet.changLongLoation.Count > 0)
                        {
                            keptBetInfos.Add(nextBet);
                        }
                    }
                }
            }
            // Replacing the list drops every chain that did not roll over; new chains are appended
            // to it below.
            _group.BetInfoList = keptBetInfos;
            // For each group type and selected location, counts how many draws at the end of the
            // history match the current draw's value.
            Dictionary<Struct_ShuangMianGroup, Dictionary<int, int>> loationCut = new Dictionary<Struct_ShuangMianGroup, Dictionary<int, int>>();
            foreach (string name in Enum.GetNames(typeof(Struct_ShuangMianGroup)))
            {
                Struct_ShuangMianGroup SmType = (Struct_ShuangMianGroup) Enum.Parse(typeof(Struct_ShuangMianGroup), name);
                // 百位大小 is never counted. For pk10 every other type is used; for pk10_ssc_nc_Plan
                // and Ssc, 冠亚大小 and 冠亚单双 are also left out; for any other game type nothing is
                // counted.
                if ((SmType != Struct_ShuangMianGroup.百位大小) && ((this.S_GameType == GameType.pk10) || (((this.S_GameType == GameType.pk10_ssc_nc_Plan) || (this.S_GameType == GameType.Ssc)) && ((SmType != Struct_ShuangMianGroup.冠亚大小) && (SmType != Struct_ShuangMianGroup.冠亚单双)))))
                {
                    loationCut.Add(SmType, new Dictionary<int, int>());
                    // Every selected location starts at 0, so a location skipped by the next check
                    // still appears with count 0 and never opens a bet.
                    _group.SelectIndex.ForEach(a => loationCut[SmType].Add(a, 0));
                    foreach (int iLocation in _group.SelectIndex)
                    {
                        // Types other than 前后 are always counted; 前后 is counted for pk10, for any
                        // location below 5, or for pk10_ssc_nc_Plan with a location below 6.
                        if (((SmType != Struct_ShuangMianGroup.前后) || ((this.S_GameType == GameType.pk10_ssc_nc_Plan) && (iLocation < 6))) || ((this.S_GameType == GameType.pk10) || (iLocation < 5)))
                        {
                            string ball = GameTools.GetBallShuangMian(this.S_GameType, SmType, planItem.WinningNums, iLocation, false);
                            // The counter rises on a match and resets to 0 on a miss, so it ends
                            // as the length of the trailing run. History values no, yes, yes give
                            // 0, 1, 2.
                            foreach (Struct_WinningLogInfo winLog in _group.Winhistory)
                            {
                                if (GameTools.GetBallShuangMian(this.S_GameType, SmType, winLog.GameNum, iLocation, false) == ball)
                                {
                                    loationCut[SmType][iLocation]++;
                                }
                                else
                                {
                                    loationCut[SmType][iLocation] = 0;
                                }
                            }
                        }
                    }
                }
            }
            BetInfo newbet = new BetInfo();
            newbet.changLongLoation = new Dictionary<Struct_ShuangMianGroup, List<int>>();
            List<string> betContentCM = new List<string>();
            foreach (KeyValuePair<Struct_ShuangMianGroup, Dictionary<int, int>> groupCut in loationCut)
            {
                foreach (KeyValuePair<int, int> locationCount in groupCut.Value)
                {
                    // Only a run of exactly 2 opens a bet. With 3 history draws that all match,
                    // the count is 3 and no bet is opened.
                    if (locationCount.Value == 2)
                    {
                        string locationChinese = GameTools.GetLocationChinese(this.S_GameType, locationCount.Key);
                        if (!newbet.changLongLoation.ContainsKey(groupCut.Key))
                        {
                            newbet.changLongLoation.Add(groupCut.Key, new List<int>());
                        }
                        // The last argument is true here, while the roll-over lines use false.
                        string content = locationChinese + " " + GameTools.GetBallShuangMian(this.S_GameType, groupCut.Key, planItem.WinningNums, locationCount.Key, true);
                        // New chains always carry the tag {500} and StartMoney as their stake.
                        _datas.Add(content + "$" + this.StartMoney.ToString() + "{500}");
                        betContentCM.Add(content);
                        newbet.changLongLoation[groupCut.Key].Add(locationCount.Key);
                    }
                }
            }
            if (newbet.changLongLoation.Count > 0)
            {
                // The new chain's LastBetContent is built by Tools.CreateUserBetStruct at
                // StartMoney, and the next call judges it like any other chain.
                newbet.LastBetContent = this.Tools.CreateUserBetStruct(this.S_GameType, planItem, _group.PlanInfo, this.StartMoney, betContentCM);
                _group.BetInfoList.Add(newbet);
            }
            return _datas;
        }

        /// <summary>
        /// Follows the same flow as CreateBetContent, but MarkMoney adds up the stake lost on each
        /// roll, and the next stake spreads that sum over the lines that won.
        /// </summary>
        private List<string> CreateBetContent_2(Struct_PlanItem planItem, IPlanGroup group)
        {
            string logName = "双面类型";
            PlanGroup _group = (PlanGroup)group;
            List<string> _datas = new List<string>();
            List<Struct_WinningLogInfo> history = _group.Winhistory;
            if (!this.Tools.GetInGameIndexLastWinnLog(this.S_GameType, this.ExpandInfo.UserPort, planItem, _group.PlanInfo, ref history, 3, true, SortOrder.Ascending))
            {
                return null;
            }
            _group.Winhistory = history;
            if (_group.BetInfoList == null)
            {
                _group.BetInfoList = new List<BetInfo>();
            }
            Dictionary<double, int> keysIndex = new Dictionary<double, int>();
            int _Index = 0;
            List<BetInfo> keptBetInfos = new List<BetInfo>();
            foreach (BetInfo item in _group.BetInfoList)
            {
                List<Struct_UserBet> betContent = new List<Struct_UserBet>(item.LastBetContent);
                Struct_JudgeBetIsWinItem judgeItem = new Struct_JudgeBetIsWinItem();
                judgeItem.betContent = betContent;
                judgeItem.gameType = this.S_GameType;
                judgeItem.LostWinningNums = planItem.WinningNums;
                Struct_WinningReport report = this.Tools.JudgeBetIsWinning(judgeItem);
                // Sums BetMoney over the lines that lost on this draw.
                double lostMoney = report.WinnReport.Where(a => !a.IsWinn).Sum(a => a.BetMoney);
                // Example: two lines of 10 that both lose add 20 to MarkMoney.
                item.MarkMoney += Math.Round(lostMoney);
                // A chain carries on only while the report's MarkMoneySum is below 1. Otherwise
                // nothing is added to keptBetInfos, so the chain is dropped when BetInfoList is
                // replaced below.
                if (report.MarkMoneySum < 1.0)
                {
                    IEnumerable<BetContentWinnReport> source;
                    BetInfo nextBet = new BetInfo();
                    nextBet.MarkMoney = item.MarkMoney;
                    nextBet.changLongLoation = new Dictionary<Struct_ShuangMianGroup, List<int>>();
                    nextBet.LastBetContent = new List<Struct_UserBet>();
                    nextBet.GunDongNum = item.GunDongNum + 1;
                    // Unlike CreateBetContent, the lines that won are always the source, whatever
                    // GunDongNum is.
                    source = report.WinnReport.Where(a => a.IsWinn);
                    // Example: MarkMoney 20, one winning line and MoneyDouble 2 give round(20 / 1
                    // * 2) = 40. If the stake does not come out above zero, the chain gets no
                    // entry and is dropped.
                    double betMoney = Math.Round((item.MarkMoney / ((double) source.Count())) * this.MoneyDouble);
                    if (betMoney > 0.0)
                    {
                        if (!keysIndex.ContainsKey(betMoney))
                        {
                            _Index++;
                            keysIndex.Add(betMoney, _Index);
                        }
                        foreach (BetContentWinnReport betReport in source)
                        {
                            int location = GameTools.LoationToInt(this.S_GameType, betReport.BetContent);
                            string locationChinese = GameTools.GetLocationChinese(this.S_GameType, location);
                            Struct_ShuangMianGroup shuangMianGroup = StaticTools.GetShuangMianGroup(betReport.BetContent);
                            if (shuangMianGroup != Struct_ShuangMianGroup.百位大小)
                            {
                                if (!nextBet.changLongLoation.ContainsKey(shuangMianGroup))
                                {
                                    nextBet.changLongLoation.Add(shuangMianGroup, new List<int>());
                                }
                                string content = locationChinese + " " + GameTools.GetBallShuangMian(this.S_GameType, shuangMianGroup, planItem.WinningNums, location, false);
                                Struct_UserBet userBet = new Struct_UserBet();
                                userBet.BetContet = content + " @1.93";
                                userBet.BetMoney = betMoney;
                                userBet.BetNum = Class_tools.Tu_string.GetGuid();
                                userBet.GameIndex = planItem.GameIndex;
                                userBet.GameType = this.S_GameType;
                                nextBet.LastBetContent.Add(userBet);
                                _datas.Add(content + "$" + betMoney.ToString() + "{" + keysIndex[betMoney].ToString() + "}");
                            }
                            else
                            {
                                Class_tools.Tu_System.log(Class_tools.LogRank.Warn, "[{0}] 注意!获取投注内容: " + betReport.BetContent + "的双面类型失败..", new object[] { logName });
                            }
                        }
                        if (nextBet.changLongLoation.Count > 0)
                        {
                            keptBetInfos.Add(nextBet);
                        }
                    }
                }
            }
            _group.BetInfoList = keptBetInfos;
            // Uses the same trailing-run count, with the same type and location filters, as
            // CreateBetContent.
            Dictionary<Struct_ShuangMianGroup, Dictionary<int, int>> dictLocationCutNum = new Dictionary<Struct_ShuangMianGroup, Dictionary<int, int>>();
            foreach (string name in Enum.GetNames(typeof(Struct_ShuangMianGroup)))
            {
                Struct_ShuangMianGroup SmType = (Struct_ShuangMianGroup)Enum.Parse(typeof(Struct_ShuangMianGroup), name);
                if ((SmType != Struct_ShuangMianGroup.百位大小) && ((this.S_GameType == GameType.pk10) || (((this.S_GameType == GameType.pk10_ssc_nc_Plan) || (this.S_GameType == GameType.Ssc)) && ((SmType != Struct_ShuangMianGroup.冠亚大小) && (SmType != Struct_ShuangMianGroup.冠亚单双)))))
                {
                    dictLocationCutNum.Add(SmType, new Dictionary<int, int>());
                    _group.SelectIndex.ForEach(a => dictLocationCutNum[SmType].Add(a, 0));
                    foreach (int iLocation in _group.SelectIndex)
                    {
                        if (((SmType != Struct_ShuangMianGroup.前后) || ((this.S_GameType == GameType.pk10_ssc_nc_Plan) && (iLocation < 6))) || ((this.S_GameType == GameType.pk10) || (iLocation < 5)))
                        {
                            string ball = GameTools.GetBallShuangMian(this.S_GameType, SmType, planItem.WinningNums, iLocation, false);
                            foreach (Struct_WinningLogInfo winLog in _group.Winhistory)
                            {
                                if (GameTools.GetBallShuangMian(this.S_GameType, SmType, winLog.GameNum, iLocation, false) == ball)
                                {
                                    dictLocationCutNum[SmType][iLocation]++;
                                }
                                else
                                {
                                    dictLocationCutNum[SmType][iLocation] = 0;
                                }
                            }
                        }
                    }
                }
            }
            BetInfo newbet = new BetInfo();
            newbet.changLongLoation = new Dictionary<Struct_ShuangMianGroup, List<int>>();
            List<string> betContentCM = new List<string>();
            foreach (KeyValuePair<Struct_ShuangMianGroup, Dictionary<int, int>> groupCut in dictLocationCutNum)
            {
                foreach (KeyValuePair<int, int> locationCount in groupCut.Value)
                {
                    if (locationCount.Value == 2)
                    {
                        string locationChinese = GameTools.GetLocationChinese(this.S_GameType, locationCount.Key);
                        if (!newbet.changLongLoation.ContainsKey(groupCut.Key))
                        {
                            newbet.changLongLoation.Add(groupCut.Key, new List<int>());
                        }
                        // The value here is taken with false, the same setting the roll-over lines
                        // use.
                        string content = locationChinese + " " + GameTools.GetBallShuangMian(this.S_GameType, groupCut.Key, planItem.WinningNums, locationCount.Key, false);
                        _datas.Add(content + "$" + this.StartMoney.ToString() + "{500}");
                        betContentCM.Add(content);
                        newbet.changLongLoation[groupCut.Key].Add(locationCount.Key);
                    }
                }
            }
            if (newbet.changLongLoation.Count > 0)
            {
                newbet.LastBetContent = this.Tools.CreateUserBetStruct(this.S_GameType, planItem, _group.PlanInfo, this.StartMoney, betContentCM);
                _group.BetInfoList.Add(newbet);
            }
            return _datas;
        }

        /// <summary>
        /// Calls ResetContent on every group's BetMoney and always returns 0.
        /// </summary>
        public double ResetBetMoney()
        {
            double value = 0.0;
            foreach (PlanGroup group in this.ListGroup)
            {
                group.PlanInfo.BetMoney.ResetContent();
            }
            return value;
        }

        /// <summary>
        /// Deserializes confXml into a new PlanInfo and returns it. The current instance is only
        /// updated when Initialize is false and the plan names match.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo item = new PlanInfo();
            item = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, item);
            // A failed parse returns null without changing this plan.
            if (item == null)
            {
                return item;
            }
            if (Initialize)
            {
                return item;
            }
            // A name mismatch shows a message box and returns the parsed item without applying it.
            if (item.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return item;
            }
            this.SetConf(item);
            return item;
        }

        /// <summary>
        /// Copies each setting across. ExpandInfo is merged through SetInfo only when the source
        /// has one, so an existing ExpandInfo object is reused rather than replaced.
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
            this.StartMoney = info.StartMoney;
            this.MoneyDouble = info.MoneyDouble;
            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            // Groups are matched by S_GroupName. A matched group takes the source's PlanInfo
            // settings and a copy of its SelectIndex, an unmatched group is added as the same
            // object, and groups found only in this plan stay.
            foreach (PlanGroup group in info.ListGroup)
            {
                PlanGroup item = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == group.PlanInfo.S_GroupName);
                if (item != null)
                {
                    item.PlanInfo.SetConf(group.PlanInfo);
                    item.SelectIndex = new List<int>(group.SelectIndex);
                }
                else
                {
                    this.ListGroup.Add(group);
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
}
