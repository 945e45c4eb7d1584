/*
 * Defines a betting plan for the pk10 game and the per-group state it carries between rounds.
 * GetBetData lazily builds a Template_GroupAlone and gives it CreateBetContent and GetMoney as
 * callbacks, so the template drives each round and calls back here for every PlanGroup's bet texts
 * and stake. Both callbacks read and overwrite the group's carried-over state (last locations,
 * last numbers, last outcomes, last stake), so each result depends on the rounds already played.
 * Settings move as XML: GetConf serializes the whole object, and SetConf deserializes a string and
 * merges it into the current instance by group name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System.Windows.Forms;
using Class_tools;
using System.Xml.Serialization;

namespace 上下期位置投注
{
    /// <summary>
    /// Plan object handed to the host through IPlanBet; members marked XmlIgnore are left out of
    /// the XML produced by GetConf.
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        private I_UC_control UC_Control_;

        public I_UC_control UC_Control
        {
            get
            {
                // Every read builds and initializes a fresh UC_PlanConf for pk10, so callers get a
                // new control each time rather than a cached one.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.pk10);
                return UC_Control_;
            }
        }

        public string R_PlanGUID
        {
            get { return "{7387B542-855F-4DDB-B24C-3EABC9F5614E}"; }
        }
        public string R_PlanName
        {
            get { return "上下期位置投注"; }
        }
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.自定义单方案类型;
            }
        }
        public string R_Versions
        {
            get
            {
                return "1.2";
            }
        }
        private string S_Index_;
        public string S_Index
        {
            get
            {
                // Null, empty or whitespace-only values fall back to "010", so the getter never
                // returns a blank index.
                if (String.IsNullOrWhiteSpace(S_Index_))
                {
                    return "010";
                }
                else
                    return S_Index_;
            }
            set
            {
                S_Index_ = value;
            }
        }
        private int _S_MonitorGameIndex;
        public int S_MonitorGameIndex
        {
            get { return _S_MonitorGameIndex; }
            set { _S_MonitorGameIndex = value; }
        }
        #region 变量
        private PlanExpandInfo _ExpandInfo;
        public PlanExpandInfo ExpandInfo
        {
            get { return _ExpandInfo; }
            set { _ExpandInfo = value; }
        }
        private BetPlanMode _S_PlanMode;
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
        private QiQiGunConf _S_QQGconf;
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
        private double _S_GetMoneyEnd;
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
        private double _S_LostMoneyEnd;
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
        #endregion
        #region 信息获取
        /// <summary>
        /// 获取方案正在使用的信肯投注组列表
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns a new list each time, empty when no groups are loaded, so callers can
                // enumerate it without a null check.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                else
                    return ListGroup.ToList<IPlanGroup>();
            }
        }
        private List<PlanGroup> _ListGroup;
        public List<PlanGroup> ListGroup
        {
            get { return _ListGroup; }
            set { _ListGroup = value; }
        }
        private GameTools Tools_;
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first use and reused afterwards; CreateBetContent and GetMoney both
                // go through this instance.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }

        public double MarkMoney { get; set; }
        #endregion
        #region 功能

        private Template_GroupAlone TemplatePlan { get; set; }
        /// <summary>
        /// 获取本轮投注的详细数据
        /// </summary>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built once and its callbacks wired before first use; later calls
            // reuse the same template and callbacks.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
                TemplatePlan.OnGetMoney = GetMoney;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }
        /// <summary>
        /// 创建投注内容
        /// </summary>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup PG = (PlanGroup)group;
            var list = new List<string>();
            // The locations to bet on for this round come from the group's location rule, chosen
            // from the last win/loss result and the game index, then converted to integers.
            var listLocation = new List<int>(Tu_string.ListStringToInt(PG.BetLocation.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex)));
            // Starts the number list with the winning number at the single position SelectIndex.
            var listNum = Tools.GetLocationWinningNums(planItem.WinningNums,  new List<int>() { PG.SelectIndex });

            // Only when a report exists with MarkMoneySum below 1 and the group has a lost-numbers
            // list is a second number added.
            if (planItem.WinningReport!=null && planItem.WinningReport.MarkMoneySum < 1 && 
                PG.PlanInfo.O_LostWinningNums != null && PG.PlanInfo.O_LostWinningNums.Count > 0)
            {
                List<int> lastLocationNums = Tools.GetLocationWinningNums(planItem.WinningNums, PG.LastbetLocation);
                // SelectIndex is used as a 1-based index here: SelectIndex 1 reads element 0, so
                // it must lie between 1 and the list's count.
                int item = PG.PlanInfo.O_LostWinningNums[PG.SelectIndex - 1];
                if (!lastLocationNums.Contains(item))
                {
                    listNum.Add(item);
                }

            }
            // Must run after the check above, which reads the previous round's locations; GetMoney
            // also reads this field.
            PG.LastbetLocation = new List<int>(listLocation);

            if (PG.LastIsWin == null) PG.LastIsWin = new List<bool>();

            // Keeps a rolling window of the two most recent outcomes: after a third Add the oldest
            // entry is dropped.
            PG.LastIsWin.Add(planItem.LastIsWin);
            if (PG.LastIsWin.Count > 2)
            {
                PG.LastIsWin.RemoveAt(0);
            }

           

            // Copied so later changes to listNum do not alter the group's record; GetMoney reads
            // it to choose how to average the stake.
            PG.LastBetNum = new List<int>(listNum);
            string locationStr;
            // Produces one entry per location and number pair: 2 locations and 2 numbers give 4
            // strings of the form "name number"; a location with a blank Chinese name adds
            // nothing.
            foreach (var item in listLocation)
            {
                locationStr= GameTools.GetLocationChinese(S_GameType, item);
                if (!String.IsNullOrWhiteSpace(locationStr))
                {
                    foreach (var numItem in listNum)
                    {
                        list.Add(locationStr + " " + numItem);
                    }
                }
            }
            return list;
        }

        private double GetMoney(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup PG = (PlanGroup)group;

            double resultMoney = PG.PlanInfo.O_LostBetMoney;



            // When the switch is present and set to false, the previous stake is returned
            // unchanged and none of the group's stored state is updated.
            if (PG.PlanInfo.O_ExpandBool != null && PG.PlanInfo.O_ExpandBool.ContainsKey(GroupExpandBoolType.计算中倍率) &&
                PG.PlanInfo.O_ExpandBool[GroupExpandBoolType.计算中倍率] == false)
            {
                return resultMoney;
            }




            string moneyRule = PG.PlanInfo.BetMoney.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex);

            // A round with MarkMoneySum above 0, or no stored stake yet (below 1), resets to the
            // base stake; everything else takes the loss path.
            if ((planItem.WinningReport != null && planItem.WinningReport.MarkMoneySum > 0) ||
                PG.PlanInfo.O_LostBetMoney < 1)
            {

                // The base stake is the text before the first '*' or '='; a rule of "10*2" gives
                // 10, and a rule without either sign is parsed whole.
                if (Tu_string.Contains_K(moneyRule, new string[] { "*", "=" }))
                {
                    resultMoney = Tu_string.TryParseDouble(moneyRule.Split('*', '=')[0], false);

                }
                else
                {
                    resultMoney = Tu_string.TryParseDouble(moneyRule, false);
                }
            }
            else
            {

                List<int> lastLocationNums = Tools.GetLocationWinningNums(planItem.WinningNums, PG.LastbetLocation);

                // On a loss the stake grows by the multiplier: a stake of 10 with a rule of "10*2"
                // gives 20. A rule with no '*' or '=' keeps the last stake.
                if (Tu_string.Contains_K(moneyRule, new string[] { "*", "=" }))
                {
                    resultMoney = PG.PlanInfo.O_LostBetMoney * Tu_string.TryParseDouble(moneyRule.Split('*', '=')[1], false);
                }

                PG.PlanInfo.O_LostBetMoney = resultMoney;


                // Requires a report and a LastLastBetNum list, both read directly. Example: stake
                // 20 after multiplying, base 10, gives (20*2+10)/2 = 25, i.e. stake plus half the
                // base.
                if (planItem.WinningReport.WinnNumSum < 1 && PG.LastLastBetNum.Count > 1)
                {
                    int num = PG.LastBetNum.Last();
                    if (PG.PlanInfo.O_LostWinningNums != null && PG.PlanInfo.O_LostWinningNums.Count > 0)
                    {
                        resultMoney = ((resultMoney * 2) + Tu_string.TryParseDouble(moneyRule.Split('*', '=')[0], false)) / 2;
                    }
                }
                else
                {

                    // With fewer than two numbers bet last time, the base is added to the stake:
                    // 20 + 10 gives 30.
                    if (PG.LastBetNum.Count < 2)
                    {
                        if (PG.PlanInfo.O_LostWinningNums != null && PG.PlanInfo.O_LostWinningNums.Count > 0)
                        {
                            resultMoney = Math.Round(PG.PlanInfo.O_LostBetMoney + Tu_string.TryParseDouble(moneyRule.Split('*', '=')[0], false));
                        }
                    }
                    else
                    {
                        if (PG.PlanInfo.O_LostWinningNums != null && 
                            PG.PlanInfo.O_LostWinningNums.Count > 0)
                        {
                            // With two or more numbers the stake and base are averaged: (20 + 10)
                            // / 2 gives 15; Math.Round uses banker's rounding, so 12.5 becomes 12.
                            resultMoney = Math.Round((PG.PlanInfo.O_LostBetMoney + Tu_string.TryParseDouble(moneyRule.Split('*', '=')[0], false)) / 2,0);
                        }
                    }
                }

            }

            // The returned stake becomes the stored stake that the next round's loss path
            // multiplies.
            PG.PlanInfo.O_LostBetMoney = resultMoney;

            // Snapshots the outcome and the numbers just bet so the next GetMoney call can check
            // how many numbers were bet two rounds back.
            PG.LastIsWin_2 = planItem.LastIsWin;
            PG.LastLastBetNum = new List<int>(PG.LastBetNum);

            return resultMoney;
        }
        #region 辅助
        /// <summary>
        /// 方案帮助
        /// </summary>
        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }
        /// <summary>
        /// 暂停后中奖是否暂停投注
        /// </summary>
        private bool _S_OpenState = false;
        public bool S_OpenState
        {
            get
            {
                return this._S_OpenState;
            }
            set
            {
                this._S_OpenState = value;
            }
        }

        private bool _WinningStop = false;
        /// <summary>
        /// 中奖后是否暂停
        /// </summary>
        public bool WinningStop
        {
            get
            {
                return _WinningStop;
            }

            set
            {
                _WinningStop = value;
            }
        }
        #endregion
        public string GetConf()
        {
            // Serializes the whole plan, skipping XmlIgnore members such as Tools, R_PlanGroupList
            // and the groups' LastIsWin.
            string conf = Class_Serialize.XmlSerializeObject(this);
            return conf;
        }
        public void SetConf(PlanInfo info)
        {
            // Plain settings are overwritten outright, while ExpandInfo is created if absent and
            // then merged through SetInfo.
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
            // Incoming groups are matched to existing ones by S_GroupName; a match has only
            // selected fields copied over, and an unmatched group is appended.
            foreach (var item in info.ListGroup)
            {

                var result = from a in ListGroup
                             where a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName
                             select a;
                if (result != null && result.Count() > 0)
                {
                    // Only these six settings are copied; the existing group's other data, such as
                    // its stored stake and last numbers, is kept.
                    result.First().PlanInfo.S_OpenState = item.PlanInfo.S_OpenState;
                    result.First().PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
                    result.First().PlanInfo.S_FollowGameIndexNum = item.PlanInfo.S_FollowGameIndexNum;
                    result.First().PlanInfo.S_MonitorGameIndex = item.PlanInfo.S_MonitorGameIndex;
                    result.First().BetLocation.SetConf(item.BetLocation, false);
                    result.First().SelectIndex = item.SelectIndex;
                }
                else
                {
                    // The incoming group object itself is added, so it is shared with the
                    // deserialized info.
                    ListGroup.Add(item);
                }
            }
        }
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo info = new PlanInfo();
            // The result is null when deserialization fails, and that null is returned straight
            // away.
            info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, info);
            if (info == null)
            {
                return info;
            }
            // With Initialize set, the parsed plan is returned without touching this instance.
            if (Initialize)
            {
                return info;
            }
            // When the plan names differ, a message is shown and the parsed plan is returned
            // without being merged.
            if (info.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }
            // The merge goes into this instance, but the method still returns the freshly
            // deserialized object, not this.
            SetConf(info);

            return info;
        }
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }
        private string O_LastBetDataResultGameIndex { get; set; }
        /// <summary>
        /// 重置投注倍率显示
        /// </summary>
        public double ResetBetMoney()
        {
            double sumMoney = 0;
            // Resets each group's stake rule display; the returned sum is never added to, so the
            // method returns 0.
            foreach (PlanGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return sumMoney;
        }
        #endregion

        public List<GameType> R_SupportGame
        {
            get
            {

                // Builds a new list on every read, containing pk10 only.
                return new List<GameType>() { GameType.pk10 };
            }
        }

        public GameType S_GameType { get; set; }
    }
    [Serializable]
    public class PlanGroup : IPlanGroup
    {

        public Struct_PlanGroup PlanInfo { get; set; }

        public int GroupIndex { get; set; }

        public int SelectIndex { get; set; }

        public List<List<int>> LastWinningNums { get; set; }

        public Struct_InWinContentCutMode BetLocation { get; set; }

        private List<bool> _LastIsWin;
        /// <summary>
        /// Excluded from XML, so the two-outcome window starts empty after reloading and is rebuilt
        /// by CreateBetContent.
        /// </summary>
        [XmlIgnore]
        public List<bool> LastIsWin
        {
            get { return _LastIsWin; }
            set { _LastIsWin = value; }
        }

        public List<int> LastBetNum { get; set; }

        /// <summary>
        /// Holds the numbers from the previous GetMoney call; GetMoney reads its count to choose
        /// between adjusting the stake and averaging it.
        /// </summary>
        public List<int> LastLastBetNum { get; set; }
        [XmlIgnore]
        public bool LastIsWin_2 { get; set; }
        public  List<int> LastbetLocation { get; set; }

        /// <summary>
        /// 暂停开启新的方案组
        /// </summary>
        [XmlIgnore]
        public bool StopCreate
        {
            get
            {
                // With no PlanInfo the flag reads as false.
                if (this.PlanInfo != null)
                {
                    return this.PlanInfo.StopNewCreate;
                }
                return false;
            }
            set
            {
                // Writes are silently dropped when PlanInfo is null.
                if (this.PlanInfo != null)
                {
                    this.PlanInfo.StopNewCreate = value;
                }
            }

        }
        /// <summary>
        /// 方案组拓展布尔型开关列表
        /// </summary>
        [XmlIgnore]
        public Dictionary<GroupExpandBoolType, bool> O_ExpandBool { get; set; }
    }
}
