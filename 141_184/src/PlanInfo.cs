/*
 * Builds bet content for a plan that, for each configured group, counts how many draws in a row
 * each selected position has shown the value named by the group's SmType, and bets on the
 * positions whose run length appears in the group's ApperList. PlanInfo holds the plan settings
 * and saves or loads them as XML through GetConf and SetConf. GetBetData hands CreateBetContent to
 * a Template_GroupAlone as its callback. PlanGroup holds per-group settings plus state that
 * carries from one call to the next (Winhistory, LastBetLoation, HaveBetNum). Once positions are
 * chosen, they are bet again until the group's last result is a win or MaxBetNum is reached.
 */
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace _184_长龙单向投注_切换
{
    public class PlanInfo : IPlanBet
    {
        I_UC_control UC_Control_;
        /// <summary>
        /// Each get builds a new UC_PlanConf initialized for GameType.北京赛车, so callers receive a
        /// fresh control every time and the field keeps only the latest one.
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.北京赛车);
                return UC_Control_;
            }

        }

        /// <summary>
        /// Like the other R_ members, this returns fixed values rebuilt on each read, so XML
        /// serialization skips it.
        /// </summary>
        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                return new List<GameType>(){ GameType.北京赛车
                };
            }
        }
        GameType gameType;

        public GameType S_GameType
        {
            get { return gameType; }
            set { gameType = value; }
        }

        [XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                return "{64772F61-5B43-48FD-9D09-E88CCE8B2E43}";
            }
        }
        [XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "长龙单向投注_切换";
            }
        }
        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.单期计划;
            }
        }
        /// <summary>
        /// Defaults to "184"; it is serialized and overwritten by SetConf.
        /// </summary>
        string S_Index_ = "184";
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
                return "1.2";
            }
        }
        int monitorGameIndex;

        public int S_MonitorGameIndex
        {
            get { return monitorGameIndex; }
            set { monitorGameIndex = value; }
        }
        PlanExpandInfo expandInfo;

        public PlanExpandInfo ExpandInfo
        {
            get { return expandInfo; }
            set { expandInfo = value; }
        }


        /// <summary>
        /// Serializes this object's public properties that lack XmlIgnore, so the settings and
        /// ListGroup (including each group's HaveBetNum) are saved, while Winhistory,
        /// LastBetLoation, Tools and the template are not.
        /// </summary>
        public string GetConf()
        {
            string save = Class_Serialize.XmlSerializeObject(this);
            return save;
        }
        BetPlanMode planMode;
        public BetPlanMode S_PlanMode
        {
            get { return planMode; }
            set { planMode = value; }
        }
        QiQiGunConf qqgConf;
        public QiQiGunConf S_QQGconf
        {
            get { return qqgConf; }
            set { qqgConf = value; }
        }
        double getMoneyEnd;
        public double S_GetMoneyEnd
        {
            get { return getMoneyEnd; }
            set { getMoneyEnd = value; }
        }
        double lostMoneyEnd;
        public double S_LostMoneyEnd
        {
            get { return lostMoneyEnd; }
            set { lostMoneyEnd = value; }
        }
        /// <summary>
        /// Returns a new list on every read, empty when ListGroup is null, so adding to it leaves
        /// ListGroup unchanged.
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
                return ListGroup.ToList<IPlanGroup>();
            }
        }
        bool openState;
        /// <summary>
        /// 启用状态
        /// </summary>
        public bool S_OpenState
        {
            get { return openState; }
            set { openState = value; }
        }
        bool winningStop;
        [XmlIgnore]
        public bool WinningStop
        {
            get { return winningStop; }
            set { winningStop = value; }
        }
        Dictionary<string, List<Struct_UserBet>> lastBetDataResult;
        /// <summary>
        /// 最近一次投注结果
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get { return lastBetDataResult; }
            set { lastBetDataResult = value; }
        }

        List<PlanGroup> listGroup;
        /// <summary>
        /// 组集合
        /// </summary>
        public List<PlanGroup> ListGroup
        {
            get { return listGroup; }
            set { listGroup = value; }
        }

        GameTools tools;

        /// <summary>
        /// Private, so XmlSerializer skips it; Tools creates the GameTools on first use.
        /// </summary>
        GameTools Tools_
        {
            get { return tools; }
            set { tools = value; }
        }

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
        int statisticsNum;

        public int StatisticsNum
        {
            get { return statisticsNum; }
            set { statisticsNum = value; }
        }
        int maxBetNum;

        public int MaxBetNum
        {
            get { return maxBetNum; }
            set { maxBetNum = value; }
        }
        Template_GroupAlone templatePlan;

        Template_GroupAlone TemplatePlan
        {
            get { return templatePlan; }
            set { templatePlan = value; }
        }
        /// <summary>
        /// 生成投注数据 
        /// </summary>
        /// <description>自行分析,并且返回</description>
        /// <param name="planItem">计划参数</param>
        /// <returns>key为后台配置Value为注码集合</returns>

        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created once and given CreateBetContent as the callback that builds
            // a group's bet strings; the work for each period is then delegated to
            // Template_GroupAlone.GetBetData with this plan.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            // The cast throws InvalidCastException if the template passes a group that is not a
            // PlanGroup.
            PlanGroup pi = (PlanGroup)group;
            List<Struct_WinningLogInfo> logList = pi.Winhistory;
            // Passes the group's cached history by ref, with StatisticsNum and ascending order; if
            // the call reports failure, null is returned and the group's state is left as it was.
            if (!Tools.GetInGameIndexLastWinnLog
                 (S_GameType,
                 ExpandInfo.UserPort,
                 planItem,
                 pi.PlanInfo, ref logList, StatisticsNum,
                 true, SortOrder.Ascending))
            {
                return null;
            }
            List<string> betList = new List<string>();

            // The list that came back by ref becomes the cached history for the scan below and for
            // the next call.
            pi.Winhistory = logList;
            // Rescans when the group's last result was a win, when no positions are held, or when
            // the cap is reached. With MaxBetNum 5, a scan sets HaveBetNum to 0, four continuation
            // calls raise it to 4, and the next call sees 4 >= 4 and rescans, so the same
            // positions get at most five bets in a row.
            if (pi.PlanInfo.O_LastIsWin || pi.LastBetLoation == null || pi.LastBetLoation.Count < 1
                || pi.HaveBetNum >= MaxBetNum - 1)
            {
                // Holds one counter per selected position; a repeated value in SelectIndex makes
                // Dictionary.Add throw.
                Dictionary<int, int> dic_apper = new Dictionary<int, int>();
                pi.SelectIndex.ForEach(a =>
                {
                    dic_apper.Add(a, 0);
                });

                string fcc = GameTools.FormatBallNum(S_GameType, pi.SmType.ToString(), false);

                // A counter grows on a match and resets to 0 on a miss, so after the loop each
                // counter holds the run of matches at the end of the history; for example, match,
                // match, miss, match, match, match gives 3.
                foreach (var log in pi.Winhistory)
                {
                    foreach (var location in pi.SelectIndex)
                    {
                        string fcc_1 = GameTools.GetBallShuangMian(S_GameType, pi.SmType, log.GameNum, location, false);
                        if (fcc_1 == fcc)
                        {
                            dic_apper[location]++;
                        }
                        else
                        {
                            dic_apper[location] = 0;
                        }
                    }
                }

                //出现了长龙
                pi.LastBetLoation = new List<int>();
                // LastBetLoation was just replaced, so positions that no longer qualify are
                // dropped; basic is built only on the first match and shared by every matched
                // position.
                List<string> basic = null;
                foreach (var dit in dic_apper)
                {
                    // This is exact membership, not a threshold: with ApperList {3}, a run of 4
                    // does not qualify. If no position qualifies, betList and LastBetLoation stay
                    // empty, and the next call rescans.
                    if (pi.ApperList.Contains(dit.Value))
                    {
                        pi.LastBetLoation.Add(dit.Key);

                        string chineseLoction = GameTools.GetLocationChinese(S_GameType, dit.Key);

                        if (basic == null)
                        {
                            // Uses planItem.LastIsWin rather than the group's O_LastIsWin, and
                            // splits the result on "-" into single bet words.
                            basic = pi.BetContent.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex).ObjectToListString("-");//处理资金
                        }

                        foreach (var word in basic)
                        {
                            // Each entry is the position's Chinese location name, a space and one
                            // formatted word, giving one entry per word per position.
                            betList.Add(chineseLoction + " " + GameTools.FormatBallNum(S_GameType, word, false));
                        }

                    }

                }
                // Restarts the count for the newly chosen positions.
                pi.HaveBetNum = 0;
            }
            else
            {
                // In continuation, the stored positions are bet again without checking the current
                // run, and HaveBetNum moves one step toward the cap.
                List<string> tempList = pi.BetContent.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex).ObjectToListString("-");//处理资金

                //之前已经出现了长龙,现在连续投

                pi.LastBetLoation.ForEach(a =>
                {
                    string chineseLoction = GameTools.GetLocationChinese(S_GameType, a);
                    foreach (var word in tempList)
                    {
                        betList.Add(chineseLoction + " " + GameTools.FormatBallNum(S_GameType, word, false));
                    }
                });
                pi.HaveBetNum++;
            }
            return betList;


        }

        /// <summary>
        /// Calls ResetContent on each group's PlanInfo.BetMoney; the returned sum is never added to
        /// and stays 0.
        /// </summary>
        public double ResetBetMoney()
        {
            double sum_NewBetMoeny = 0;//新的投注资金总和
            foreach (var g in ListGroup)
            {
                g.PlanInfo.BetMoney.ResetContent();
            }
            return sum_NewBetMoeny;
        }

        /// <summary>
        /// Deserializes into a new PlanInfo. A null result returns null, and Initialize true
        /// returns the parsed object without changing this. Otherwise its settings are merged into
        /// this through SetConf(PlanInfo), and the parsed object, not this, is returned.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo target = new PlanInfo();
            target = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, target);
            if (target == null)
            {
                return target;
            }
            if (Initialize==true)
            {
                return target;
            }
            if (target.R_PlanName != R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return target;
            }
            this.SetConf(target);
            return target;
        }

        public void SetConf(PlanInfo info)
        {
            S_GameType = info.S_GameType;

            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;


            // ExpandInfo is merged through SetInfo and created if missing; when the incoming one
            // is null, the current one is kept.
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

            StatisticsNum = info.StatisticsNum;
            MaxBetNum = info.MaxBetNum;
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }

            // Groups merge by S_GroupName. A match is updated in place, with SelectIndex and
            // ApperList copied into new lists, while its Winhistory, LastBetLoation and HaveBetNum
            // are kept. An unknown name adds the incoming object itself, and groups absent from
            // info remain.
            foreach (var item in info.ListGroup)
            {
                var a = ListGroup.Find(aa => aa.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (a != null)
                {
                    a.PlanInfo.SetConf(item.PlanInfo);
                    a.BetContent.SetConf(item.BetContent, false);
                    a.SelectIndex = new List<int>(item.SelectIndex);
                    a.ApperList = new List<int>(item.ApperList);
                    a.SmType = item.SmType;
                }
                else
                {
                    ListGroup.Add(item);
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

    /// <summary>
    /// Holds the saved settings of one group together with the state that CreateBetContent carries
    /// between calls.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        public double BetMoney = -1;
        /// <summary>
        /// 组合方案
        /// </summary>
        Struct_PlanGroup planInfo;

        public Struct_PlanGroup PlanInfo
        {
            get { return planInfo; }
            set { planInfo = value; }
        }
        ShuangMianBallType smType;

        public ShuangMianBallType SmType
        {
            get { return smType; }
            set { smType = value; }
        }
        List<int> selectIndex;
        /// <summary>
        /// 以上类型选择的数字
        /// </summary>
        public List<int> SelectIndex
        {
            get { return selectIndex; }
            set { selectIndex = value; }
        }
        List<int> apperList;
        /// <summary>
        /// 长龙
        /// </summary>
        public List<int> ApperList
        {
            get { return apperList; }
            set { apperList = value; }
        }
        Struct_InWinContentCutMode betContent;
        /// <summary>
        /// 资金管理
        /// </summary>
        public Struct_InWinContentCutMode BetContent
        {
            get { return betContent; }
            set { betContent = value; }
        }

        /// <summary>
        /// Not saved with the config; it starts null after loading and then holds whatever list the
        /// ref call in CreateBetContent returns.
        /// </summary>
        List<Struct_WinningLogInfo > winhistory;
        /// <summary>
        /// 历史开奖记录
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory
        {
            get { return winhistory; }
            set { winhistory = value; }
        }
        /// <summary>
        /// Not saved, so after loading it is null and the first CreateBetContent call rescans.
        /// </summary>
        List<int> lastBetLoation;

        /// <summary>
        /// 上一次出现的长龙
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<int> LastBetLoation
        {
            get { return lastBetLoation; }
            set { lastBetLoation = value; }
        }
        /// <summary>
        /// Saved with the config, but every rescan resets it to 0.
        /// </summary>
        int haveBetNum;
        /// <summary>
        /// 投注次数
        /// </summary>
        public int HaveBetNum
        {
            get { return haveBetNum; }
            set { haveBetNum = value; }
        }
    }
}
