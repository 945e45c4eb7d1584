/*
 * Implements a grouped betting plan in which each PlanGroup watches one draw position (or a
 * combined sum) for one configured bet side. Bet generation runs through GetBetData into a
 * Template_GroupAlone, which calls back into CreateBetContent once per group. That method fetches
 * FollowLength + 1 past draws and turns each into a result label with the second CreateBetContent
 * overload. When the labels show the required run of BetContent, it starts a betting sequence and
 * tracks it in the group's StopBuyLength_Update and StopBuyLength_HaveValue fields, which persist
 * between calls but are not serialized. Configuration travels as XML through GetConf and the two
 * SetConf overloads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;

namespace 正反投长龙一起翻倍
{
    /// <summary>
    /// The plan object is serialized with XmlSerializeObject, so every public read-write property
    /// without XmlIgnore becomes part of the saved configuration.
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        private I_UC_control UC_Control_;
        /// <summary>
        /// Each read builds and initializes a fresh UC_PlanConf for PK10XYFT and overwrites the
        /// stored field, so callers do not share one control instance across reads.
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.PK10XYFT);
                return UC_Control_;
            }
        }
        private string S_Index_;

        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanGUID { get { return "{37325B32-3DBF-40CB-A689-5F9D9AF1BC14}"; } }

        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanName { get { return "跟反长龙"; } }
        /// <summary>
        /// A null, empty or whitespace-only stored value reads back as the fixed default, so the
        /// getter never returns blank.
        /// </summary>
        public string S_Index
        {
            get
            {
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "885_A";
                }
                return S_Index_;
            }
            set
            {
                S_Index_ = value;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public BetPlanType R_PlanType { get { return BetPlanType.GROUP; } }
        [System.Xml.Serialization.XmlIgnore]
        public string R_Versions { get { return "1.1"; } }
        public int S_MonitorGameIndex { get; set; }
        public PlanExpandInfo ExpandInfo { get; set; }

        /// <summary>
        /// Serializes the whole plan, including ListGroup, into the XML string that SetConf(string,
        /// bool) later reads back.
        /// </summary>
        public string GetConf()
        {
            string confxml = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return confxml;
        }
        /// <summary>
        /// Merges another plan's settings into this instance instead of replacing it, so existing
        /// group objects and their runtime streak counters survive a reload.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is merged through SetInfo rather than reassigned, and a null incoming
            // ExpandInfo leaves the current one untouched.
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null)
                {
                    ExpandInfo = new PlanExpandInfo();
                }
                ExpandInfo.SetInfo(info.ExpandInfo);
            }

            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;

            // ListGroup can be null after construction or deserialization, so it is created here
            // before groups are merged.
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }


            // Groups are matched by S_GroupName. A match is updated in place, an unmatched
            // incoming group is added as the same object, and groups missing from info are kept.
            foreach (PlanGroup item in info.ListGroup)
            {
                PlanGroup group = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (group != null)
                {
                    group.PlanInfo.SetConf(item.PlanInfo);
                    group.LoationIndex = item.LoationIndex;
                    group.BetContent = item.BetContent;
                    group.FollowLength = item.FollowLength;
                    group.StopBuyLength = item.StopBuyLength;
                }
                else
                {
                    ListGroup.Add(item);
                }
            }
        }
        /// <summary>
        /// Deserializes the XML into a new PlanInfo and always returns that object, or null when
        /// deserialization fails.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo info = new PlanInfo();
            info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, info);
            if (info == null)
            {
                return info;
            }
            // With Initialize set, the parsed plan is returned without being merged into this
            // instance.
            if (Initialize)
            {

                return info;
            }
            // Plan names are compared before merging so that XML from a different plan is not
            // applied here; on a mismatch the user sees a message box and nothing is merged.
            if (info.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }
            this.SetConf(info);
            return info;
        }
        public BetPlanMode S_PlanMode { get; set; }
        public QiQiGunConf S_QQGconf { get; set; }
        public double S_GetMoneyEnd { get; set; }
        public double S_LostMoneyEnd { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            // Builds a new list on every read, so adding to or removing from the result does not
            // change ListGroup; a null ListGroup yields an empty list.
            get
            {
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return ListGroup.ToList<IPlanGroup>();
            }
        }

        public List<PlanGroup> ListGroup { get; set; }

        /// <summary>
        /// 公用方法
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private GameTools Tools_ { get; set; }
        /// <summary>
        /// 公用方法
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public GameTools Tools
        {
            // Created lazily on first use and reused after that; it is marked XmlIgnore so it
            // never enters the saved XML.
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
        /// 标记注间(没有用的参数)
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public double MarkMoney { get; set; }
        private Template_GroupAlone TemplatePlan { get; set; }
        /// <summary>
        /// The template is created on first call and keeps the CreateBetContent callback, so later
        /// calls reuse the same template instance.
        /// </summary>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// Returns null when the history fetch fails and an empty list when no bet is due;
        /// otherwise it returns one entry of the form location, a space, then the
        /// traditional-Chinese BetContent.
        /// </summary>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            string StrDebug = "生产数据";
            PlanGroup itemGroup = (PlanGroup)group;

            List<string> CreateContent = new List<string>();
            List<Struct_WinningLogInfo> listLastLog = group.PlanInfo.HistoryWinLog;

            // Requests FollowLength + 1 draws before planItem.GameIndex in descending order; for
            // FollowLength 3 this asks for 4 draws.
            if (!this.Tools.GetInGameIndexLastWinnLog(this.S_GameType, this.ExpandInfo.UserPort,
                planItem, itemGroup.PlanInfo,
                ref listLastLog,
                itemGroup.FollowLength + 1, true, SortOrder.Descending))
            {
                Tu_System.log(LogRank.Info, "[{0}] 注意! 取期号" + planItem.GameIndex + "前的" + (itemGroup.FollowLength + 1) + "期失败! ", StrDebug);
                return null;
            }
            // The fetched history is stored back on the group, and the label loop below reads it
            // from there.
            group.PlanInfo.HistoryWinLog = listLastLog;

            if (itemGroup.LostBetData == null)
            {
                itemGroup.LostBetData = new List<Struct_UserBet>();
            }

            bool LastIsWin = planItem.LastIsWin;
            bool ForCount = true;
            List<string> ltem = new List<string>();

            int Size = 0;
            // Each past draw normally yields one label, such as location plus big/small, so ltem
            // runs parallel to HistoryWinLog.
            foreach (Struct_WinningLogInfo item in itemGroup.PlanInfo.HistoryWinLog)
            {
                ltem.AddRange(CreateBetContent(item.GameNum, itemGroup));
                Size++;
            }

            // When the last two labels differ and no sequence is running, the last label is
            // dropped and duplicates are removed. For example, labels A,A,A,B become [A], while
            // A,B,A,B become [A,B].
            if (ltem.Count >= 2 && ltem[ltem.Count - 1] != ltem[ltem.Count - 2])
            {
                if (!itemGroup.StopBuyLength_HaveValue)
                {
                    ltem.RemoveAt(ltem.Count - 1);
                    ltem = (ltem.Distinct()).ToList();
                }
            }

            if (itemGroup.StopBuyLength_HaveValue)
            {
                // An active sequence ends and returns an empty list if the previous bet lost, or
                // once StopBuyLength_Update reaches StopBuyLength - FollowLength.
                if (!LastIsWin)
                {
                    itemGroup.StopBuyLength_HaveValue = false;
                    return CreateContent;
                }
                else if (itemGroup.StopBuyLength_Update >= itemGroup.StopBuyLength - itemGroup.FollowLength)
                {
                    itemGroup.StopBuyLength_HaveValue = false;
                    return CreateContent;
                }
                else
                {
                    // A winning sequence continues: the counter advances, and the location prefix
                    // is taken from the current draw's label and paired with BetContent.
                    itemGroup.StopBuyLength_Update += 1; ;
                    CreateContent = CreateBetContent(planItem.WinningNums, itemGroup);
                    string ball = Tu_string.GetLeft_k(CreateContent[0], " ");
                    CreateContent.Clear();
                    CreateContent.Add(ball + " " + Tu_string.ToTraditionalChinese(itemGroup.BetContent.ToString()));
                }
            }
            else
            {
                // A new sequence starts only when ltem has reduced to a single label containing
                // BetContent. Labels that are all equal are never deduplicated, so for
                // FollowLength of 1 or more they keep a count above 1 and do not trigger.
                if (ltem.Count <= 1 && ltem.Exists(a => a.Contains(Tu_string.ToTraditionalChinese(itemGroup.BetContent.ToString()))))
                {
                    itemGroup.StopBuyLength_HaveValue = true;
                    itemGroup.StopBuyLength_Update = 0;
                    CreateContent = CreateBetContent(planItem.WinningNums, itemGroup);
                    string ball = Tu_string.GetLeft_k(CreateContent[0].ToString(), " ");
                    CreateContent.Clear();
                    CreateContent.Add(ball + " " + Tu_string.ToTraditionalChinese(itemGroup.BetContent.ToString()));
                    // The counter ends at 1 after the first bet. With FollowLength 3 and
                    // StopBuyLength 6 the limit is 3, so at most three bets are placed: this one,
                    // then one each at counter 1 and 2.
                    itemGroup.StopBuyLength_Update += 1;
                }

            }

            return CreateContent;
        }


        /// <summary>
        /// Clears LostCreateBet and replaces LostBetData with a copy of list, but only when list is
        /// non-empty; an empty list keeps the previous data.
        /// </summary>
        private static void CreateEnd(Struct_PlanItem planItem, IPlanGroup group, List<Struct_UserBet> list)
        {
            PlanGroup itemPlan = (PlanGroup)group;
            itemPlan.LostCreateBet = false;
            if (list.Count > 0)
            {
                itemPlan.LostBetData = new List<Struct_UserBet>(list);
            }
        }

        /// <summary>
        /// Turns one draw into result labels for the group's location, using a 1-based LoationIndex
        /// into the draw numbers.
        /// </summary>
        private List<string> CreateBetContent(List<int> WinningNums, PlanGroup itemGroup)
        {
            List<string> Bet_Content = new List<string>();
            int BallNum = 0;
            string BallChinese = "";
            List<int> SpecialIndex = StaticTools.GetGameScopeLoation(this.S_GameType);
            // Indexes within the game's location scope read a single ball. Larger indexes fall
            // through to a combined value: the first two balls for PK10SC and PK10XYFT, so 3 and 7
            // give 10, or the sum of all balls otherwise.
            if (itemGroup.LoationIndex <= StaticTools.GetGameScopeLoation(this.S_GameType).Count)
            {
                BallNum = WinningNums[itemGroup.LoationIndex - 1];
                BallChinese = GameTools.GetLocationChinese(this.S_GameType, itemGroup.LoationIndex);
            }
            else
            {
                if (this.S_GameType == GameType.PK10SC || this.S_GameType == GameType.PK10XYFT)
                {
                    BallChinese = "冠亞";
                    BallNum = (WinningNums[0] + WinningNums[1]);
                }
                else
                {
                    BallChinese = "總和";
                    BallNum = WinningNums.Sum();
                }
            }

            // The final argument tells the big/small check that BallNum is a combined sum rather
            // than a single ball.
            if (itemGroup.BetContent == BetType.大 || itemGroup.BetContent == BetType.小)
            {
                Bet_Content.Add(BallChinese + " " + GameTools.GetBallNumDaXiao(this.S_GameType, BallNum, false, itemGroup.LoationIndex > SpecialIndex.Count));
            }
            else if (itemGroup.BetContent == BetType.单 || itemGroup.BetContent == BetType.双)
            {
                Bet_Content.Add(BallChinese + " " + GameTools.GetBallNumDanShuang(BallNum, false));
            }
            // Dragon/tiger labels are only produced for LoationIndex below 6; otherwise a dragon
            // or tiger group gets an empty list.
            if (itemGroup.LoationIndex < 6)
            {
                if (itemGroup.BetContent == BetType.龙 || itemGroup.BetContent == BetType.虎)
                {
                    Bet_Content.Add(BallChinese + " " + GameTools.GetBallNumLongHu(this.S_GameType, WinningNums, itemGroup.LoationIndex, false));
                }
            }
            return Bet_Content;
        }


        /// <summary>
        /// 判断上一期是否中奖
        /// </summary>
        /// <param name="WinningNums">开奖结果</param>
        /// <param name="odds">下注赔率</param>
        /// <param name="itemGroup">计划明细参数</param>
        /// <param name="markMoney">注单金额</param>
        /// <returns></returns>
        private bool CheckLastIsWinning(List<int> WinningNums, double odds, IPlanGroup itemGroup, out double markMoney)
        {
            bool Result = false;
            markMoney = 0;
            // Judging happens only when a lost game index is recorded; otherwise the result is
            // false and markMoney stays 0.
            if (!string.IsNullOrWhiteSpace(itemGroup.PlanInfo.O_LostGameIndex))
            {
                List<Struct_UserBet> StrUserBet = itemGroup.PlanInfo.O_LostBetContent;
                // StrUserBet is passed by ref, so the MarkMoney total below is summed over the
                // list as it stands after judging.
                Result = this.Tools.JudgeBetIsWinning(this.S_GameType, ref StrUserBet, WinningNums, odds, true, null);
                foreach (Struct_UserBet item in StrUserBet)
                {
                    markMoney += item.MarkMoney;
                }
            }
            return Result;
        }
        #region 用不着的代码
        /// <summary>
        /// Adds up O_LastBetMarkMoney over open groups, then asks the group's BetMoney for the
        /// amount at planItem.GameIndex and parses it as a double.
        /// </summary>
        public double GetMoney(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup itemGroup = (PlanGroup)group;
            double _tempBetMoney = 0;

            List<IPlanGroup> itemPlanGroup_List = this.R_PlanGroupList;
            double _allBetMoney = 0;

            foreach (IPlanGroup item in itemPlanGroup_List)
            {
                if (item.PlanInfo.S_OpenState)
                {
                    _allBetMoney += item.PlanInfo.O_LastBetMarkMoney;
                }
            }
            // The flag is true whenever the summed amount is zero or more and false only when it
            // is negative.
            bool _judgeIndex = false;
            if (_allBetMoney >= 0)
            {
                _judgeIndex = true;
            }
            _tempBetMoney = Class_tools.Tu_string.TryParseDouble(itemGroup.PlanInfo.BetMoney.GetDisposeLoation(_judgeIndex, planItem.GameIndex), false);
            return _tempBetMoney;
        }
        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }
        public bool S_OpenState { get; set; }
        #region 计划基础属性和方法
        [System.Xml.Serialization.XmlIgnore]
        public bool WinningStop { get; set; }
        #endregion

        #endregion
        #region 投注一样时不用做处理

        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        private string O_LastBetDataResultGameIndex { get; set; }

        /// <summary>
        /// Resets the BetMoney content of every group and returns 0.
        /// </summary>
        public double ResetBetMoney()
        {
            double oldValue = 0;
            foreach (PlanGroup item in this.ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return oldValue;
        }
        #endregion
        /// <summary>
        /// Lists the four PK10-type games the plan accepts; a new list is built on every read.
        /// </summary>
        public List<GameType> R_SupportGame
        {
            get
            {
                return new List<GameType>() { 
                GameType.PK10XYFT,GameType.PK10,GameType.PK10PKS,GameType.PK10SC };
            }
        }
        public GameType S_GameType { get; set; }
    }
    /// <summary>
    /// Holds one group's settings, which are serialized, and its streak state, which is kept in
    /// memory only.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        public Struct_PlanGroup PlanInfo { get; set; }
        public int GroupIndex { get; set; }
        public int LoationIndex { get; set; }
        public BetType BetContent { get; set; }
        public int FollowLength { get; set; }
        /// <summary>
        /// Together with FollowLength this sets the sequence length: at most StopBuyLength -
        /// FollowLength bets per triggered run.
        /// </summary>
        public int StopBuyLength { get; set; }
        /// <summary>
        /// 用于计数跟反指定次数
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int FollowLength_Sum { get; set; }
        /// <summary>
        /// Counts bets placed in the current run and is reset to 0 whenever a run starts.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int StopBuyLength_Update = 0;
        /// <summary>
        /// True while a betting run is active; CreateBetContent clears it after a loss or when the
        /// limit is reached.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool StopBuyLength_HaveValue = false;
        public bool LostCreateBet { get; set; }
        public bool LostIsWin { get; set; }
        public List<Struct_UserBet> LostBetData { get; set; }
    }
}
