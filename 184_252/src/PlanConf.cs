/*
 * Holds the settings of one betting plan, writes them to and reads them from XML, and builds the
 * bets for each round. Bet building goes through a Template_GroupAlone created on first use. That
 * template calls back into CreateBetContent for each PlanGroup. Each group reads recent draw
 * history, records on which positions its selected number reappears, and names a position to bet
 * on. When FanTou is set, GetBetData replaces each set of equally priced bets with bets on the
 * other positions in the game's range. SetConf copies settings from a parsed copy and merges
 * groups by group name.
 */
using OpenForBrinobex;
using Class_tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OpenForBrinobex.Template;
using OpenForBrinobex.StructY;
using System.Xml.Serialization;

namespace _252_位置冷热排名下注
{
   
    // 方案属性

    public class PlanInfo : IPlanBet
    {
        private I_UC_control UC_Control_;
        /// <summary>
        /// Each read builds a new UC_PlanConf and overwrites UC_Control_, so a caller that needs
        /// one instance should keep the returned reference.
        /// </summary>
        public  I_UC_control UC_Control => UC_Control_ = new UC_PlanConf();
        
        #region 必须属性
            [XmlIgnore] public String R_PlanGUID => "{B1047218-AA5A-4883-8E06-C4F5FFFCA524}";

        [XmlIgnore] public String R_PlanName => "位置冷热排名下注";

        [XmlIgnore] public BetPlanType R_PlanType => BetPlanType.Normal;

        [XmlIgnore] public String R_Versions => "1.0";

        #endregion



        private String S_Index_;
        /// <summary>
        /// An empty or whitespace-only stored value reads back as the default label, so the getter
        /// never returns a blank string.
        /// </summary>
        public String S_Index { get {
                if (String.IsNullOrWhiteSpace(S_Index_))
                    return "方案252";
                else
                    return S_Index_;
            } set {
                S_Index_ = value;
            }
        }
        public Int32 S_MonitorGameIndex { get;  set; } = 0;
        
        public PlanExpandInfo ExpandInfo { get; set; } = null;







        
        public BetPlanMode S_PlanMode { get; set; }
        public QiQiGunConf S_QQGconf { get; set; }
        public double S_GetMoneyEnd { get; set; } = 0.0d;
        public double S_LostMoneyEnd { get; set; } = 0.0d;
        /// <summary>
        /// Rebuilt from ListGroup on every read; when ListGroup is unset, this returns an empty
        /// list rather than null.
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                if (ListGroup == null)
                    return new List<IPlanGroup>();
                else
                    return ListGroup.ToList<IPlanGroup>();
            }
        }
        public List<PlanGroup> ListGroup { get; set; }

        private GameTools Tools_;
        /// <summary>
        /// Created on first access and reused after that.
        /// </summary>
        [XmlIgnore]
        public GameTools Tools { get {
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            } }

        [XmlIgnore]
        public double MarkMoney { get; set; } = 0;

        public bool FanTou { get; set; } = false;

        /// <summary>
        /// Produces the XML that SetConf(String, Boolean) reads back; members marked XmlIgnore are
        /// left out.
        /// </summary>
        public String GetConf()
        {
            var XmlStr = Class_Serialize.XmlSerializeObject(this);
            return XmlStr;
        }


        /// <summary>
        /// Copies settings from info into this instance. ExpandInfo is updated in place through
        /// SetInfo only when info carries one; a null there leaves the current value as it is.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            S_GameType = info.S_GameType;
            S_OpenState= info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            if (info.ExpandInfo != null)
            {
                if(ExpandInfo == null)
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
            FanTou = info.FanTou;
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            // Groups are matched by S_GroupName. A match keeps the existing object and copies
            // settings into it, while an unmatched group object from info is added by reference.
            // Groups that are absent from info stay in the list.
            foreach (var item in info.ListGroup)
            {
                var tmp = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);

                if (tmp != null)
                {
                    tmp.PlanInfo.SetConf(item.PlanInfo);
                    tmp.SelectIndex = item.SelectIndex;
                    // Takes a new list, so later changes to the source group's LastNums do not
                    // reach this group.
                    tmp.LastNums = new List<int>(item.LastNums);
                }
                else {
                    ListGroup.Add(item);
                }
            }
        }
        /// <summary>
        /// Parses confXml and returns the result in every branch; only the final branch merges it
        /// into this instance. With Initialize set, the parsed plan is returned and this one is
        /// left unchanged.
        /// </summary>
        public IPlanBet SetConf(String confXml,Boolean Initialize)
        {
            var _info = new PlanInfo();
            _info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, _info);
            // A failed parse hands null back to the caller.
            if (_info == null)
            {
                return _info;
            }
            else if(Initialize)
            {
                return _info;
            }
            else if (_info.R_PlanName != R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return _info;
            }
            else
            {
                SetConf(_info);
                return _info;
            }

        }
        /// <summary>
        /// Built on the first call to GetBetData, with CreateBetContent attached as its content
        /// callback.
        /// </summary>
        private Template_GroupAlone TemplatePlan { get; set; }= null;
        /// <returns>过滤出来的结果</returns>
        public Dictionary<String, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            var res = TemplatePlan.GetBetData(planItem, this);
            // Reverse mode: within each result key, bets that share a BetMoney are replaced by
            // bets on every in-scope position they do not already cover.
            if (FanTou)
            {
                //反投注
                var newRes = new Dictionary<String, List<Struct_UserBet>>();
                foreach (var item in res)
                {

                    int index = 1;
                    var group = item.Value.GroupBy(a => a.BetMoney);

                    newRes.Add(item.Key, new List<Struct_UserBet>());

                    foreach (var g in group)
                    {
                        // Incremented before use, so the first money group gets QQgunGroup 2, the
                        // next gets 3, and so on.
                        index++;
                        var HasLoation = new List<int>();
                        int tagretNum = 0;
                        foreach (var bet in g)
                        {
                            // The part of the bet content before "@" is read as a location, a
                            // space, then a number, so c1[0] is the location name and c1[1] is the
                            // number. tagretNum ends up holding the number from the last bet in
                            // the group.
                            string[] c1 = Tu_string.GetLeft_k(bet.BetContet, "@").Split(' ');
                            tagretNum = Tu_string.TryParseInt(c1[1], false);
                            int loation = GameTools.LoationToInt(S_GameType, c1[0]);
                            if (!HasLoation.Contains(loation))
                            {
                                HasLoation.Add(loation);
                            }
                        }
                        // Example: with a scope of positions 1 to 5 and a group holding bets on
                        // positions 1 and 3 for number 7, this yields three new bets on positions
                        // 2, 4 and 5 for number 7. Each new bet is cloned from the group's first
                        // bet.
                        StaticTools.GetGameScopeLoation(S_GameType).ForEach(n =>
                        {
                            if (!HasLoation.Contains(n))
                            {
                                var newBetContent = g.First().Clone();
                                newBetContent.BetContet = GameTools.GetLocationChinese(S_GameType, n) + " " + tagretNum + " @10";
                                newBetContent.QQgunGroup = index;
                                newRes[item.Key].Add(newBetContent);
                            }
                        });
                    }
                }
                res = newRes;
            }
            return res;
        }
        /// <summary>
        /// Callback for Template_GroupAlone. It returns one bet string for each LastNums entry of
        /// the group that is satisfied, or null if history cannot be fetched.
        /// </summary>
        private List<String> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            var tmpGroup = (PlanGroup)group;
            //获取历史记录
            var ClassName = "生产数据";
            var res = new List<String>();
            //获取历史记录
            var HistoryWinLog = tmpGroup.PlanInfo.HistoryWinLog;
            // Requests up to 100 past results before planItem, sorted in descending order, into
            // the group's own HistoryWinLog. That log is written back only when the fetch
            // succeeds.
            var IsOK = Tools.GetInGameIndexLastWinnLog(
                S_GameType, ExpandInfo.UserPort, planItem,
                tmpGroup.PlanInfo, ref HistoryWinLog,
                100, true, SortOrder.Descending);
            if (!IsOK)
            {
                Tu_System.log(LogRank.Error, "[{0}] 注意! 取期号" + planItem.GameIndex + "前的五十期失败! ", new object[] { ClassName });
                return null;
            }
            tmpGroup.PlanInfo.HistoryWinLog = HistoryWinLog;
            // Each LastNums entry is a count: the loop walks adjacent pairs of records, collects
            // distinct positions, and stops at the entry-th new position.
            foreach (var item in tmpGroup.LastNums)
            {
                var template = new List<int>();
                for (int i = 0; i + 1 < tmpGroup.PlanInfo.HistoryWinLog.Count; i++)
                {
                    // Limits the scan to the first 100 pairs of records.
                    if (i + 1 > 100)
                    {
                        break;
                    }
                    var logNext = tmpGroup.PlanInfo.HistoryWinLog[i + 1];
                    var log = tmpGroup.PlanInfo.HistoryWinLog[i];
                    // SelectIndex is 1-based. The number at that position in record i+1 is looked
                    // up in record i to get its 1-based position there. A number that is absent
                    // gives 0, which is collected like any other position.
                    var targetNum = logNext.GameNum[tmpGroup.SelectIndex - 1];
                    var index = log.GameNum.FindIndex(a => a == targetNum ) + 1;
                    if (!template.Contains(index))
                    {
                        template.Add(index);
                        // Example: with SelectIndex 2, pairs giving positions 1, 1, 4, 2 and an
                        // entry of 3 collect [1, 4, 2] and stop on 2. The bet is then position 2's
                        // name followed by planItem's winning number at position 2. If fewer
                        // distinct positions appear, this entry adds nothing.
                        if (template.Count >= item)
                        {
                            res.Add(GameTools.GetLocationChinese(S_GameType,index) + " "  + planItem.WinningNums[tmpGroup.SelectIndex-1]);
                            break;
                        }
                    }
                }
            }
            return res;
        }
        public String Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }

        [XmlIgnore]
        public Boolean WinningStop { get; set; } = false;

        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; } = null;
        [XmlIgnore]
        private String O_LastBetDataResultGameIndex { get; set; } = null;

        /// <summary>
        /// Clears the bet money state of each group; the returned value is always 0.
        /// </summary>
        public Double ResetBetMoney()
        {
            Double _double = 0;
            foreach (PlanGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return _double;
        }
        public Boolean S_OpenState { get; set; }

        public List<GameType> R_SupportGame
        {
            get
            {
                // A new list is built on each read.
                return new List<GameType>() {
                    GameType.PC,
                    GameType.SSC,
                    GameType.PK10,
                    GameType.KLC,
                };
            }
        }

        public GameType S_GameType { get; set; }
    }
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        public Struct_PlanGroup PlanInfo { get; set; }
        public Int32 GroupIndex { get; set; }
        /// <summary>
        /// 1-based position whose number CreateBetContent tracks and whose winning number it bets
        /// on.
        /// </summary>
        public int SelectIndex { get; set; }
        /// <summary>
        /// Counts of distinct positions; each entry can add one bet string per round.
        /// </summary>
        public List<int> LastNums { get; set; }
    }
}
