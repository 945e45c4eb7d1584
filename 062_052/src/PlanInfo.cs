/*
 * Implements a betting plan plugin whose settings round-trip through XML via GetConf and SetConf.
 * Runtime members marked XmlIgnore are not saved. GetBetData hands each group to a
 * Template_GroupAlone, which calls back into CreateBetContent and GetMoney. CreateBetContent
 * refreshes the group's draw history and drops tracked numbers that were hit or abandoned. It then
 * adds numbers that appeared often enough at the selected positions and emits one "position
 * number" string per bet position and tracked number. GetMoney reads the SameNumList that
 * CreateBetContent leaves and sets one common stake for all its numbers.
 */
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.Template;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using OpenForYouyi.StructY;

namespace _052_位置相同号码统计
{
    public class PlanInfo : IPlanBet
    {
        #region 实现接口 IPlanBet
        //方案需要用到的参数界面。
        I_UC_control UC_Control_;
        public I_UC_control UC_Control
        {
            get
            {
                // Each read builds a fresh UC_PlanConf, initialized for 重庆幸运农场 whatever S_GameType
                // holds.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(OpenForYouyi.GameType.重庆幸运农场);
                return UC_Control_;
            }
        }
        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                // A new list is built on every read, holding this single game type.
                List<GameType> r = new List<GameType>();
                r.Add(GameType.重庆幸运农场);
                return r;
            }
        }
        //游戏类型。
        GameType _gameType;
        public GameType S_GameType { get => _gameType; set => _gameType = value; }

        private string S_Index_ = "052";
        [XmlIgnore]
        public string R_PlanGUID { get { return "{04DD65A2-7B24-41E8-8E02-CE91B4393A76}"; } }
        [XmlIgnore]
        public string R_PlanName { get { return "位置相同号码统计"; } }
        [XmlIgnore]
        public BetPlanType R_PlanType { get { return BetPlanType.单式; } }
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
        public string R_Versions { get { return "1.3"; } }
        int _monitorGameIndex;
        public int S_MonitorGameIndex { get => _monitorGameIndex; set => _monitorGameIndex = value; }
        OpenForYouyi.PlanExpandInfo _expandInfo;
        public OpenForYouyi.PlanExpandInfo ExpandInfo { get => _expandInfo; set => _expandInfo = value; }
        public string GetConf()
        {
            // Serializes the whole object; XmlIgnore members and private members such as
            // TemplatePlan are left out of the text.
            return Class_Serialize.XmlSerializeObject(this);
        }

        OpenForYouyi.BetPlanMode _planMode;
        public OpenForYouyi.BetPlanMode S_PlanMode { get => _planMode; set => _planMode = value; }
        QiQiGunConf _qqgConf;
        public QiQiGunConf S_QQGconf { get => _qqgConf; set => _qqgConf = value; }
        double _getMoneyEnd;
        public double S_GetMoneyEnd { get => _getMoneyEnd; set => _getMoneyEnd = value; }
        double _lostMoneyEnd;
        public double S_LostMoneyEnd { get => _lostMoneyEnd; set => _lostMoneyEnd = value; }
        [XmlIgnore]
        public List<OpenForYouyi.IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns a new list, but it holds the same PlanGroup objects, so changes made
                // through it reach ListGroup.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                else
                    return ListGroup.ToList<OpenForYouyi.IPlanGroup>();
            }
        }
        bool _openState;
        public bool S_OpenState { get => _openState; set => _openState = value; }

        bool _winningStop;
        [XmlIgnore]
        public bool WinningStop { get => _winningStop; set => _winningStop = value; }
        Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> _lastBetDataResult;
        [XmlIgnore]
        public Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> S_lastBetDataResult { get => _lastBetDataResult; set => _lastBetDataResult = value; }

        List<PlanGroup> _listGroup;
        /// <summary>
        /// 方案组配置。
        /// 说明：组之间是并列关系。之间没有任何关系。
        /// </summary>
        public List<PlanGroup> ListGroup { get => _listGroup; set => _listGroup = value; }

        GameTools _tools;
        private GameTools Tools_ { get => _tools; set => _tools = value; }
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first use and reused afterwards.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }

        /// <summary>
        /// 方案统计数据取的期数
        /// </summary>
        int _statisticsNum;
        /// <summary>
        /// Used twice: as the number of past draws requested for history, and as the minimum count
        /// a number needs to be bet. With 5, a number must appear at least 5 times across the
        /// selected positions of that history.
        /// </summary>
        public int statisticsNum { get => _statisticsNum; set => _statisticsNum = value; }

        /// <summary>
        /// 不中几次放弃
        /// </summary>
        int _noWinGiveUp;
        /// <summary>
        /// A tracked number that misses is kept only while its NoWin is below this value; with 3,
        /// it survives misses at NoWin 1 and 2 and is abandoned on the next.
        /// </summary>
        public int NoWinGiveUp { get => _noWinGiveUp; set => _noWinGiveUp = value; }
        /// <summary>
        /// 模板
        /// </summary>
        private Template_GroupAlone TemplatePlan { get => _templatePlan; set => _templatePlan = value; }

        OpenForYouyi.Template.Template_GroupAlone _templatePlan;
        /// <summary>
        /// 创建投注数据。
        /// </summary>
        /// <param name="planItem">项目配置</param>
        /// <returns>投注数据</returns>
        public Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> GetBetData(OpenForYouyi.StructY.Struct_PlanItem planItem)
        {
            // The template is created once and wired to this instance's callbacks, so later calls
            // reuse it.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
                TemplatePlan.OnGetMoney = GetMoney;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// 获取金钱。
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        private double GetMoney(Struct_PlanItem planItem, IPlanGroup group)
        {
            // The template passes groups back as IPlanGroup; they are this plan's own PlanGroup
            // objects.
            PlanGroup plang = (PlanGroup)group;
            double r = 0;
            if (plang.SameNumList.Count > 0)
            {
                double getMoneySum = 0;
                foreach (var item in plang.SameNumList)
                {
                    getMoneySum += item.BetMoney * 2; //此次投注的前几次未中的金钱要继续追加回来。
                }
                // Example: stakes 5 and 10 with lastMoneySum 3 give getMoneySum 30 and r = (30 +
                // 6) / 2 = 18. Both numbers then bet 18, and lastMoneySum becomes 0. With an empty
                // list, r stays 0 and lastMoneySum is kept.
                r = (getMoneySum + plang.lastMoneySum * 2) / plang.SameNumList.Count;//求均值。
                plang.lastMoneySum = 0;
                foreach (var item in plang.SameNumList)
                {
                    item.BetMoney = r;
                }
            }
            return r;
        }

        /// <summary>
        /// 创建投注内容。
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            string logPrefix = "生产数据";
            PlanGroup plang = (PlanGroup)group;
            List<Struct_WinningLogInfo> history = plang.Winhistory;
            // If history cannot be obtained, no content is produced for this group and its tracked
            // numbers stay unchanged.
            if (Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, plang.PlanInfo, ref history,statisticsNum, true) == false)
            {
                return null;
            }
            plang.Winhistory = history;
            List<string> r = new List<string>();
            #region  统计符合要求的数字
            //1.将上期投注的镜花数字带入数据统计。
            if (plang.SameNumList != null)
            {
                List<SameNumInfo> listAfater = new List<SameNumInfo>();//结果的新投注数据。
                // Numbers drawn at the bet positions in the current result; a tracked number found
                // here counts as a hit.
                List<int> new10Num = Tools.GetLocationWinningNums(planItem.WinningNums, plang.BetLocation);//本期的镜花数组。
                foreach (SameNumInfo item in plang.SameNumList)
                {
                    // A missed number below the give-up limit moves on with NoWin raised by one.
                    // If its stake has already reached MaxMoney, it is dropped without carrying
                    // its money.
                    if (new10Num.Contains(item.Num) == false && item.NoWin < NoWinGiveUp)
                    {
                        if (item.BetMoney < MaxMoney) //如果已经超过了最大奖金，就放弃了。
                            listAfater.Add(new SameNumInfo() { Num = item.Num, NoWin = item.NoWin + 1, BetMoney = item.BetMoney });
                    }
                    else
                    {
                        // This branch covers hits, which are dropped with nothing carried, and
                        // misses at the give-up limit. The stake of such a miss goes into
                        // lastMoneySum only while it is below MaxMoney.
                        if (new10Num.Contains(item.Num) == false)
                        {
                            if (item.BetMoney < MaxMoney)
                            {
                                plang.lastMoneySum += item.BetMoney;//超过最大奖金额的放弃。
                            }
                        }
                    }
                }
                // The list is rebuilt from new objects, so only numbers that passed the checks
                // above remain tracked.
                plang.SameNumList = listAfater;
            }

            #endregion

            #region 生产投注内容
            List<int> nums = new List<int>();

            Dictionary<int, int> count = new Dictionary<int, int>();
            foreach (var item in plang.Winhistory)
            {

                // A number is counted once per selected position it occupies, so one draw can add
                // more than one to its count.
                List<int> locationNum = Tools.GetLocationWinningNums(item.GameNum, plang.SelectIndex);
                foreach (var num in locationNum)
                {
                    if (count.ContainsKey(num) == false)
                        count.Add(num, 1);
                    else
                        count[num]++;
                }
            }
            // The query is deferred and is evaluated again for each Count and for ToList.
            var numresul = (from a in count where a.Value >= statisticsNum select a.Key);
            if (numresul.Count() > 0)
            {
                Tu_System.log(LogRank.Debug, string.Format("[{0}]  找到: {1}个出现次数超过:{2}个的号码..", logPrefix, numresul.Count() ,statisticsNum), logPrefix);
                nums = numresul.ToList();
            }

            #region 创建统计数据，包含统计结果。
            if (plang.SameNumList == null)
                plang.SameNumList = new List<SameNumInfo>();

            // Numbers already tracked keep their miss count and stake. Only new ones start at
            // NoWin 1 and half of StartMoney, so after GetMoney doubles it, a fresh number adds
            // StartMoney to the sum.
            foreach (var item in nums)
            {
                if (plang.SameNumList.Find(a => a.Num == item) == null)
                {
                    plang.SameNumList.Add(new SameNumInfo() { Num = item, NoWin = 1, BetMoney = StartMoney / 2 });
                }
            }
            #endregion

            // The output is positions times numbers: 2 bet positions and 3 tracked numbers give 6
            // strings.
            foreach (var pos in plang.BetLocation)
            {
                string poschinese = OpenForYouyi.GameTools.GetLocationChinese(S_GameType, pos);

                foreach (var num in plang.SameNumList)
                {
                    r.Add(poschinese + " " + num.Num);
                }
            }
            #endregion
            return r;
        }

        /// <summary>
        /// Clears each group's stake progression; the returned value is always 0.
        /// </summary>
        public double ResetBetMoney()
        {
            double r = 0;
            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return r;
        }

        /// <summary>
        /// Deserializes into a new instance. Null is returned as is, and with Initialize the loaded
        /// object is returned without touching this one. Otherwise it is copied into this instance
        /// after the plan names are compared.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo obj = new PlanInfo();
            obj = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, obj);
            if (obj == null)
            {
                return obj;
            }
            if (Initialize)
            {
                return obj;
            }
            if (obj.R_PlanName != R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return obj;
            }
            SetConf(obj);
            return obj;
        }

        /// <summary>
        /// Copies the settings one by one. ExpandInfo is merged through SetInfo and created first
        /// if absent. Groups are matched by S_GroupName: a match takes the new PlanInfo settings
        /// and copies of both index lists, but keeps its SameNumList and lastMoneySum. An unmatched
        /// group is added as the same object. Groups missing from info are kept.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null)
                    ExpandInfo = new PlanExpandInfo();
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            S_Index = info.S_Index;
            S_PlanMode = info.S_PlanMode;
            S_QQGconf = info.S_QQGconf;
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;
            statisticsNum = info.statisticsNum;
            NoWinGiveUp = info.NoWinGiveUp;
            StartMoney = info.StartMoney;
            MaxMoney = info.MaxMoney;
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            foreach (var item in info.ListGroup)
            {
                var gs = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (gs != null)
                {
                    gs.PlanInfo.SetConf(item.PlanInfo);
                    gs.SelectIndex = new List<int>(item.SelectIndex);
                    gs.BetLocation = new List<int>(item.BetLocation);
                }
                else
                {
                    ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        /// Only shows a message box and returns an empty string.
        /// </summary>
        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }
        /// <summary>
        /// Half of this value is the opening stake of each newly tracked number.
        /// </summary>
        double _startMoney;
        /// <summary>
        /// 运算的初始值金钱。
        /// </summary>
        public double StartMoney { get => _startMoney; set => _startMoney = value; }
        /// <summary>
        /// Numbers whose stake has reached this value are dropped, and their stake is not carried
        /// into lastMoneySum.
        /// </summary>
        double _maxMoney;
        /// <summary>
        /// 最大奖金。
        /// </summary>
        public double MaxMoney { get => _maxMoney; set => _maxMoney = value; }
        #endregion
    }
}
