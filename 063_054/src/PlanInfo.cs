/*
 * Builds bet content and stake amounts for a betting plan that counts, over recent draws, how
 * often each selected position's category (大小, 单双 or 龙虎) repeated or changed between consecutive
 * draws. GetBetData lazily creates a Template_GroupAlone and hands it CreateBetContent and
 * GetMoney as callbacks, passing this plan as well. Settings round-trip through XML: GetConf
 * serializes this object, and SetConf deserializes text and merges it into the live instance group
 * by group. Each PlanGroup carries its own positions, statistic type and 冷热 mode, plus a cached
 * draw history that CreateBetContent refreshes and reuses.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System;
using System.Collections.Generic;
using System.Linq;

namespace _054_位置相同正反统计
{
    public class PlanInfo : IPlanBet
    {
        /// <summary>
        /// Each read builds and initializes a new UC_PlanConf for pk10_nc_ssc and overwrites
        /// UC_Control_, so callers do not share one control instance across reads.
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {


                this.UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.pk10_nc_ssc);

                return UC_Control_;
            }
        }
        private I_UC_control UC_Control_;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public List<GameType> R_SupportGame
        {
            get
            {
                // A new list is returned on every read, so callers can modify it without touching
                // the plan.
                return new List<GameType>() {
                    GameType.pk10_nc_ssc
                };
            }
        }

        public GameType S_GameType
        {
            get
            {
                return this._gameType;
            }

            set
            {
                this._gameType = value;
            }
        }
        GameType _gameType;
       [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string R_PlanGUID
        {
          get
          {
              // Fixed identity string for this plan type; it is not serialized, so every instance
              // reports the same value.
              return "{5C776A59-258A-49CF-BEFC-2EF5114574DC}";
          }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string R_PlanName
        {
            get
            {
                return "位置相同正反统计";
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.莲子心;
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
        /// <summary>
        /// Defaults to "054" but is serialized and replaced by SetConf when a saved configuration
        /// is loaded.
        /// </summary>
        private string S_Index_ = "054"; 
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string R_Versions
        {
            get
            {
                return "1.0";
            }
        }
        public int S_MonitorGameIndex
        {
            get
            {
                return _monitorGameIndex;
            }

            set
            {
                _monitorGameIndex = value;
            }
        }
        int _monitorGameIndex;
        public PlanExpandInfo ExpandInfo
        {
            get
            {
               return this._expandInfo;
            }

            set
            {
                this._expandInfo = value;
            }
        }
        PlanExpandInfo _expandInfo;
        /// <summary>
        /// Properties marked XmlIgnore, such as R_PlanName, WinningStop and Tools, are left out of
        /// the XML and so are not restored by SetConf(string, bool).
        /// </summary>
        public string GetConf()
        {
            string xml= Class_tools.Class_Serialize.XmlSerializeObject(this);
            return xml; 
        }

        public BetPlanMode S_PlanMode
        {
            get
            {
                return this._planMode;
            }

            set
            {
                this._planMode = value;
            }
        }
        BetPlanMode _planMode;
        public QiQiGunConf S_QQGconf
        {
            get
            {
               return _qqgConf;
            }

            set
            {
               _qqgConf = value;
            }
        }
        QiQiGunConf _qqgConf;

        #region 介入条件
        #region 投注用资金
        /// <summary>
        /// 中将结束金额
        /// </summary>
        public double S_GetMoneyEnd
        {
            get
            {
                return _getMoneyEnd;
            }

            set
            {
                _getMoneyEnd = value;
            }
        }
        double _getMoneyEnd;
        /// <summary>
        /// 亏损结束金额
        /// </summary>
        public double S_LostMoneyEnd
        {
            get
            {
                return _lostMoneyEnd;
            }

            set
            {
                _lostMoneyEnd = value;
            }
        }
        double _lostMoneyEnd;
        #endregion

        #endregion

        /// <summary>
        /// 辅助模式方案内容读取的组
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns a new list rather than ListGroup itself, so adding or removing entries
                // in the result does not change the plan's groups; a null ListGroup yields an
                // empty list.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                else
                    return ListGroup.ToList<IPlanGroup>();
            }
        }
       /// <summary>
       /// 开启状态
       /// </summary>
        public bool S_OpenState
        {
            get
            {
                return _openState;
            }

            set
            {
                _openState = value;
            }
        }
        bool _openState;
        /// <summary>
        /// 中奖停止
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WinningStop
        {
            get
            {
                return _winningStop;
            }

            set
            {
                _winningStop = value;
            }
        }
        bool _winningStop;
        /// <summary>
        /// 上一次投注的内容
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Dictionary<String, List<Struct_UserBet>> S_lastBetDataResult
        {
            get
            {
                return _lastBetDataResult;
            }

            set
            {
                _lastBetDataResult = value;
            }
        }


        Dictionary<String, List<Struct_UserBet>> _lastBetDataResult;
        public List<PlanGroup> ListGroup
        {
            get
            {
                return this._listGroup;
            }

            set
            {
                this._listGroup = value;
            }
        }
        List<PlanGroup> _listGroup;
        #region 游戏辅助函数
        private GameTools Tools_
        {
            get
            {
                return _tools;
            }

            set
            {
                _tools = value;
            }
        }
        GameTools _tools;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public GameTools Tools
        {
            get
            {
                // Created lazily on first access and then reused for the life of this instance.
                if (Tools_ == null)
                { Tools_ = new GameTools(); }

                return Tools_;
            }
        }
        #endregion

        /// <summary>
        /// 统计次数
        /// </summary>
        public int statisticsNum
        {
            // Passed to GetInGameIndexLastWinnLog as the number of past draws to gather before
            // counting repeats and changes.
            get
            {
                return _statisticsNum;
            }

            set
            {
                _statisticsNum = value;
            }
        }
        int _statisticsNum;

        /// <summary>
        /// 中奖追加总投注金额
        /// </summary>
        public bool WinAddMoney
        {
            // Read by GetMoney: when true, StartMoney is added to the stake once for each winning
            // entry in the report.
            get
            {
                return this._winAddMoney;
            }

            set
            {
                this._winAddMoney = value;
            }
        }
        bool _winAddMoney;

        /// <summary>
        /// The template and its two callbacks are wired once, on the first call, and then reused
        /// for later calls.
        /// </summary>
        public Dictionary<String, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            if (TemplatePlan== null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
                TemplatePlan.OnGetMoney = GetMoney;
            }


            return TemplatePlan.GetBetData(planItem, this); ;
        }

        private Template_GroupAlone TemplatePlan
        {
            get
            {
                return _templatePlan;
            }

            set
            {
                _templatePlan = value;
            }
        }
        Template_GroupAlone _templatePlan;
        /// <summary>
        /// Derives the stake per selected position. Example: O_LostBetMoney 10, report with 3
        /// losses and 2 wins, WinAddMoney true, StartMoney 5, MaxMoney 100, two positions: 10*2*3 =
        /// 60, plus 5*2 = 70, divided by 2 gives 35.
        /// </summary>
        double GetMoney(Struct_PlanItem planItem, IPlanGroup group)
        {
             
             
            PlanGroup itemgroup = (PlanGroup)group;
            // Starting value when no report is present; it is then divided across positions and
            // clamped below.
            double BetMoneyGroup = itemgroup.PlanInfo.O_LostBetMoney;
             
            // With a non-empty report, the base is scaled by twice the count of losing entries; a
            // report holding only wins therefore gives 0 here, and the floor at StartMoney then
            // applies.
            if (planItem.WinningReport.WinnReport != null && planItem.WinningReport.WinnReport.Count > 0)
            {
                int LostNum = planItem.WinningReport.WinnReport.Where(a => a.IsWinn == false).Count();

                BetMoneyGroup = BetMoneyGroup * 2 * LostNum;
            }


            // Only checks the report for null, so an empty report adds nothing because its win
            // count is 0.
            if (WinAddMoney == true && planItem.WinningReport.WinnReport != null)
            {
                BetMoneyGroup = BetMoneyGroup + this.StartMoney * planItem.WinningReport.WinnReport.Where(a => a.IsWinn == true).Count();
            }




            // Splits the total evenly across the group's selected positions, since
            // CreateBetContent emits one entry per position.
            BetMoneyGroup = BetMoneyGroup / itemgroup.SelectIndex.Count;


            // Raises any value below StartMoney to StartMoney.
            if (BetMoneyGroup < this.StartMoney)
                BetMoneyGroup = this.StartMoney;
            // A value above MaxMoney is also reset to StartMoney, not to MaxMoney; with MaxMoney
            // 30 the 35 from the example above becomes 5.
            if (BetMoneyGroup > this.MaxMoney)
                BetMoneyGroup = this.StartMoney;

            return BetMoneyGroup;
        }
        /// <summary>
        /// Passed as the source argument to the error log when the 冷热 result is not recognized.
        /// </summary>
        const string infolog = "生产数据";
        /// <summary>
        /// Returns one "position category" string per selected position, or null when no draw
        /// history can be obtained.
        /// </summary>
        List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup itemgroup = (PlanGroup)group;





            List<string> NewNum = new List<string>();
           
            //获取统计期号
      
            List<Struct_WinningLogInfo> WinnLog = itemgroup.Winhistory;
            // The group's cached history is passed by ref so the helper can update it, asking for
            // statisticsNum draws in descending order; on false, no content is produced for this
            // group.
            if(!Tools.GetInGameIndexLastWinnLog(this.S_GameType, this.ExpandInfo.UserPort, planItem, itemgroup.PlanInfo, ref WinnLog, this.statisticsNum, true, System.Windows.Forms.SortOrder.Descending))
            {
                return null;
            }
                // The result is stored back on the group so the next call starts from this
                // history.
                itemgroup.Winhistory = WinnLog;

            List<Int32> MyIndex = new List<Int32>();

            // Key true counts comparisons where a position's category matched between two
            // consecutive draws; key false counts comparisons where it changed.
            Dictionary<Boolean, Int32> ResultRank = new Dictionary<bool, int>();
            ResultRank.Add(true, 0);
            ResultRank.Add(false, 0);
            //遍历所有获取期，判断走势体现冷热
            for (int i = 0; i < itemgroup.Winhistory.Count; i++)
            {
                // Each draw is paired only with the one after it, so the last draw is never a
                // first element; 4 draws and 2 positions give 3 pairs times 2 = 6 comparisons.
                if (i + 1 < itemgroup.Winhistory.Count)
                {

                    Struct_WinningLogInfo item = itemgroup.Winhistory[i];
                    Struct_WinningLogInfo itemLast = itemgroup.Winhistory[i + 1];

                    // Positions in SelectIndex are 1-based, hence the position - 1 index into
                    // GameNum.
                    foreach (int index in itemgroup.SelectIndex)
                    {
                        int position = index;
                        String O1 = "";
                        String O2 = "";
                        if (itemgroup.StatisticsType == Struct_ShuangMianGroup.大小)
                        {
                            O1 = GameTools.GetBallNumDaXiao(this.S_GameType, item.GameNum[position - 1]);
                            O2 = GameTools.GetBallNumDaXiao(this.S_GameType, itemLast.GameNum[position - 1]);
                        }
                        else if (itemgroup.StatisticsType == Struct_ShuangMianGroup.单双)
                        {
                            O1 = GameTools.GetBallNumDanShuang(item.GameNum[position - 1]);
                            O2 = GameTools.GetBallNumDanShuang(itemLast.GameNum[position - 1]);
                        }
                        else if (itemgroup.StatisticsType == Struct_ShuangMianGroup.龙虎)
                        {
                            O1 = GameTools.GetBallNumLongHu(this.S_GameType, item.GameNum, position);
                            O2 = GameTools.GetBallNumLongHu(this.S_GameType, itemLast.GameNum, position);
                        }
                        else
                            GameTools.NeedGame();
                        // For an unmatched StatisticsType both strings stay empty, so the
                        // comparison counts as a repeat.
                        if (O1 == O2)
                        {
                            ResultRank[true] += 1;
                        }
                        else
                        { ResultRank[false] += 1; }

                    }

                }

            }

            // Stays false when the 冷热 result is neither "热" nor "冷", which is logged below.
            bool IsHotMedlle = false;


            // The group's mode object decides from the last win state and the current game index
            // which branch applies.
            string DisposeLengSheTypeResult = itemgroup.LengSheType.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex);

            // "热" selects the outcome, repeat or change, with the higher count.
            if (DisposeLengSheTypeResult.Trim() == "热")
            {
                var orderByDescending = ResultRank.OrderByDescending(a => a.Value);
                IsHotMedlle = orderByDescending.First().Key;
            }
            else if (DisposeLengSheTypeResult.Trim() == "冷")
            {
                // "冷" selects the outcome with the lower count; since both keys always exist,
                // First never sees an empty sequence.
                var orderByDescending = ResultRank.OrderBy(a => a.Value);
                IsHotMedlle = orderByDescending.First().Key;
            }
            else
            {
                // Only logs the unrecognized value; content is still built with IsHotMedlle false.
                Class_tools.Tu_System.log.Invoke(Class_tools.LogRank.错误, "[{0}] 无法识别冷热类型:" + DisposeLengSheTypeResult, infolog);
            }


            // Builds content from the current planItem's winning numbers rather than from the
            // history, one entry per selected position in SelectIndex order.
            foreach (int index in itemgroup.SelectIndex)
            {
                int position = index;


                String NumDaXiaoDanShuang = "";

                if (itemgroup.StatisticsType == Struct_ShuangMianGroup.大小)
                {
                    // The negated flag is passed to each helper, so the category produced depends
                    // on whether repeat or change was selected above.
                    NumDaXiaoDanShuang = GameTools.GetBallNumDaXiao(this.S_GameType, planItem.WinningNums[position - 1],!IsHotMedlle);
                }
                else if (itemgroup.StatisticsType == Struct_ShuangMianGroup.单双)
                {
                    NumDaXiaoDanShuang = GameTools.GetBallNumDanShuang(planItem.WinningNums[position - 1],!IsHotMedlle);
                }
                else if (itemgroup.StatisticsType == Struct_ShuangMianGroup.龙虎)
                {
                    NumDaXiaoDanShuang = GameTools.GetBallNumLongHu(this.S_GameType, planItem.WinningNums, position,!IsHotMedlle);
                }
                else
                    GameTools.NeedGame();




                // Entries take the form "location category", joined by a single space.
                string locationChinese = GameTools.GetLocationChinese(this.S_GameType, position);
                NewNum.Add(locationChinese + " " + NumDaXiaoDanShuang);

              
            }


            return NewNum;

        }
        /// <summary>
        /// 重置投注金额
        /// </summary>
        /// <returns></returns>
        public double ResetBetMoney()
        {
            // The group loop does not add to AllBetMoney, so the method returns 0.
            double AllBetMoney = 0;
            //遍历投注组，设置默认投注金额
            foreach (PlanGroup gItem in ListGroup)
            {
                gItem.PlanInfo.BetMoney.ResetContent();
            }


            return AllBetMoney;
        }

        /// <summary>
        /// Deserializes confXml into a fresh PlanInfo. A null result is returned directly; with
        /// Initialize true the result is returned without being copied into this instance;
        /// otherwise a name check runs before SetConf(PlanInfo) merges it.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo Info = new PlanInfo();

            Info = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, Info);


            if (Info == null)
            {
                return Info;
            }


            if (Initialize == true)
            {
                return Info;
            }
            // R_PlanName is compared on both objects; a mismatch shows a message and returns
            // without changing this instance.
            if (Info.R_PlanName != this.R_PlanName)
            {
                System.Windows.Forms.MessageBox.Show("不可以在不同方案之间保存!");

                return Info;
            }

            // The deserialized object is both merged into this instance and returned to the
            // caller.
            SetConf(Info);






            return Info;
        }

        /// <summary>
        /// Lower bound for GetMoney, also the value used when a stake exceeds MaxMoney, and the
        /// amount added per win when WinAddMoney is on.
        /// </summary>
        public double StartMoney
        {
            get
            {
                return this._startMoney;
            }

            set
            {
                this._startMoney = value;
            }
        }
        double _startMoney; 
        public double MaxMoney
        {
            get
            {
                return _maxMoney;
            }

            set
            {
                _maxMoney = value;
            }
        }
        double _maxMoney;

        /// <summary>
        /// Copies scalar settings directly, then merges groups by S_GroupName; groups present only
        /// in this instance are kept.
        /// </summary>
        public void SetConf(PlanInfo info)
        {

            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is merged through SetInfo into the existing object, creating it first if
            // absent; a null source leaves the current value unchanged.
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
            this.StartMoney = info.StartMoney;
            this.MaxMoney = info.MaxMoney;
            this.WinAddMoney = info.WinAddMoney;
            // Ensures the merge loop below has a list to search and append to.
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }


            //保存投注组
            foreach (PlanGroup itemsave in info.ListGroup)
            {
                // Matching by group name updates existing groups in place, so each keeps its
                // cached Winhistory, which is not serialized.
                PlanGroup Setitem = ListGroup.Find(a => a.PlanInfo.S_GroupName == itemsave.PlanInfo.S_GroupName);

                if (Setitem != null)
                {
                    Setitem.PlanInfo.SetConf(itemsave.PlanInfo);
                    // The positions are copied into a new list so later edits to the source group
                    // do not reach this one.
                    Setitem.SelectIndex = new List<int>(itemsave.SelectIndex);
                    Setitem.LengSheType.SetConf(itemsave.LengSheType, false);
                    Setitem.StatisticsType = itemsave.StatisticsType;
                }
                else
                {
                    // Unmatched groups are added by reference rather than copied.
                    ListGroup.Add(itemsave);
                }
            }

        }


        /// <summary>
        /// Shows a message box and always returns an empty string.
        /// </summary>
        public String Help()
        {
            System.Windows.Forms.MessageBox.Show("没有帮助");
            return "";
        }
    }
    /// <summary>
    /// Per-group settings and state used by PlanInfo: the stake data in PlanInfo, the 1-based
    /// positions in SelectIndex, the 冷热 mode, the statistic type, and a history cache refreshed by
    /// CreateBetContent.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        public Struct_PlanGroup PlanInfo
        {
            get
            {
                return _planInfo;
            }

            set
            {
                _planInfo = value;
            }
        }
        Struct_PlanGroup _planInfo;

        /// <summary>
        /// 1-based positions; GetMoney divides by its count and CreateBetContent reads position - 1
        /// from draw numbers.
        /// </summary>
        public List<int> SelectIndex
        {
            get
            {
                return _selectIndex;
            }

            set
            {
                _selectIndex = value;
            }
        }
        List<int> _selectIndex;

        /// <summary>
        /// 冷热模式
        /// </summary>
        public Struct_InWinContentCutMode LengSheType
        {
            get
            {
                return _lengSheType;
            }

            set
            {
                _lengSheType = value;
            }
        }
        Struct_InWinContentCutMode _lengSheType;

        /// <summary>
        /// 统计方式
        /// </summary>
        public Struct_ShuangMianGroup StatisticsType
        {
            get
            {
                return _statisticsType;
            }

            set
            {
                _statisticsType = value;
            }
        }
        Struct_ShuangMianGroup _statisticsType;
        /// <summary>
        /// Runtime cache excluded from XML, so it is empty after deserialization until
        /// CreateBetContent fills it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public List<Struct_WinningLogInfo> Winhistory
        {
            get
            {
                return _winhistory;
            }

            set
            {
                _winhistory = value;
            }
        }
        List<Struct_WinningLogInfo> _winhistory;
    }

}
