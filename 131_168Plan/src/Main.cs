/*
 * Builds PK10 bets by matching the recent two-sided results of one chosen position against user
 * rules of the form key=value, where each character of the value becomes one entry of a stepped
 * (步进) bet sequence. PlanInfo holds the saved settings and the groups. GetBetData hands each group
 * to a Template_GroupAlone, which calls back CreateBetContent. That callback fetches the last
 * StatisticsNum results, joins them into a pattern string, finds the longest matching key, and
 * keeps the sequence in the group until a win or its end. GetConf and SetConf carry the settings
 * through XML, while XmlIgnore members hold runtime state that is rebuilt rather than saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenForYouyi;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Collections;
using Class_tools;
using OpenForYouyi.Template;
using OpenForYouyi.StructY;

namespace _168_指定路子顺序下注_Plan
{
    public class PlanInfo : IPlanBet
    {
        I_UC_control UC_Control_ = null;
        /// <summary>
        /// Every read builds a new UC_PlanConf, initialised for PK10, and overwrites the field, so
        /// each caller gets a fresh control instead of a shared one.
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.Game_PK10);
                return UC_Control_;
            }
        }
        GameType _Game_Type;
        string S_Index_ = "方案168";
        /// <summary>
        /// A new single-item list is returned on each read, so changing the returned list has no
        /// effect on the plan.
        /// </summary>
        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                return new List<GameType>() { GameType.Game_PK10 };
            }
        }

        public GameType S_GameType
        {
            get
            {
                return _Game_Type;
            }

            set
            {
                _Game_Type = value;
            }
        }
        [XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                return "{3F641A85-34C6-445E-9CDD-155F5032ECBD}";
            }
        }
        /// <summary>
        /// SetConf(string, bool) compares this name with the deserialized one to refuse settings
        /// that belong to a different plan.
        /// </summary>
        [XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "指定路子顺序下注";
            }
        }
        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.赢后转变方案;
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
                return "1.3";
            }
        }
        int _S_MonitorGameIndex=0;
        public int S_MonitorGameIndex
        {
            get
            {
                return _S_MonitorGameIndex;
            }

            set
            {
                _S_MonitorGameIndex = value;
            }
        }
        private PlanExpandInfo expandInfo_ = null;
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

        /// <summary>
        /// Serializes the whole object except members marked XmlIgnore; SetConf(string, bool) reads
        /// this text back.
        /// </summary>
        public string GetConf()
        {
            string sxml = Class_Serialize.XmlSerializeObject(this);
            return sxml;
        }
        BetPlanMode _S_PlanMode;
        public BetPlanMode S_PlanMode
        {
            get
            {
                return _S_PlanMode;
            }

            set
            {
                _S_PlanMode = value;
            }
        }
        QiQiGunConf _S_QQGconf;
        public QiQiGunConf S_QQGconf
        {
            get
            {
                return _S_QQGconf;
            }

            set
            {
                _S_QQGconf = value;
            }
        }
        double _S_GetMoneyEnd;
        public double S_GetMoneyEnd
        {
            get
            {
                return _S_GetMoneyEnd;
            }

            set
            {
                _S_GetMoneyEnd = value;
            }
        }
        double _S_LostMoneyEnd;
        public double S_LostMoneyEnd
        {
            get
            {
                return _S_LostMoneyEnd;
            }

            set
            {
                _S_LostMoneyEnd = value;
            }
        }
        /// <summary>
        /// Returns a copy of ListGroup, or an empty list while no groups are loaded, so callers
        /// never receive null.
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
                else
                    return ListGroup.ToList<IPlanGroup>();
            }
        }

        bool _S_OpenState;
        public bool S_OpenState
        {
            get
            {
                return _S_OpenState;
            }

            set
            {
                _S_OpenState = value;
            }
        }
        /// <summary>
        /// WinningStop is runtime-only and is not written by GetConf.
        /// </summary>
        bool m_StopWinning=false;
        [XmlIgnore]
        public bool WinningStop
        {
            get
            {
                return m_StopWinning;
            }

            set
            {
                m_StopWinning = value;
            }
        }
        Dictionary<string, List<Struct_UserBet>> _S_lastBetDataResult = null;
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get
            {
                return _S_lastBetDataResult;
            }

            set
            {
                _S_lastBetDataResult = value;
            }
        }
        /// <summary>
        /// Number of past results fetched for pattern matching; a value below 1 makes
        /// CreateBetContent set it to the longest rule key length.
        /// </summary>
        int S_StatisticsNum;

        public int StatisticsNum
        {
            get
            {
                return S_StatisticsNum;
            }

            set
            {
                S_StatisticsNum = value;
            }
        }
        List<PlanGroup> ListGroup_ = null;
        public List<PlanGroup> ListGroup
        {
            get { return ListGroup_; }
            set { ListGroup_ = value; }
        }

        GameTools Tools__ = null;
        GameTools Tools_
        {
            get
            {
                return Tools__;
            }

            set
            {
                Tools__ = value;
            }
        }
        /// <summary>
        /// Created lazily on first read and then reused for every later call.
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

        /// <summary>
        /// Each entry is a rule: the text left of "=" is the pattern key and the text right of it
        /// is the bet sequence.
        /// </summary>
        List<string> S_LuZiStr;


        public List<string> LuZiStr
        {
            get
            {
                return S_LuZiStr;
            }

            set
            {
                S_LuZiStr = value;
            }
        }
        /// <summary>
        /// Chooses which two-sided category GetBallShuangMian reports for each past result.
        /// </summary>
        Struct_ShuangMianGroup S_TwoType;

        public Struct_ShuangMianGroup TwoType
        {
            get
            {
                return S_TwoType;
            }

            set
            {
                S_TwoType = value;
            }
        }

        /// <summary>
        /// Created on the first GetBetData call, with CreateBetContent wired in as its per-group
        /// callback.
        /// </summary>
        Template_GroupAlone TemplatePlan;
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = new delegateCreateBetContent(CreateBetContent);
            }
            return TemplatePlan.GetBetData(planItem, this);
        }
        
        /// <summary>
        /// Returns null when the history fetch fails, an empty list when no sequence is active, and
        /// otherwise one formatted bet for the group's position.
        /// </summary>
        List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup MyPlanGroup = group as PlanGroup;
            if (StatisticsNum < 1)
            {
                StatisticsNum = S_LuZiStr.Max(a => a.GetLeft_k("=").Length);
            }
            // The history list is passed by ref, so the fetched results are stored back on the
            // group.
            List<Struct_WinningLogInfo> Winhistory = MyPlanGroup.Winhistory;
            if (!Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, MyPlanGroup.PlanInfo, ref Winhistory, StatisticsNum, true, SortOrder.Descending))
            {
                return null;
            }
            MyPlanGroup.Winhistory = Winhistory;
            // A win or a finished sequence drops the current sequence, so a new pattern lookup
            // runs on this same call.
            if (planItem.LastIsWin || (MyPlanGroup.BetContent != null && MyPlanGroup.BetContent.IsCutEnd))
            {
                MyPlanGroup.BetContent = null;
            }
            if (MyPlanGroup.BetContent == null)
            {
                // The rule map is built once per group and reused; for duplicate keys the first
                // rule wins, and SetConf nulls it so new rules take effect.
                if (MyPlanGroup.Dic_LuZiInBet == null)
                {
                    MyPlanGroup.Dic_LuZiInBet = new Dictionary<string, string>();
                    foreach (var item in S_LuZiStr)
                    {
                        string s1 = item.GetLeft_k("=").Trim();
                        string s2 = item.GetRight_K("=", false).Trim();
                        if (!MyPlanGroup.Dic_LuZiInBet.ContainsKey(s1))
                        {
                            MyPlanGroup.Dic_LuZiInBet.Add(s1, s2);
                        }
                    }
                }
                List<string> lsts = new List<string>();
                // Each past result becomes one two-sided string for the group's SelectIndex
                // position.
                foreach (var item in MyPlanGroup.Winhistory)
                {
                    string s = GameTools.GetBallShuangMian(S_GameType, S_TwoType, item.GameNum, MyPlanGroup.SelectIndex, false);
                    lsts.Add(s);
                }
                // Reversing puts the results in the opposite order to the descending fetch before
                // they are joined.
                lsts.Reverse();
                // Converted to simplified characters so the joined results can match keys written
                // in simplified form.
                string sLuZi = lsts.JoinList("").ToSimplifiedChinese();
                // Distinct key lengths, longest first: keys "大大", "大小大" and "小" give 3, 2, 1, so
                // longer patterns are tried before shorter ones.
                IEnumerable<int> Ls = S_LuZiStr.OrderByDescending(a => a.GetLeft_k("=").Length).Select(a => a.GetLeft_k("=").Length).ToList().Distinct<int>();
                //按key 的长度降序
                foreach (var item in Ls)
                {
                    // Lengths longer than the available results are skipped.
                    if (item > sLuZi.Length)
                        continue;
                    // Shortening carries over to each later, smaller length; for example, 5
                    // characters with key length 3 run Remove(2, 2), keeping characters 0, 1 and
                    // 4.
                    if (item != sLuZi.Length)
                    {
                        sLuZi = sLuZi.Remove(item - 1, sLuZi.Length - item);
                    }
                    if (MyPlanGroup.Dic_LuZiInBet.ContainsKey(sLuZi))
                    {
                        // A rule value containing "停" ends the search with no sequence, so nothing
                        // is bet this round.
                        if (MyPlanGroup.Dic_LuZiInBet[sLuZi].Contains("停"))
                            break;
                        MyPlanGroup.BetContent = new Struct_InWinContentCutMode();
                        MyPlanGroup.BetContent.CutMode = GroupCutMode.步进;
                        // Each value character becomes one list entry: "1357" is joined to
                        // "1,3,5,7" and split into "1", "3", "5", "7".
                        MyPlanGroup.BetContent.CutContent = Tu_string.ObjectToListString(string.Join<char>(",", MyPlanGroup.Dic_LuZiInBet[sLuZi].ToArray()), new string[] { "," });
                        break;
                    }
                }
            }
            List<string> lst = new List<string>();
            if (MyPlanGroup.BetContent != null)
            {
                // The sequence picks its current entry from the last outcome and the game index,
                // and the entry is then formatted with the position's Chinese name.
                string sLocationCut = MyPlanGroup.BetContent.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex);
                string sbetContent = GameTools.GetLocationChinese(S_GameType, MyPlanGroup.SelectIndex);
                lst.Add(sbetContent + " " + GameTools.FormatBallNum(S_GameType, sLocationCut, false));
            }
            return lst;
        }
        /// <summary>
        /// Resets the money state of every group; the returned value is always 0.
        /// </summary>
        public double ResetBetMoney()
        {
            double ret = 0;
            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return ret;
        }
        /// <summary>
        /// Deserializes the XML and returns that new object. The settings are copied into this
        /// instance only when Initialize is false and the plan names match.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo ret = new PlanInfo();
            ret = Class_Serialize.XmlDeserialization(confXml, ret) as PlanInfo;
            // Null comes back when deserialization does not yield a PlanInfo.
            if (ret == null)
            {
                return ret;
            }
            if (Initialize)
            {
                return ret;
            }
            // On a name mismatch the deserialized object is still returned, but none of its
            // settings are applied here.
            if (ret.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return ret;
            }
            // The caller receives the deserialized object, not this updated instance.
            SetConf(ret);
            return ret;
        }

        /// <summary>
        /// Copies settings from info into this instance while keeping existing groups and their
        /// runtime state, such as the active sequence and history.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is merged through SetInfo rather than replaced, and only when info
            // supplies one.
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
            TwoType = info.TwoType;
            // This assigns the same list instance that info holds.
            LuZiStr = info.LuZiStr;
            // The window size here covers the longest rule key and never drops below the stored
            // value.
            StatisticsNum = Math.Max(info.StatisticsNum, info.LuZiStr.Max(a => a.GetLeft_k("=").Length));
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            // Groups are matched by S_GroupName. A match is updated in place; an unmatched group
            // is appended as the same object; groups absent from info are kept.
            foreach (var item in info.ListGroup)
            {
                PlanGroup group = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (group != null)
                {
                    group.PlanInfo.SetConf(item.PlanInfo);
                    group.SelectIndex = item.SelectIndex;
                    // Clearing the map forces CreateBetContent to rebuild it from the new LuZiStr
                    // rules.
                    group.Dic_LuZiInBet = null;
                }
                else
                {
                    ListGroup.Add(item);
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
    }

    /// <summary>
    /// One betting group: saved group settings and a chosen position, plus per-group runtime state
    /// that CreateBetContent reads and writes.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        Struct_PlanGroup PlanInfo_;
        public Struct_PlanGroup PlanInfo
        {
            get
            {
                return PlanInfo_;
            }

            set
            {
                PlanInfo_ = value;
            }
        }
        /// <summary>
        /// Position whose two-sided results form the pattern and on which the bet is placed.
        /// </summary>
        int SelectIndex_;
        public int SelectIndex
        {
            get
            {
                return SelectIndex_;
            }

            set
            {
                SelectIndex_ = value;
            }
        }
        /// <summary>
        /// Built lazily from LuZiStr, keyed by pattern; not saved.
        /// </summary>
        Dictionary<string, string> _Dic_LuZiInBet=null;
        /// <summary>
        /// 路子对应的内容
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, string> Dic_LuZiInBet
        {
            get
            {
                return _Dic_LuZiInBet;
            }

            set
            {
                _Dic_LuZiInBet = value;
            }
        }
        /// <summary>
        /// The active stepped sequence, cleared after a win or once it reaches its end.
        /// </summary>
        Struct_InWinContentCutMode _BetContent = null;
        /// <summary>
        /// 当前这个盈利方案可能的投注内容
        /// </summary>
        [XmlIgnore]
        public Struct_InWinContentCutMode BetContent
        {
            get
            {
                return _BetContent;
            }

            set
            {
                _BetContent = value;
            }
        }
        /// <summary>
        /// Latest results fetched for this group, refreshed on every CreateBetContent call.
        /// </summary>
        List<Struct_WinningLogInfo> S_Winhistory;
        [XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory
        {
            get
            {
                return S_Winhistory;
            }

            set
            {
                S_Winhistory = value;
            }
        }
    }
}
